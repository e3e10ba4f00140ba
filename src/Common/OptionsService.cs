using System;
using Microsoft.Win32;

namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// The user's settings of the extension, read from the current user's registry.
    /// </summary>
    public class OptionsService {
        public const string
            RegistryPath = @"Software\SyvoRix\VS10x\CodeMarker";

        /// <summary>
        /// DWORD value YellowMarkerEnabled: 0 turns the marker off; an absent value leaves it on.
        /// </summary>
        public bool YellowMarkerEnabled {
            get {
                using(RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath)) {
                    object value = key?.GetValue("YellowMarkerEnabled");
                    return value == null || Convert.ToInt32(value) != 0;
                }
            }
        }
    }
}
