/*
 * Writes every log message to a shared log file and raises LogMessageEvent for messages important
 * enough for the GUI console. All level methods funnel into Log. Log formats the line with a
 * timestamp and level, writes and flushes it, then compares the level with the GuiLogLevel
 * setting.
 */
using System;
using System.IO;

using CATMA_BackEnd.Persistence;
using CATMA_BackEnd.Properties;

namespace CATMA_BackEnd.Logging
{
    public static class Logger
    {
        #region Private Data
        /// <summary>
        /// Obtained once, when the class is first used, and shared by all callers.
        /// </summary>
        private static TextWriter writer = FileSystem.GetThreadSafeLogFileTextWriter();
        #endregion

        #region Log Message Event
        public delegate void LogMessageEventHandler(LogMessageEventArgs e);
        public static event LogMessageEventHandler LogMessageEvent;
        #endregion

        #region Public Methods
        public static void Log(string message, LogLevel level)
        {
            // Build Message
            string msg = FormatMessage(level.ToString(), message);

            // Write Message To Log File
            writer.WriteLine(msg);
            // Flushing after each line keeps the file complete up to the last message even if the
            // process ends abruptly.
            writer.Flush();

            // Write Message To Log Console
            int guiLL = Settings.Default.GuiLogLevel;
            // Only levels whose numeric value is at most GuiLogLevel reach the GUI; the file
            // receives every level.
            if (guiLL >= (int)level)
            {
                if (LogMessageEvent != null)
                {
                    LogMessageEvent(new LogMessageEventArgs(msg));
                }
            }
        }
        #endregion

        #region Level Methods

        public static void Debug(string message)
        {
            Log(message, LogLevel.DEBUG);
        }

        public static void Info(string message)
        {
            Log(message, LogLevel.INFO);
        }

        public static void Warning(string message)
        {
            Log(message, LogLevel.WARNING);
        }

        public static void Error(string message)
        {
            Log(message, LogLevel.ERROR);
        }

        public static void Fatal(string message)
        {
            Log(message, LogLevel.FATAL);
        }

        #endregion
        #region Private Methods
        private static string FormatMessage(string logLevelText, string message)
        {
            // "g" is the current culture's short date and short time pattern.
            return string.Format("{0} [{1}] {2}", DateTime.Now.ToString("g"), logLevelText, message);
        }

        #endregion
    }
}
