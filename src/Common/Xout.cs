using System;
using System.Diagnostics;

namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// Log output of the extension, written to System.Diagnostics.Trace.
    /// </summary>
    public static class Xout {
        public static void LogInf(string message) {
            Trace.WriteLine(message, "VS10x Info");
        }

        public static void LogExc(Exception exc) {
            Trace.WriteLine(exc, "VS10x Exception");
        }
    }
}
