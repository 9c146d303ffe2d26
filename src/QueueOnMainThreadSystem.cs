using System.Threading;
using Entitas;

/// <summary>
/// Owns the app's MainThreadDispatcher and runs the actions queued on it each frame.
/// </summary>
public sealed class QueueOnMainThreadSystem : IExecuteSystem
{
    private readonly MainThreadDispatcher _dispatcher;

    /// <summary>
    /// The dispatcher is put on the app context here, so it is there before any system executes.
    /// </summary>
    public QueueOnMainThreadSystem(Contexts contexts, Thread mainThread)
    {
        _dispatcher = new MainThreadDispatcher(mainThread);
        contexts.app.SetMainThreadDispatcher(_dispatcher);
    }

    public void Execute() => _dispatcher.Run();
}
