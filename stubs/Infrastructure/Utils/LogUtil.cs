/*
 * Stand-in for the maker's Infrastructure library: the error log, written to logs/error-<date>.log
 * beside the program.
 */
using System;
using System.IO;

namespace Infrastructure.Utils
{
    public static class LogUtil
    {
        private static readonly object Sync = new object();

        public static void WriteErrorLog(string message)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            lock (Sync)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, $"error-{DateTime.Now:yyyyMMdd}.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
            }
        }

        public static void WriteErrorLog(string message, Exception ex)
        {
            WriteErrorLog($"{message} {ex}");
        }
    }
}
