namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// The marker colours in the order of the menu command ids, followed by None, which clears.
    /// </summary>
    public enum HighlightColor {
        Yellow,
        Green,
        Cyan,
        Magenta,
        None
    }
}
