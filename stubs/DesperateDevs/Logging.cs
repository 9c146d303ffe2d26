// Working replacement for DesperateDevs: fabl logging (named loggers, levels, appenders, a message formatter).
using System.Collections.Generic;

namespace DesperateDevs.Logging
{
    /// <summary>
    /// Holds only Debug through Fatal, with Debug as 0; fabl's own enum also has levels around
    /// these (such as Trace and Off), so the numeric values differ.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public delegate void LogDelegate(Logger logger, LogLevel logLevel, string message);

    /// <summary>Passes each message to the OnLog subscribers (the appenders).</summary>
    public class Logger
    {
        public event LogDelegate OnLog;

        public readonly string name;

        public Logger(string name) { this.name = name; }

        public void Debug(string message) { Log(LogLevel.Debug, message); }
        public void Info(string message) { Log(LogLevel.Info, message); }
        public void Warn(string message) { Log(LogLevel.Warn, message); }
        public void Error(string message) { Log(LogLevel.Error, message); }
        public void Fatal(string message) { Log(LogLevel.Fatal, message); }

        /// <summary>
        /// Hands every level to the appenders because no threshold is checked, unlike fabl's
        /// loggers, which drop messages below their logLevel.
        /// </summary>
        public void Log(LogLevel level, string message)
        {
            var onLog = OnLog;
            if (onLog != null) onLog(this, level, message);
        }

        public void ResetAppenders() { OnLog = null; }
    }

#pragma warning disable CS8981 // the lower-case name is the library's
    /// <summary>
    /// The logger registry: one logger per name, every logger wired to every appender. The static
    /// Debug..Fatal write through the logger named "fabl".
    /// </summary>
    public static class fabl
    {
        static readonly object _lock = new object();
        static readonly Dictionary<string, Logger> _loggers = new Dictionary<string, Logger>();
        static readonly List<LogDelegate> _appenders = new List<LogDelegate>();
        static readonly Logger _fabl = GetLogger("fabl");

        public static void Debug(string message) { _fabl.Debug(message); }
        public static void Info(string message) { _fabl.Info(message); }
        public static void Warn(string message) { _fabl.Warn(message); }
        public static void Error(string message) { _fabl.Error(message); }
        public static void Fatal(string message) { _fabl.Fatal(message); }

        public static Logger GetLogger(string name)
        {
            lock (_lock)
            {
                Logger logger;
                if (!_loggers.TryGetValue(name, out logger))
                {
                    logger = new Logger(name);
                    foreach (var appender in _appenders) logger.OnLog += appender;
                    _loggers.Add(name, logger);
                }
                return logger;
            }
        }

        public static void AddAppender(LogDelegate appender)
        {
            lock (_lock)
            {
                _appenders.Add(appender);
                foreach (var logger in _loggers.Values) logger.OnLog += appender;
            }
        }

        public static void ResetAppenders()
        {
            lock (_lock)
            {
                _appenders.Clear();
                foreach (var logger in _loggers.Values) logger.ResetAppenders();
            }
        }
    }
#pragma warning restore CS8981
}

namespace DesperateDevs.Logging.Formatters
{
    /// <summary>"[LEVEL] logger name: message".</summary>
    public class DefaultLogMessageFormatter
    {
        public string FormatMessage(Logger logger, LogLevel logLevel, string message)
        {
            return "[" + logLevel.ToString().ToUpperInvariant() + "] " + logger.name + ": " + message;
        }
    }
}
