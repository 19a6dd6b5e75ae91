/*
 * Starts the Windows Forms app: it turns on visual styles, sets the UI culture from the saved
 * language setting, runs frmMain until it closes, and afterwards starts the process again if that
 * form set isRestart.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            // 表示言語はビューア設定から(変更は再起動後に反映)
            Thread.CurrentThread.CurrentUICulture = GetCulture(Settings.Default.iniLanguage);

            frmMain form = new frmMain();
            Application.Run(form);

            // ビューア設定で再起動が選ばれた
            if (form.isRestart)
            {
                // Reached only after the main form has closed and Application.Run has returned.
                Application.Restart();
            }
        }

        /// <summary>
        /// ビューア設定の言語に対応するカルチャー
        /// </summary>
        internal static CultureInfo GetCulture(int language)
        {
            // The int is cast without a check, so any unknown or out-of-range value falls through
            // to en-US.
            switch ((enumVW_LANG)language)
            {
                case enumVW_LANG.LANG_FR:
                    return new CultureInfo("fr-FR");
                case enumVW_LANG.LANG_SP:
                    return new CultureInfo("es-ES");
                default:
                    return new CultureInfo("en-US");
            }
        }
    }
}
