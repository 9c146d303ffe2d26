namespace SRDebugger
{
    /// <summary>
    /// Contains current version of the debugger.
    /// </summary>
    public static class VersionInfo
    {
        /// <summary>
        /// A compile-time const, so referencing assemblies embed this string when they build.
        /// </summary>
        public const string Version = "1.8.2";
    }
}
