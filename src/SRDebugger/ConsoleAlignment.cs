namespace SRDebugger
{
    /// <summary>
    /// Alignment of the console, when console is positioned at the top or bottom of the screen.
    /// </summary>
    public enum ConsoleAlignment
    {
        /// <summary>
        /// Only two values exist, and Top is the zero value.
        /// </summary>
        Top,
        Bottom
    }
}
