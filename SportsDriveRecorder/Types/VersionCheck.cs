/*
 * Downloads a version text file asynchronously into a randomly named file in the temporary
 * directory and compares its first non-blank line with a given file version. Start creates one
 * WebClient on first use, sets its User-Agent and completion handler, and begins the download. The
 * handler logs errors and cancellations and raises DownloadFileCompleted only on success.
 * IsNewVersion reads the file at the path chosen by the latest Start, so it belongs after that
 * event.
 */
using System;
using System.Net;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Text;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// バージョンチェッククラス
    /// </summary>
    internal class VersionCheck
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionCheck() : base()
        {
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Created by the first Start and reused by later calls and by Cancel.
        /// </summary>
        private WebClient downloadClient;
        private string downloadFilePath = string.Empty;

        #endregion

        #region イベント

        public event DownloadFileCompletedHandler DownloadFileCompleted;
        public delegate void DownloadFileCompletedHandler(VersionCheck sender);

        /// <summary>
        /// バージョンファイルのダウンロード完了
        /// </summary>
        protected virtual void OnDownloadFileCompleted()
        {
            if (DownloadFileCompleted != null)
            {
                DownloadFileCompleted(this);
            }
        }

        #endregion

        /// <summary>
        /// バージョンファイルのダウンロード完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Loggers logs = new Loggers();
            // Errors and cancellation end the check with only a debug log entry, so
            // DownloadFileCompleted subscribers hear only about successful downloads.
            if (e.Error != null)
            {
                logs.Debug(e.Error);
            }
            else if (e.Cancelled == true)
            {
                logs.Debug(string.Format("{0} デバック内容:{1}", Loggers.GetMethodName(), "キャンセルされました。"));
            }
            else
            {
                this.OnDownloadFileCompleted();
            }
        }

        /// <summary>
        /// バージョンのチェック開始
        /// </summary>
        public void Start()
        {
            // Each Start picks a new random file name, so IsNewVersion always reads the file of
            // the most recent request.
            this.downloadFilePath = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
            Uri uri = new Uri(CommonConst.URL_VER_CHECK);

            // The header and handler are attached only when the client is created, so repeated
            // Start calls never stack duplicate handlers. WebClient does not allow a second
            // asynchronous operation while one is running, so Start must wait until the previous
            // download completes or is cancelled.
            if (this.downloadClient == null)
            {
                this.downloadClient = new WebClient();

                // リクエストにUser-Agentを加える
                var assembly = Assembly.GetExecutingAssembly();
                var ver = assembly.GetName().Version;
                // The header value is the assembly name, a slash, then the four-part assembly
                // version.
                var userAgent = assembly.GetName().Name + "/" + ver.ToString();
                this.downloadClient.Headers.Add("User-Agent", userAgent);

                // ダウンロード完了イベントの設定
                this.downloadClient.DownloadFileCompleted += downloadClient_DownloadFileCompleted;
            }

            // 非同期ダウンロード
            this.downloadClient.DownloadFileAsync(uri, this.downloadFilePath);
        }

        /// <summary>
        /// バージョンのチェックを中止
        /// </summary>
        public void Cancel()
        {
            if (this.downloadClient != null)
            {
                this.downloadClient.CancelAsync();
            }
        }


        /// <summary>
        /// バージョンアップ可否を判定
        /// </summary>
        /// <returns></returns>
        public bool IsNewVersion(FileVersionInfo version)
        {
            // The server parts start at 0 and keep whatever was parsed before any exception,
            // because the empty catch swallows read and parse failures.
            int major = 0;
            int minor = 0;
            int build = 0;
            int privateBuild = 0;
            try
            {
                string strVerLine = "";
                using (StreamReader reader = new StreamReader(this.downloadFilePath, Encoding.ASCII))
                {
                    while ((strVerLine = reader.ReadLine()) != null)
                    {
                        strVerLine = strVerLine.Trim();
                        if (!string.IsNullOrEmpty(strVerLine))
                        {
                            // Up to four dot-separated parts are read, and any missing ones stay
                            // 0. Example: the line "2.1" gives 2, 1, 0, 0.
                            string[] strVerNums = strVerLine.Split(new char[] { '.' });
                            major = (strVerNums.Length > 0) ? int.Parse(strVerNums[0]) : 0;
                            minor = (strVerNums.Length > 1) ? int.Parse(strVerNums[1]) : 0;
                            build = (strVerNums.Length > 2) ? int.Parse(strVerNums[2]) : 0;
                            privateBuild = (strVerNums.Length > 3) ? int.Parse(strVerNums[3]) : 0;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            if (version.FileMajorPart > major ||
                (version.FileMajorPart == major &&
                version.FileMinorPart > minor) ||
                (version.FileMajorPart == major && version.FileMinorPart == minor
                && version.FileBuildPart > build) ||
                (version.FileMajorPart == major && version.FileMinorPart == minor
                && version.FileBuildPart == build && version.FilePrivatePart >= privateBuild)
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
