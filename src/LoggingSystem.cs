/*
 * Once Initialize runs, routes every message logged through fabl to the Unity console using the
 * default formatter.
 */
using DesperateDevs.Logging;
using DesperateDevs.Logging.Formatters;
using Entitas;
using UnityEngine;

public sealed class LoggingSystem : IInitializeSystem
{
    private readonly Contexts _contexts;

    public LoggingSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        var formatter = new DefaultLogMessageFormatter();
        fabl.AddAppender((logger, level, message) => Debug.Log(formatter.FormatMessage(logger, level, message)));
    }

    /// <summary>
    /// Maps Unity log types to fabl levels. Warnings, errors and exceptions carry the stack trace,
    /// while plain logs and asserts pass only the message, with asserts logged as Info.
    /// </summary>
    private void OnLog(string condition, string stacktrace, LogType type)
    {
        switch (type)
        {
            case LogType.Log:
                fabl.Debug(condition);
                break;

            case LogType.Warning:
                fabl.Warn(condition + "\n" + stacktrace);
                break;

            case LogType.Error:
                fabl.Error(condition + "\n" + stacktrace);
                break;

            case LogType.Exception:
                fabl.Fatal(condition + "\n" + stacktrace);
                break;

            case LogType.Assert:
                fabl.Info(condition);
                break;
        }
    }
}
