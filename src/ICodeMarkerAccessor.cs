/*
 * Exposes marking and unmarking of a view's current selection by color.
 */
using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.CodeMarker {
    public interface ICodeMarkerAccessor {
        void HighlightSelection(HighlightColor color);
        void UnhighlightSelection();
    }
}
