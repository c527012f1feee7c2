/*
 * Wraps log4net so that each type gets one cached logger, and tags every entry with the calling
 * method and line. GetLogger is the only way to get an instance: it looks up or creates the
 * wrapper under a lock. The first wrapper built configures log4net from the application config and
 * then moves every file appender into a folder under the local application data path. Each logging
 * call stores the caller's member name and line number in log4net's per-thread context before
 * passing the message on, so a layout can print where the entry came from.
 */
using log4net;
using log4net.Appender;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace PeldaVex
{
    public class Logger
    {
        /// <summary>
        /// Holds one wrapper per type, and it is read and written only inside the lock in
        /// GetLogger.
        /// </summary>
        private static readonly Dictionary<Type, Logger> _loggers = new Dictionary<Type, Logger>();
        private static readonly object _lock = new object();
        /// <summary>
        /// This flag is static, so log4net setup runs once per process. It is set only after setup
        /// completes, so if setup throws, the next new wrapper tries again.
        /// </summary>
        private static bool _logInitialized;
        private ILog _logger;

        /// <summary>
        /// The message is returned unchanged, while the method and line go into thread-local
        /// properties that the next logging call on the same thread overwrites.
        /// </summary>
        private static object WrapMessage(object message, string methodName = "", int lineNumber = 0)
        {
            ThreadContext.Properties["method"] = methodName;
            ThreadContext.Properties["line"] = lineNumber;
            return message;
        }

        public static string SerializeException(Exception exception)
        {
            return SerializeException(exception, string.Empty);
        }

        /// <summary>
        /// Writes the outer exception first, then each inner one, separated by a blank line. For
        /// example, an outer message "A" with inner "B" gives "A\n&lt;trace of
        /// A&gt;\n\nB\n&lt;trace of B&gt;": the first pass has an empty prefix, so no separator is
        /// added, and the recursive pass adds "\n\n" before B.
        /// </summary>
        private static string SerializeException(Exception e, string exceptionMessage)
        {
            if (e == null) return string.Empty;

            exceptionMessage = string.Format(CultureInfo.InvariantCulture,
                                             "{0}{1}{2}\n{3}",
                                             exceptionMessage,
                                             string.IsNullOrEmpty(exceptionMessage) ? string.Empty : "\n\n",
                                             e.Message,
                                             e.StackTrace);
            if (e.InnerException != null)
            {
                exceptionMessage = SerializeException(e.InnerException, exceptionMessage);
            }
            return exceptionMessage;
        }

        /// <summary>
        /// The constructor is private, so only GetLogger creates wrappers, and it runs
        /// EnsureInitialized while that lock is held, which keeps the one-time setup from running
        /// on two threads at once.
        /// </summary>
        private Logger(ILog logger)
        {
            _logger = logger;

            EnsureInitialized();
        }

        public static Logger GetLogger(Type type)
        {
            // The lookup and the Add share this lock, so two threads asking for a new type cannot
            // both add it, which would throw on the duplicate key.
            lock (_lock)
            {
                if (_loggers.ContainsKey(type))
                {
                    return _loggers[type];
                }

                Logger newLogger = new Logger(LogManager.GetLogger(type));
                _loggers.Add(type, newLogger);
                return newLogger;
            }
        }

        public static Logger GetLogger<T>()
        {
            return GetLogger(typeof(T));
        }

        /// <summary>
        /// The compiler fills memberName and lineNumber at the call site, so Info("starting")
        /// inside EvrizaEmailHandler logs that method's name. These message-only overloads skip all
        /// work, thread properties included, when the level is off.
        /// </summary>
        public void Debug(object message, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.Debug(WrapMessage(message, memberName, lineNumber));
            }
        }

        public void Info(object message, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(WrapMessage(message, memberName, lineNumber));
            }
        }

        public void Warn(object message, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            if (_logger.IsWarnEnabled)
            {
                _logger.Warn(WrapMessage(message, memberName, lineNumber));
            }
        }

        public void Error(object message, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            if (_logger.IsErrorEnabled)
            {
                _logger.Error(WrapMessage(message, memberName, lineNumber));
            }
        }

        public void Fatal(object message, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            if (_logger.IsFatalEnabled)
            {
                _logger.Fatal(WrapMessage(message, memberName, lineNumber));
            }
        }

        /// <summary>
        /// With an exception argument, the call goes straight to log4net without the level check
        /// used above, so the thread properties are set even when the level is disabled.
        /// </summary>
        public void Debug(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            _logger.Debug(WrapMessage(message, memberName, lineNumber), exception);
        }

        public void Info(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            _logger.Info(WrapMessage(message, memberName, lineNumber), exception);
        }

        public void Warn(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            _logger.Warn(WrapMessage(message, memberName, lineNumber), exception);
        }

        public void Error(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            _logger.Error(WrapMessage(message, memberName, lineNumber), exception);
        }

        public void Fatal(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            _logger.Fatal(WrapMessage(message, memberName, lineNumber), exception);
        }

        private void Initialize()
        {
            // Configure has to come first, because the file appenders that InitializeLogger moves
            // exist only after log4net has read its configuration.
            log4net.Config.XmlConfigurator.Configure();
            InitializeLogger();
            _logInitialized = true;
        }

        private void EnsureInitialized()
        {
            if (_logInitialized) return;
            Initialize();
        }

        private void InitializeLogger()
        {
            string path =
                    RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                     "LocalAppData");
            // The LocalAppData value under the printer key takes precedence, and %localappdata% is
            // used only when that value is missing or empty.
            if (string.IsNullOrEmpty(path))
            {
                path = Environment.ExpandEnvironmentVariables("%localappdata%");
            }

            path = path + "\\" + "Evriza" + "\\";
            
            var fileAppenders = LogManager.GetRepository()
                                          .GetAppenders()
                                          .Where(iAppender => iAppender is FileAppender);
            foreach (var fileAppender in fileAppenders.Cast<FileAppender>())
            {
                // Each file appender keeps its configured file name but is moved into
                // "<LocalAppData>\Evriza\", e.g. "logs\addin.log" becomes
                // "...\AppData\Local\Evriza\addin.log". ActivateOptions reopens the file at the
                // new path.
                fileAppender.File = Path.Combine(path, Path.GetFileName(fileAppender.File));
                fileAppender.ActivateOptions();
            }
        }
    }
}
