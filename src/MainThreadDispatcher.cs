using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Runs actions on the main thread. An action queued from another thread waits for the next Run;
/// one queued on the main thread runs at once.
/// </summary>
public class MainThreadDispatcher
{
    private readonly Thread _mainThread;
    private readonly Queue<Action> _actions = new Queue<Action>();

    public MainThreadDispatcher(Thread mainThread)
    {
        _mainThread = mainThread;
    }

    public void Queue(Action action)
    {
        if (Thread.CurrentThread == _mainThread)
        {
            action();
            return;
        }

        lock (_actions)
        {
            _actions.Enqueue(action);
        }
    }

    /// <summary>
    /// Called on the main thread; runs every action queued so far, in the order they came.
    /// </summary>
    public void Run()
    {
        while (true)
        {
            Action action;
            lock (_actions)
            {
                if (_actions.Count == 0)
                {
                    return;
                }
                action = _actions.Dequeue();
            }
            action();
        }
    }
}
