/*
 * Writes the application log: one line per call with the time, the level and the message, appended
 * to a daily file under the user's local application data folder (<app name>/Log/yyyyMMdd.log).
 * A failure to write is ignored, so logging never breaks the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DataLibrary.Util
{
    /// <summary>
    /// ログ出力クラス
    /// </summary>
    public class Loggers
    {
        private static readonly object lockObject = new object();

        /// <summary>ログの出力先フォルダ</summary>
        public static readonly string LogDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            (Assembly.GetEntryAssembly() ?? typeof(Loggers).Assembly).GetName().Name, "Log");

        /// <summary>デバッグログを出力する</summary>
        public void Debug(string message)
        {
            Write("DEBUG", message);
        }

        /// <summary>例外をデバッグログに出力する</summary>
        public void Debug(Exception ex)
        {
            Write("DEBUG", ex.ToString());
        }

        /// <summary>警告ログを出力する</summary>
        public void Warn(string message)
        {
            Write("WARN", message);
        }

        /// <summary>呼び出し元のメソッド名（クラス名.メソッド名）を返す</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodName()
        {
            MethodBase method = new StackFrame(1).GetMethod();
            return method == null ? "" : method.DeclaringType?.Name + "." + method.Name;
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (lockObject)
                {
                    Directory.CreateDirectory(LogDirectory);
                    string path = Path.Combine(LogDirectory, DateTime.Now.ToString("yyyyMMdd") + ".log");
                    File.AppendAllText(path, string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} [{1}] {2}{3}",
                        DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
