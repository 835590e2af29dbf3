/*
 * Every log call goes through one static writer that prints local time to the millisecond, the
 * level name and the message, then the exception's message, not its stack trace. Debug never takes
 * an exception.
 */
using System;

namespace EasyConfConnectLibV2.Net.Utilities
{
    /// <summary>
    /// Writes time-stamped lines to standard error.
    /// </summary>
    public class Logger
    {
        public void Debug(string message) => Write("DEBUG", message, null);

        public void Info(string message, Exception exception = null) => Write("INFO", message, exception);

        public void Warn(string message, Exception exception = null) => Write("WARN", message, exception);

        public void Error(string message, Exception exception = null) => Write("ERROR", message, exception);

        private static void Write(string level, string message, Exception exception)
        {
            // Example: Warn("link lost", e) at 14:03:07.251 prints "14:03:07.251 WARN link lost "
            // followed by e.Message.
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {level} {message}{(exception == null ? "" : " " + exception.Message)}");
        }
    }
}
