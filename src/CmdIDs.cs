namespace SyvoRix.VS10X.CodeMarker {
    // Bias the command ID to avoid duplicates with our menu & commands.
    static class CmdIDs {
        /// <summary>
        /// The ids run in the same order as the four colours followed by clear, one id per menu
        /// command.
        /// </summary>
        public const int
            cmdidCodeMarkerYellow = 0x2001,
            cmdidCodeMarkerGreen  = 0x2002,
            cmdidCodeMarkerCyan   = 0x2003,
            cmdidCodeMarkerMagenta= 0x2004,
            cmdidCodeMarkerNone   = 0x2005;
    }
}
