/*
 * Sends a BugReport with a completion handler; the progress callback defaults to null.
 */
using SRDebugger;

namespace SRDebugger.Services
{
    public interface IBugReportService
    {
        void SendBugReport(BugReport report, BugReportCompleteCallback completeHandler, BugReportProgressCallback progressCallback = null);
    }
}
