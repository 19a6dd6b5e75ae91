/*
 * Lets the user pick chapters of a card's data in a tree grid, name a destination folder under a
 * backup path, and copy the chosen files there on a background worker. OnLoad fills the grid and
 * measures three side files next to the card source. Each check change recomputes the backup total
 * and compares it with the free space on the backup drive. The OK handler validates the name,
 * selection and space, then hands a BwArgument to a TaskProgressDialog that runs DoWork. DoWork
 * copies the files, reports progress, and on cancel or failure deletes only the files it newly
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DataLibrary.Util;
using DataLibrary;
using CommonConst = SportsDriveRecorder.Const.CommonConst;

using SportsDriveRecorder.Util;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Dialogs
{
    public partial class BackupDialog : CustomDialog
    {
        /// <summary>
        /// Argument passed to the worker: the files chosen in the grid and the destination folder.
        /// Being a struct it is boxed and unboxed in DoWork, but FilePathList still refers to the
        /// same list object, which DoWork extends in place.
        /// </summary>
        private struct BwArgument
        {
            public List<string> FilePathList;
            public string DestDirPath;
        }

        #region Field

        /// <summary>
        /// Must be set through CardData before the dialog loads, since OnLoad and DoWork read its
        /// OpenSourcePath.
        /// </summary>
        private CardData cardData;
        private string pathBackup;

        /// <summary>
        /// Byte sizes of the vrec, prct and adv.prct files beside the card source. Each stays 0
        /// when its file is missing, and they count toward the total only while at least one
        /// chapter is checked.
        /// </summary>
        private long vrecFileSize;
        private long prctFileSize;
        private long advPrctFileSize;
        /// <summary>
        /// Free space on the drive holding pathBackup, refreshed on load and after every OK press.
        /// backupFileSize holds the current total, and the two are compared both for the red label
        /// and for the capacity check.
        /// </summary>
        private long freeDriveSize;
        private long backupFileSize;
        #endregion

        #region Property

        /// <summary>
        /// カードデータの設定
        /// </summary>
        public CardData CardData
        {
            set { cardData = value; }
        }

        /// <summary>
        /// バックアップを保存するパス
        /// (XFS\CARD)
        /// </summary>
        public string PathBackup
        {
            // Root under which the named folder is created; its drive is also the one whose free
            // space is measured.
            get { return pathBackup; }
            set { pathBackup = value; }
        }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string FolderName
        {
            // Reads and writes the text box directly, so a value set before showing becomes the
            // default name that btnOk_Click validates.
            get { return txtFolderName.Text; }
            set { txtFolderName.Text = value; }
        }

        /// <summary>
        /// Forwarded straight to the grid; the dialog keeps no copy.
        /// </summary>
        public ChapterData PlayChapter
        {
            set { dgvBackup.PlayChapter = value; }
        }

        /// <summary>
        /// カルチャ情報
        /// </summary>
        CultureInfo cultureInfo = new CultureInfo("en-US");

        #endregion

        public BackupDialog()
        {
            InitializeComponent();
        }

        #region Event

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // dgvBackupにカードデータを設定
                dgvBackup.SetData(cardData);

                // vrec情報を設定
                string vrecPath = FileUtil.CombinePath(cardData.OpenSourcePath, CommonConst.FILE_NAME_VREC);
                // Each side file is measured only if present, so a missing one adds nothing to the
                // total.
                if (File.Exists(vrecPath))
                {
                    FileInfo fileInfo = new FileInfo(vrecPath);
                    vrecFileSize = fileInfo.Length;
                }

                // prct情報を設定
                string prctPath = FileUtil.CombinePath(cardData.OpenSourcePath, CommonConst.FILE_NAME_PRCT);
                if (File.Exists(prctPath))
                {
                    FileInfo fileInfo = new FileInfo(prctPath);
                    prctFileSize = fileInfo.Length;
                }

                // adv.prct情報を設定
                string advPrctPath = FileUtil.CombinePath(cardData.OpenSourcePath, CommonConst.FILE_NAME_ADVP);
                if (File.Exists(advPrctPath))
                {
                    FileInfo fileInfo = new FileInfo(advPrctPath);
                    advPrctFileSize = fileInfo.Length;
                }

                // canPlay is fixed to true here, so the event column is shown. Free space is then
                // read before the size total, because UpdateFileSize compares against
                // freeDriveSize and would otherwise see 0 and colour the total red. The UI culture
                // is saved last so DoWork can apply it on the worker thread.
                bool canPlay = true;

                // GPS表示制御
                dgvBackup.EventVisible = canPlay;

                // バックアップを保存するパスの空き容量取得
                UpdateFreeDriveSize();
                // バックアップ容量を更新
                UpdateFileSize();

                // カルチャ情報を取得
                cultureInfo = Thread.CurrentThread.CurrentUICulture;
            }
            catch (Exception ex)
            {
                // Load errors are logged with the method name and shown, then swallowed, so the
                // dialog still opens with whatever was set before the failure.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure shows a warning, focuses the control to
        /// correct and returns. The order is: empty name, invalid file-name characters or a leading
        /// dot, more than 20 characters, no checked chapter, then a total at or above free space.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // フォルダ名チェック
                if (string.IsNullOrEmpty(txtFolderName.Text))
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxNeedFileName
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                    txtFolderName.Focus();
                    return;
                }

                // ファイル名として使用できない文字が含まれているかチェック
                if (!FileUtil.CheckInvalidFileName(txtFolderName.Text) || txtFolderName.Text.StartsWith("."))
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxValidFileName
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                    txtFolderName.Focus();
                    return;
                }

                // フォルダ名文字数チェック
                const int CHAR_MAX = 20;
                if (txtFolderName.Text.Length > CHAR_MAX)
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxLessThan20
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                    txtFolderName.Focus();
                    return;
                }

                // バックアップの対象が選択されていないか？
                if (dgvBackup.GetCheckChapterCount() == 0)
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxNotSelectChapter
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                    dgvBackup.Focus();
                    return;
                }

                // バックアップを保存するパスに入る容量かどうか
                if (backupFileSize >= freeDriveSize)
                {
                    // Equal sizes are also refused: 500 MB to copy with exactly 500 MB free is
                    // rejected.
                    MessageBox.Show(this
                                  , Resources.MessageBoxOverBackupCapacity
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                    dgvBackup.Focus();
                    return;
                }

                // If the destination subfolder already exists, copying goes on only after OK in
                // the confirmation, whose default button is Cancel.
                var destPath = FileUtil.CombinePath(PathBackup, txtFolderName.Text);
                // 上書き確認
                if (Directory.Exists(destPath))
                {
                    if (MessageBox.Show(this
                                      , Resources.MessageBoxSaveFolderOverWrite
                                      , Resources.MessageBoxConfirmation
                                      , MessageBoxButtons.OKCancel
                                      , MessageBoxIcon.Question
                                      , MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        txtFolderName.Focus();
                        return;
                    }
                }

                // GetPathList supplies the chosen files, and DoWork may append side files to this
                // same list.
                var argument = new BwArgument
                {
                    DestDirPath = destPath,
                    FilePathList = dgvBackup.GetPathList()
                };
                TaskProgressDialog progress = new TaskProgressDialog(Resources.DialogBackupTitle, argument);
                progress.DoWork += DoWork;
                progress.Comment = "";

                // 処理 成功・失敗メッセージ
                var result = progress.ShowDialog(this);
                // DoWork sets Result only when every copy finishes, so Cancel with a null Result
                // means the run stopped early. The Abort branch shows the message of
                // progress.Error, and any result other than these three shows nothing.
                if (result == DialogResult.Cancel && progress.Result == null)
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxBackupCancel
                                  , Resources.MessageBoxInformation
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Information
                                  , MessageBoxDefaultButton.Button1);
                }
                else if (result == DialogResult.Abort)
                {
                    MessageBox.Show(this
                                  , progress.Error.Message
                                  , Resources.MessageBoxWarning
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Warning
                                  , MessageBoxDefaultButton.Button1);
                }
                else if (result == DialogResult.OK)
                {
                    MessageBox.Show(this
                                  , Resources.MessageBoxBackupComplete
                                  , Resources.MessageBoxInformation
                                  , MessageBoxButtons.OK
                                  , MessageBoxIcon.Information
                                  , MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                // Errors raised here are logged and shown, and the finally block still runs.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Free space is re-read after every press, because a finished or rolled-back copy
                // changes it. backupFileSize and the label colour are not recomputed here.
                UpdateFreeDriveSize();
            }
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> destFilePathList = new List<string>();
            // BackgroundWorker runs DoWork on a pool thread. Applying the saved culture makes
            // Resources strings appear in the same language as the dialog.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            BackgroundWorker worker = (BackgroundWorker)sender;
            double count = 0;
            // Result stays null unless all copies finish, which btnOk_Click uses to tell
            // cancellation from success.
            e.Result = null;

            worker.ReportProgress(0, Resources.ReportProgressFileBackup);
            var bwArgument = (BwArgument)e.Argument;
            var sourceFilePathList = bwArgument.FilePathList;
            // コピー数
            double copyCount = bwArgument.FilePathList.Count;

            // vrec,prct,adv.prctの追加をする場合
            string folderPath;
            // Side files are added only when the card source names no file or names one of the
            // three side files. folderPath is also used below as the prefix replaced by the
            // destination.
            string fileName;
            FileUtil.GetFileName(cardData.OpenSourcePath, out folderPath, out fileName);
            if (string.IsNullOrEmpty(fileName)
                || fileName.ToUpper() == CommonConst.FILE_NAME_VREC
                || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT
                || fileName.ToUpper() == CommonConst.FILE_NAME_ADVP)
            {
                // vrec
                string vrec = FileUtil.CombinePath(folderPath, CommonConst.FILE_NAME_VREC);
                if (File.Exists(vrec))
                {
                    // Each side file found raises copyCount, so progress reaches 100 at the last
                    // copy.
                    sourceFilePathList.Add(vrec);
                    copyCount++;
                }

                // prct
                string prct = FileUtil.CombinePath(folderPath, CommonConst.FILE_NAME_PRCT);
                if (File.Exists(prct))
                {
                    sourceFilePathList.Add(prct);
                    copyCount++;
                }

                // adv.prct
                string advPrct = FileUtil.CombinePath(folderPath, CommonConst.FILE_NAME_ADVP);
                if (File.Exists(advPrct))
                {
                    sourceFilePathList.Add(advPrct);
                    copyCount++;
                }
            }

            // Built before any copy, so only files absent at the destination beforehand are
            // listed. Rollback deletes these and leaves files that already existed there.
            foreach (string sourceFilePath in sourceFilePathList)
            {
                // The destination is formed by swapping folderPath for the destination folder,
                // which keeps subfolders. For example, C:\in\sub\a.bin with folderPath C:\in and
                // destination D:\bk\t becomes D:\bk\t\sub\a.bin.
                var destFilePath = sourceFilePath.Replace(folderPath, bwArgument.DestDirPath);
                // ファイルが存在していない場合（コピーを行うファイルの一覧を作成）
                if (!File.Exists(destFilePath))
                {
                    destFilePathList.Add(destFilePath);
                }
            }

            try
            {
                foreach (string sourceFilePath in sourceFilePathList)
                {
                    // Cancellation is checked only between files. The finally block still runs on
                    // this return and removes the new files.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // コピー先ファイルパス
                    string destFilePath = sourceFilePath.Replace(folderPath, bwArgument.DestDirPath);

                    // 無い場合は作成
                    string destDir = Path.GetDirectoryName(destFilePath);
                    // Missing subfolders are created so that nested sources keep their layout.
                    if (!Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }

                    // Progress is reported after each copy. count and copyCount are doubles, so
                    // with 5 files the second copy reports (int)(2 / 5.0 * 100) = 40.
                    IOUtil.CopyFile(sourceFilePath, destFilePath);

                    // バックアップ進捗状況設定
                    worker.ReportProgress((int)(++count / copyCount * 100), Resources.ReportProgressFileBackup);

                }
            }
            catch
            {
                // Any copy or directory error marks the run cancelled so that the finally block
                // rolls it back. It is then rethrown as a general copy-error message without the
                // original exception's detail.
                e.Cancel = true;
                throw new Exception(Resources.ErrorFileCopy);
            }
            finally
            {
                Thread.Sleep(400);
                try
                {
                    // A cancel request that arrived during the last copy is also treated as a
                    // cancel, so that run is rolled back too.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                    }

                    // Rollback errors are swallowed, so they neither replace the copy-error
                    // exception nor fail a cancelled run.
                    if (e.Cancel)
                    {
                        DeleteFiles(destFilePathList, bwArgument.DestDirPath);
                    }
                }
                catch
                {
                    // 何もしない
                }
            }

            // A cancelled run returns with Result still null.
            if (e.Cancel) { return; }

            e.Result = DialogResult.OK;
        }

        /// <summary>
        /// Deletes each listed file, then removes topPath and its subfolders only when no file
        /// remains anywhere under it, so a folder that still holds earlier files survives. A null
        /// list skips both steps.
        /// </summary>
        private void DeleteFiles(List<string> filePathList, string topPath)
        {
            if (filePathList != null)
            {
                foreach (string filePath in filePathList)
                {
                    IOUtil.DeleteFile(filePath);
                }
                if (!string.IsNullOrEmpty(topPath))
                {
                    if (Directory.GetFiles(topPath, "*", SearchOption.AllDirectories).Length == 0)
                    {
                        // ファイル存在しない場合ディレクトリ空
                        Directory.Delete(topPath, true);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog without copying anything.
            DialogResult = DialogResult.Cancel;
        }

        private void btnCheckOn_Click(object sender, EventArgs e)
        {
            try
            {
                dgvBackup.CheckOnAll();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void btnCheckOff_Click(object sender, EventArgs e)
        {
            try
            {
                dgvBackup.CheckOffAll();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Each change to the grid's checks recomputes the total and its colour.
        /// </summary>
        private void dgvBackup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // バックアップ容量を更新
                UpdateFileSize();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// バックアップを保存するパスが属するハードディスクの空き容量取得
        /// </summary>
        private void UpdateFreeDriveSize()
        {
            // バックアップを保存するパスが属するハードディスクの空き容量取得
            freeDriveSize = IOUtil.GetFreeDriveSpace(pathBackup);

            // 空き容量文字取得
            lblFreeDriveSize.Text = GetCapacityString(freeDriveSize);
        }

        /// <summary>
        /// バックアップ容量を更新
        /// </summary>
        private void UpdateFileSize()
        {
            // バックアップ容量計算
            long fileSize = dgvBackup.GetFileSize();
            // Side-file sizes count only when a chapter is checked. For example, 300 MB of
            // chapters plus a 2 MB vrec and a 1 MB prct give 303 MB; with nothing checked the
            // total is just the grid's value.
            if (dgvBackup.GetCheckChapterCount() > 0)
            {
                fileSize += vrecFileSize + prctFileSize + advPrctFileSize;
            }
            // The total shows red at or above free space and otherwise takes the title label's
            // colour.
            backupFileSize = fileSize;

            // バックアップ容量が空き容量を上回っていか？
            if (backupFileSize >= freeDriveSize)
            {
                // 赤字
                lblFileSize.ForeColor = Color.Red;
            }
            else
            {
                // 黒字
                lblFileSize.ForeColor = lblFileSizeTitle.ForeColor;
            }

            // 容量を表示する文字を取得して画面に反映する
            lblFileSize.Text = GetCapacityString(backupFileSize);
        }

        /// <summary>
        /// 容量を表示する文字を取得する
        /// </summary>
        private string GetCapacityString(long n)
        {
            // Bytes become MB by dividing by 1,048,576, are truncated to two decimals, then
            // formatted with one decimal and group separators. For example, 1,572,864 bytes gives
            // 1.5, shown as "1.5 MB"; 5,000,000 bytes gives 4.768, truncated to 4.76 and shown as
            // "4.8 MB". A negative value gives empty text.
            if (n >= 0)
            {
                return string.Format("{0} MB", (Math.Floor(n / 1048576.0 * 100.0) / 100.0).ToString("#,##0.0"));
            }
            // 取得失敗
            else
            {
                // 空文字
                return "";
            }
        }

        #endregion
    }
}
