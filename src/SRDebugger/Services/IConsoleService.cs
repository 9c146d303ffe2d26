using SRDebugger.Services;


namespace SRDebugger.Services
{
    /// <param name="console">Reference to the <see cref="IConsoleService"/> that raised the event.</param>
    public delegate void ConsoleUpdatedEventHandler(IConsoleService console);
}
