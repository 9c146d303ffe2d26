/*
 * Names the five built-in debugger tabs, from system information to bug reporter.
 */
namespace SRDebugger
{
    public enum DefaultTabs
    {
        SystemInformation,
        Options,
        Console,
        Profiler,
        BugReporter
    }
}
