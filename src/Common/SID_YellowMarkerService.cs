using System.Runtime.InteropServices;

namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// Service type under which the package adds and finds its marker service; the object added
    /// for it implements IYellowMarkerService.
    /// </summary>
    [Guid("538012B5-0E7C-41C3-9E43-D3CE16C39AB3")]
    public interface SID_YellowMarkerService {
    }
}
