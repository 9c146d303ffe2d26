// Stand-in for SRDebugger (debug panel): a bug report, named by IBugReportService; nothing reads its
// contents.
namespace SRDebugger
{
    public class BugReport
    {
    }
}
