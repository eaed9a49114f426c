/*
 * Receives progress and log callbacks from the add-in registry and writes them to the console,
 * filtered by a log level. At level 0, warnings and errors are dropped. At level 1, an error
 * prints as one line with the exception message. Above 1, the full exception is printed. Progress
 * and status messages are ignored. Cancel sets a flag that callers can read through IsCanceled.
 */
using Mono.Addins;
using System;

namespace IxsaRio.Core.Server
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the monitor be passed by reference across application
    /// domains, so callbacks run on this instance.
    /// </summary>
    public class AddinMonitor : MarshalByRefObject, IProgressStatus
    {
        private bool canceled;
        private int logLevel;

        /// <summary>
        /// True maps to level 2, which prints full exception text; false maps to level 1, which
        /// prints one-line errors.
        /// </summary>
        public AddinMonitor(bool verboseLog)
        {
            if (verboseLog)
                this.logLevel = 2;
            else
                this.logLevel = 1;
        }

        public AddinMonitor(int logLevel)
        {
            this.logLevel = logLevel;
        }

        public void SetMessage(string msg)
        {
        }

        public void SetProgress(double progress)
        {
        }

        /// <summary>
        /// Log writes every message whatever the level.
        /// </summary>
        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        public void ReportWarning(string message)
        {
            if (logLevel <= 0)
                return;
            Console.WriteLine(message);
        }

        /// <summary>
        /// At level 1, a message "Load failed" with an exception whose message is "bad file" prints
        /// "Load failed (bad file)". If only one of the two is non-null, that one is printed alone.
        /// </summary>
        public void ReportError(string message, Exception exception)
        {
            if (logLevel == 0)
                return;
            if (logLevel > 1)
            {
                if (message != null)
                    Console.WriteLine(message);
                if (exception == null)
                    return;
                Console.WriteLine(exception);
            }
            else if (message != null && exception != null)
                Console.WriteLine(message + " (" + exception.Message + ")");
            else
            {
                if (message != null)
                    Console.WriteLine(message);
                if (exception == null)
                    return;
                Console.WriteLine(exception.Message);
            }
        }

        public bool IsCanceled
        {
            get
            {
                return canceled;
            }
        }

        public int LogLevel
        {
            get
            {
                return logLevel;
            }
        }

        public void Cancel()
        {
            canceled = true;
        }
    }
}
