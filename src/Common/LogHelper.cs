/*
 * Appends timestamped error lines to Error.log in the application base directory; a static lock
 * serializes writers within this process.
 */
using System;
using System.IO;

namespace Com.Common {
    /// <summary>
    /// 日志：追加到程序目录下的 Error.log
    /// </summary>
    public static class LogHelper {

        private static readonly object _lock = new object();

        public static void Error(string message) {
            lock (_lock) {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
        }
    }
}
