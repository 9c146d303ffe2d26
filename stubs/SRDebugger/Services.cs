// Stand-in for SRDebugger's services: the debug service and the console service, with no debug panel
// behind them. Starting the debug service also starts the console service, which it relies on.
using SRF.Service;

namespace SRDebugger.Services
{
    public interface IDebugService
    {
    }

    public interface IConsoleService
    {
    }

    internal sealed class ConsoleService : IConsoleService
    {
    }

    internal sealed class DebugService : IDebugService
    {
        internal DebugService() => SRServiceManager.GetService<IConsoleService>();
    }
}
