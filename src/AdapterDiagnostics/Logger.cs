using System;
using System.IO;
using System.Text;

namespace AdapterDiagnostics
{
    // Журнал ошибок рядом с settings.json. Никогда не бросает исключений.
    public static class Logger
    {
        private static readonly object sync = new object();

        public static string GetLogFilePath()
        {
            return Path.Combine(SettingsStore.GetDataDirectory(), "error.log");
        }

        /// <summary>
        /// Appends one timestamped line, followed by the exception when there is one.
        /// </summary>
        public static void WriteError(string message, Exception ex)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message
                    + (ex == null ? string.Empty : " | " + ex) + Environment.NewLine;
                lock (sync)
                {
                    Directory.CreateDirectory(SettingsStore.GetDataDirectory());
                    File.AppendAllText(GetLogFilePath(), line, new UTF8Encoding(false));
                }
            }
            catch
            {
            }
        }
    }
}
