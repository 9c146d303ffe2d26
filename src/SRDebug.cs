using SRDebugger.Services;
using SRF;
using SRF.Service;

/// <summary>
/// Static class for starting and controlling the SRDebugger service.
/// </summary>
public static class SRDebug
{
    /// <summary>
    /// Gets the debug service instance, SRDebugger will be initialized if it has not already been.
    /// </summary>
    public static IDebugService Instance
    {
        get
        {
            // Has the side-effect of initializing SRDebugger
            return SRServiceManager.GetService<IDebugService>();
        }
    }

    /// <summary>
    /// Current Version of SRDebugger in use. Uses Semantic Versioning.
    /// </summary>
    public const string Version = "1.8.2";

    /// <summary>
    /// Initializes SRDebugger, this will automatically be called if another method in this class is called,
    /// otherwise it will need to be manually called.
    /// </summary>
    public static void Init()
    {
        // Initialize SRDebugger
        SRServiceManager.GetService<IConsoleService>();
        // GetService creates a service on first request and returns the existing one afterwards.
        // Repeated Init calls therefore create nothing new, and the console service always exists
        // before the debug service.
        SRServiceManager.GetService<IDebugService>();
    }
}
