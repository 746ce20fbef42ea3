using MqttPublisher;

namespace LogHelper
{
    public enum LOG_LEVEL
    {
        INFO,
        ERROR
    }

    /// <summary>
    /// Writes the log lines to FLControl.log in the application's folder
    /// </summary>
    public static class LOGGER
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Append one line with the time, level and message to the log file
        /// </summary>
        /// <param name="level"></param>
        /// <param name="message"></param>
        public static void Trace(LOG_LEVEL level, string message)
        {
            // Serializes appends from timer callbacks and publish calls, so lines from different
            // threads in this process do not interleave.
            lock (_lock)
            {
                // Opens and closes the file on every call.
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE.LOGFILENAME),
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
            }
        }
    }
}
