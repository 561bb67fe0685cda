/*
 * Writes the entry points' log lines through log4net to CentralServer.Interop.log beside this assembly.
 */
using System;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace CentralServer.Interop.Logic
{
    public static class Logger
    {
        /// <summary>
        /// The static initializer runs once, on the first use of Logger, so the file appender is
        /// configured before the first Log call writes.
        /// </summary>
        private static readonly ILog Log4 = Configure();

        private static ILog Configure()
        {
            // MinimalLock opens the file only for each write, so other processes can append to the
            // same log between writes.
            var appender = new FileAppender
            {
                File = System.IO.Path.Combine(AppContext.BaseDirectory, "CentralServer.Interop.log"),
                AppendToFile = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = new PatternLayout("%date %message%newline")
            };
            // The appender only takes its settings, and opens its target, once ActivateOptions has
            // run; it must come after the properties are set.
            appender.ActivateOptions();
            // Only the log4net repository tied to this assembly gets the appender, and the logger
            // fetched next comes from that same repository.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Logger).Assembly), appender);
            return LogManager.GetLogger(typeof(Logger));
        }

        public static void Log(string message)
        {
            Log4.Info(message);
        }
    }
}
