/*
 * Lists the chapters of one recording folder in a checkable grid and deletes the checked chapter
 * files, or the whole folder when every chapter is checked. The owner sets CleanupDirPath,
 * OpenSourcePath and MainForm before showing the dialog. OnLoad calls Init, which opens a CardData
 * on the folder, binds it to the grid and caches the sizes of three root files that
 * UpdateCleanupSize adds to the free-space figure. btnOk_Click asks for confirmation and closes
 * the main form's open file if it lies in the folder. It then passes a BwArgument to a
 * TaskProgressDialog whose background DoWork deletes, asking about failures through Invoke to
 * ShowLockMessage, which leaves the answer in lockMsgResult for the worker to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using DataLibrary;
using CommonConst = SportsDriveRecorder.Const.CommonConst;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Dialogs;
using System.Globalization;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 不要ファイル削除ダイアログ
    /// </summary>
    public class CleanupDialog : CustomDialog
    {
        /// <summary>
        /// Work order handed to the progress dialog and read back in DoWork from e.Argument;
        /// IsFolderDelete decides whether FilePathList or CleanupDirPath is used.
        /// </summary>
        private struct BwArgument
        {
            public string CleanupDirPath; //削除対象ファイルの格納フォルダパス

            public List<string> FilePathList;  //削除対象ファイルパスリスト

            public bool IsFolderDelete;             //フォルダ削除の指示 （true:フォルダ削除  false:ファイルのみ削除)

            /// <summary>
            /// Sets all three fields at once; being private, it can only be called from inside the
            /// struct.
            /// </summary>
            private BwArgument(string cleanupDirPath, List<string> filePathList, bool isFolderDelete)
            {
                this.CleanupDirPath = cleanupDirPath;
                this.FilePathList = filePathList;
                this.IsFolderDelete = isFolderDelete;
            }

            /// <summary>
            /// 初期化
            /// </summary>
            public void Initialize()
            {
                // Resets to empty path, no list and file-only mode; btnOk_Click calls this right
                // after creating the struct and then fills the fields it needs.
                this.CleanupDirPath = string.Empty;
                this.FilePathList = null;
                this.IsFolderDelete = false;
            }
        }

        //メッセージ表示代理メソッド
        private delegate void ShowMessageDelegate(string msg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);

        /// <summary>
        /// Database over cleanupDirPath, recreated by every Init and disposed there and in Dispose;
        /// stays null when the folder does not exist.
        /// </summary>
        private CardData cardData;

        private string cleanupDirPath;
        /// <summary>
        /// Write-only; must be set before the dialog loads because Init reads the field, and it
        /// also mirrors the path into the read-only folder text box, showing empty text for null.
        /// </summary>
        public string CleanupDirPath
        {
            set
            {
                this.cleanupDirPath = value;

                //フォルダ名テキストに削除対象フォルダを設定する
                if (!string.IsNullOrEmpty(value))
                {
                    this.txtFolderName.Text = value;
                }
                else
                {
                    this.txtFolderName.Text = string.Empty;
                }
            }
        }

        private string openSourcePath;
        /// <summary>
        /// Path the main form currently has open; btnOk_Click compares its directory with
        /// cleanupDirPath and, after a partial cleanup, reopens it if it still exists.
        /// </summary>
        public string OpenSourcePath
        {
            set { this.openSourcePath = value; }
        }

        //処理対象ファイルのサイズ取得用
        private long vrecFileSize;
        /// <summary>
        /// Byte lengths of the root files, set by Init only when each file exists;
        /// UpdateCleanupSize adds them only when all chapters are checked.
        /// </summary>
        private long prctFileSize;
        private long advPrctFileSize;

        private frmMain frmMain;
        /// <summary>
        /// Used only for LapResetAndMessage; closing and reopening the file go through the Owner
        /// cast instead.
        /// </summary>
        public frmMain MainForm
        {
            set { this.frmMain = value; }
        }

        /// <summary>
        /// Init replaces this with the UI thread's current UI culture, and DoWork applies it to the
        /// worker thread so resource strings it loads come out in the same language.
        /// </summary>
        private CultureInfo cultureInfo = new CultureInfo("en-US");

        //メッセージ表示の排他用
        private object lockObjMessage = new object();
        /// <summary>
        /// Answer of the last ShowLockMessage box, written on the UI thread and read by the worker
        /// after Invoke returns.
        /// </summary>
        private DialogResult lockMsgResult;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CleanupDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Failures in Init are logged and shown, but the dialog stays open.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                this.Init();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(
                    string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(
                    ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // ファイル再読込フラグ
                bool recallKadebaTskFlg = false;

                // Count of checked chapters; zero stops here, and a count equal to ChapterCount
                // switches to whole-folder deletion.
                int checkChapterCount = this.dgvBackup.GetCheckChapterCount();
                //--- 選択チャプター数が0個だったらメッセージを表示して処理を抜ける
                if (checkChapterCount == 0)
                {
                    MessageBox.Show(
                        this,
                        Properties.Resources.MessageBoxNotSelectChapter,
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    this.dgvBackup.Focus();
                    return;
                }

                //--- 削除処理対象の情報を設定
                BwArgument arg = new BwArgument();
                arg.Initialize();

                //格納フォルダパス
                arg.CleanupDirPath = this.cleanupDirPath;

                //--- チャプター選択がすべて選択されてる場合は確認メッセージを表示
                if (checkChapterCount == this.dgvBackup.ChapterCount)
                {
                    // Every chapter is checked, so the whole folder will go; Cancel is the default
                    // button.
                    if (MessageBox.Show(
                            this,
                            Properties.Resources.MessageBoxDeleteAllFile,
                            Properties.Resources.MessageBoxConfirmation,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        this.dgvBackup.Focus();
                        return;
                    }
                    //確認メッセージでOKならフォルダを削除する
                    arg.IsFolderDelete = true;
                }
                else
                {
                    if (MessageBox.Show(
                            this,
                            Properties.Resources.MessageBoxDeleteChapter,
                            Properties.Resources.MessageBoxConfirmation,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        this.dgvBackup.Focus();
                        return;
                    }
                }

                // Only the directory part is used; the comparison is case-insensitive through
                // ToUpper, so a different case of the same path still counts as the open folder.
                FileUtil.GetFileName(this.openSourcePath, out string dirPath, out string filePath);
                if ((dirPath != null) && (dirPath.ToUpper() == this.cleanupDirPath.ToUpper()))
                {
                    if (MessageBox.Show(
                            this,
                            Properties.Resources.MessageBoxCleanupPlayNow,
                            Properties.Resources.MessageBoxConfirmation,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        this.dgvBackup.Focus();
                        return;
                    }

                    //開いたファイルから初期化をするか
                    if (this.frmMain != null && !this.frmMain.LapResetAndMessage())
                    {
                        // Reached when the main form reports that it will not reset; the file
                        // stays open and nothing is deleted.
                        this.dgvBackup.Focus();
                        return;
                    }

                    //今開いてるファイルを閉じる
                    ((frmMain)this.Owner).CloseFile();
                    // Remembers that the open file was closed, so it can be reopened after a
                    // cleanup that leaves the folder in place.
                    recallKadebaTskFlg = true;
                }

                // In folder mode DoWork ignores this list and deletes CleanupDirPath as a whole.
                arg.FilePathList = this.dgvBackup.GetPathList();

                // ShowDialog blocks until DoWork finishes, is cancelled or fails; DoWork runs on
                // the progress dialog's worker thread.
                TaskProgressDialog dialog = new TaskProgressDialog(Properties.Resources.DialogCleanupTitle, arg);
                dialog.DoWork += new DoWorkEventHandler(DoWork);
                dialog.Comment = "";
                DialogResult result = dialog.ShowDialog(this);

                // DoWork leaves Result null when cancelled, so Cancel with no Result is reported
                // as an interrupted cleanup; Abort shows the message from dialog.Error.
                if ((result == DialogResult.Cancel) && (dialog.Result == null))
                {
                    //中止メッセージを表示する
                    MessageBox.Show(
                        this,
                        Properties.Resources.MessageBoxCleanupCancel,
                        Properties.Resources.MessageBoxInformation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                }
                else if (result == DialogResult.Abort)
                {
                    //エラーメッセージを表示する
                    MessageBox.Show(
                        this,
                        dialog.Error.Message,
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
                else if (result == DialogResult.OK)
                {
                    //削除完了メッセージを表示する
                    MessageBox.Show(
                        this,
                        Properties.Resources.MessageBoxCleanupComplete,
                        Properties.Resources.MessageBoxInformation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    // The folder no longer exists, so the dialog closes with OK and skips Init and
                    // the reopen below.
                    if (arg.IsFolderDelete)
                    {
                        //-----------------------------
                        // 全てのファイルを削除した場合
                        //-----------------------------

                        //ダイアログの戻り値セットしてダイアログを終了する
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }

                //更新して再表示する
                this.Init();


                // Runs after a partial cleanup, cancel or error, once Init has refreshed the grid;
                // the source is reopened only if its file or folder still exists on disk.
                if (recallKadebaTskFlg == true)
                {
                    if (Directory.Exists(this.openSourcePath) || File.Exists(this.openSourcePath))
                    {
                        //元に戻す
                        ((frmMain)Owner).ReadFile(this.openSourcePath);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception in the confirmation or deletion flow is logged and shown, and the
                // dialog stays open.
                Loggers loggers = new Loggers();
                loggers.Warn(
                    string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(
                    ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        //削除処理
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            //カルチャ情報を引き継ぐ
            Thread.CurrentThread.CurrentUICulture = this.cultureInfo;

            //Workerを取得
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Count of finished files, kept as double so the percentage below is not
            // integer-divided.
            double progress = 0;

            // Stays null unless the run reaches the end, which is how btnOk_Click tells a cancel
            // apart.
            e.Result = null;

            worker.ReportProgress(0, Properties.Resources.ReportProgressFileCleanup);

            BwArgument arg = (BwArgument)e.Argument;

            // Folder mode retries the whole folder until it is gone or the user stops.
            if (arg.IsFolderDelete == true)
            {
                //--- フォルダ削除

                while (true)
                {
                    bool deleteResult = false;

                    //フォルダ削除
                    try
                    {
                        //読み取り専用を解除してからフォルダごと削除する
                        foreach (string path in Directory.GetFiles(arg.CleanupDirPath, "*", SearchOption.AllDirectories))
                        {
                            // Attributes are cleared first because a recursive Directory.Delete
                            // throws on read-only files.
                            File.SetAttributes(path, FileAttributes.Normal);
                        }
                        Directory.Delete(arg.CleanupDirPath, true);

                        // Success is checked by existence; exceptions are swallowed so any failure
                        // falls through to the Retry/Cancel prompt.
                        if (!Directory.Exists(arg.CleanupDirPath))
                        {
                            deleteResult = true;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (deleteResult)
                    {
                        break;
                    }

                    string deleteMsg = Properties.Resources.MessageBoxNotDeleteFileExist;

                    // Invoke runs ShowLockMessage on the UI thread and waits for it, so
                    // lockMsgResult already holds the answer when the lock below is taken.
                    this.Invoke(new ShowMessageDelegate(this.ShowLockMessage), string.Format(deleteMsg, arg.CleanupDirPath), Properties.Resources.MessageBoxWarning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    lock (this.lockObjMessage)
                    {
                        // Only Retry loops again; Cancel or any other answer marks the run
                        // cancelled and leaves the folder as it is.
                        if (this.lockMsgResult != System.Windows.Forms.DialogResult.Retry)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    continue;
                }

                // Folder mode has no intermediate steps, so progress jumps from 0 to 100.
                worker.ReportProgress(100, Properties.Resources.ReportProgressFileCleanup);
            }
            else
            {
                //--- ファイルのみ削除
                string deleteMsg = Properties.Resources.MessageBoxNotDeleteFile;

                // With an empty list the loop never runs, so there is no division by zero and the
                // run ends with OK.
                double max = arg.FilePathList.Count;

                foreach (string vrecPath in arg.FilePathList)
                {
                    //キャンセルされたら処理を抜ける
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    while (true)
                    {
                        try
                        {
                            //読み取り専用を解除して削除する
                            File.SetAttributes(vrecPath, FileAttributes.Normal);
                            File.Delete(vrecPath);
                            break;
                        }
                        catch
                        {
                            // Retry repeats the same file, Ignore leaves it and moves to the next,
                            // and Abort cancels the run; files deleted earlier stay deleted.
                            this.Invoke(new ShowMessageDelegate(this.ShowLockMessage), string.Format(deleteMsg, vrecPath), Properties.Resources.MessageBoxWarning, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            lock (this.lockObjMessage)
                            {
                                if (this.lockMsgResult == System.Windows.Forms.DialogResult.Retry)
                                {
                                    continue;
                                }

                                if (this.lockMsgResult != System.Windows.Forms.DialogResult.Ignore)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            break;
                        }
                    }
                    // Example with 4 files: after the second, progress is 2, and 2 / 4 * 100
                    // reports 50.
                    worker.ReportProgress((int)((progress = progress + 1) / max * 100), Properties.Resources.ReportProgressFileCleanup);
                }
            }
            // Result is set only here, after every file or the folder was handled; the 400 ms
            // pause delays completion after the last progress report.
            e.Result = DialogResult.OK;
            Thread.Sleep(400);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog without deleting anything.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCheckOn_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking rows raises the grid's CheckedChanged, which updates the size label.
                this.dgvBackup.CheckOnAll();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(
                    string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(
                    ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void btnCheckOff_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgvBackup.CheckOffAll();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(
                    string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(
                    ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Recomputes the freed-space label whenever a chapter check changes.
        /// </summary>
        private void dgvBackup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateCleanupSize();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(
                    string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(
                    ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void Init()
        {
            // The previous database is released before reopening, so each refresh works on a fresh
            // view of the folder.
            if (this.cardData != null)
            {
                //DBへの接続を解除する
                this.cardData.Dispose();
                this.cardData = null;
            }

            // If the folder is missing, cardData stays null and the grid is given null.
            if (System.IO.Directory.Exists(this.cleanupDirPath))
            {
                //DB生成
                this.cardData = new CardData(this.cleanupDirPath, false);
            }

            //DataGridView にバインドされているDataTableのビューを更新
            this.dgvBackup.SetData(this.cardData);

            //VRECファイルのサイズ
            string vrecFilePath = FileUtil.CombinePath(this.cleanupDirPath, CommonConst.FILE_NAME_VREC);
            if (System.IO.File.Exists(vrecFilePath))
            {
                FileInfo vrecFileInfo = new System.IO.FileInfo(vrecFilePath);
                this.vrecFileSize = vrecFileInfo.Length;
            }

            //PRCTファイルのサイズ
            string prctFilePath = FileUtil.CombinePath(this.cleanupDirPath, CommonConst.FILE_NAME_PRCT);
            if (System.IO.File.Exists(prctFilePath))
            {
                FileInfo prctFileInfo = new System.IO.FileInfo(prctFilePath);
                this.prctFileSize = prctFileInfo.Length;
            }

            //ADVPファイルのサイズ
            string advPrctFilePath = FileUtil.CombinePath(this.cleanupDirPath, CommonConst.FILE_NAME_ADVP);
            if (System.IO.File.Exists(advPrctFilePath))
            {
                FileInfo advprctFileInfo = new System.IO.FileInfo(advPrctFilePath);
                this.advPrctFileSize = advprctFileInfo.Length;
            }

            this.dgvBackup.EventVisible = true;
            this.UpdateCleanupSize();
            // Captured here on the UI thread for DoWork, which runs on another thread.
            this.cultureInfo = Thread.CurrentThread.CurrentUICulture;

            this.txtFolderName.Focus();
        }

        /// <summary>
        /// 削除サイズの更新
        /// </summary>
        private void UpdateCleanupSize()
        {
            //チェックされたチャプターのサイズ
            long chapterSize = this.dgvBackup.GetFileSize();

            //現在の使用可能ディスク容量 + 選択チャプターサイズ
            long freeSize = IOUtil.GetFreeDriveSpace(this.cleanupDirPath) + chapterSize;

            //--- 選択されたチャプター数がすべてだったらルートファイルも対象にする
            int checkChapterCount = this.dgvBackup.GetCheckChapterCount();
            // The zero guard keeps a folder with no chapters from counting its root files; only a
            // full selection adds them.
            if (0 < checkChapterCount && checkChapterCount == this.dgvBackup.ChapterCount)
            {
                freeSize += this.vrecFileSize + this.prctFileSize + this.advPrctFileSize;
            }

            // Example: 2 GB free plus a 500 MB selection gives about 2548 MB, the space that would
            // be free after deletion.
            this.lblCleanupSize.Text = this.GetCapacityString(freeSize);
        }

        //容量文字列取得
        private string GetCapacityString(long n)
        {
            // Example: 1,572,864 bytes is 1.5 MiB; times 100 gives 150, floored and divided gives
            // 1.5, shown as "1.5 MB"; a negative size gives empty text.
            if (0 <= n)
            {
                return string.Format(
                    "{0} MB",
                    (Math.Floor((double)n / 1048576 * 100) / 100).ToString("#,##0.0"));
            }
            return "";
        }

        /// <summary>
        /// メッセージボックスを表示する
        /// </summary>
        private void ShowLockMessage(string msg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Runs on the UI thread through Invoke from DoWork, holding the lock while the box is
            // open so the worker cannot read a half-set answer.
            lock (this.lockObjMessage)
            {
                this.lockMsgResult = MessageBox.Show(this, msg, caption, buttons, icon, defaultButton);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Releases the database that Init opened, if any.
            if (disposing && this.cardData != null)
            {
                //DBへの接続を解除する
                this.cardData.Dispose();
                this.cardData = null;
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanupDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCheckOn = new System.Windows.Forms.Button();
            this.btnCheckOff = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCleanupSizeTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblCleanupSize = new System.Windows.Forms.Label();
            this.dgvBackup = new SportsDriveRecorder.Controls.TreeDataGridView();
            this.pnlFolderName = new System.Windows.Forms.Panel();
            this.lblFolderNameTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.txtFolderName = new System.Windows.Forms.TextBox();
            this.pnlBackup = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).BeginInit();
            this.pnlFolderName.SuspendLayout();
            this.pnlBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.pnlBackup);
            this.pnlMain.Controls.Add(this.pnlFolderName);
            this.pnlMain.Controls.Add(this.lblCleanupSizeTitle);
            this.pnlMain.Controls.Add(this.lblCleanupSize);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnCheckOff);
            this.pnlMain.Controls.Add(this.btnCheckOn);
            this.pnlMain.Controls.Add(this.btnOk);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCheckOn
            // 
            this.btnCheckOn.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckOn.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnCheckOn, "btnCheckOn");
            this.btnCheckOn.Name = "btnCheckOn";
            this.btnCheckOn.UseVisualStyleBackColor = true;
            this.btnCheckOn.Click += new System.EventHandler(this.btnCheckOn_Click);
            // 
            // btnCheckOff
            // 
            this.btnCheckOff.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckOff.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnCheckOff, "btnCheckOff");
            this.btnCheckOff.Name = "btnCheckOff";
            this.btnCheckOff.UseVisualStyleBackColor = true;
            this.btnCheckOff.Click += new System.EventHandler(this.btnCheckOff_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCleanupSizeTitle
            // 
            resources.ApplyResources(this.lblCleanupSizeTitle, "lblCleanupSizeTitle");
            this.lblCleanupSizeTitle.Name = "lblCleanupSizeTitle";
            // 
            // lblCleanupSize
            // 
            resources.ApplyResources(this.lblCleanupSize, "lblCleanupSize");
            this.lblCleanupSize.Name = "lblCleanupSize";
            // 
            // dgvBackup
            // 
            this.dgvBackup.AllowUserToAddRows = false;
            this.dgvBackup.AllowUserToDeleteRows = false;
            this.dgvBackup.AllowUserToResizeColumns = false;
            this.dgvBackup.AllowUserToResizeRows = false;
            this.dgvBackup.AutoGenerateColumns = false;
            this.dgvBackup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvBackup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBackup.DataMember = "tblBackup";
            resources.ApplyResources(this.dgvBackup, "dgvBackup");
            this.dgvBackup.EventVisible = true;
            this.dgvBackup.MultiSelect = false;
            this.dgvBackup.Name = "dgvBackup";
            this.dgvBackup.RowHeadersVisible = false;
            this.dgvBackup.RowTemplate.Height = 21;
            this.dgvBackup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBackup.CheckedChanged += new System.EventHandler(this.dgvBackup_CheckedChanged);
            // 
            // pnlFolderName
            // 
            this.pnlFolderName.Controls.Add(this.lblFolderNameTitle);
            this.pnlFolderName.Controls.Add(this.txtFolderName);
            resources.ApplyResources(this.pnlFolderName, "pnlFolderName");
            this.pnlFolderName.Name = "pnlFolderName";
            // 
            // lblFolderNameTitle
            // 
            resources.ApplyResources(this.lblFolderNameTitle, "lblFolderNameTitle");
            this.lblFolderNameTitle.Name = "lblFolderNameTitle";
            // 
            // txtFolderName
            // 
            resources.ApplyResources(this.txtFolderName, "txtFolderName");
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.ReadOnly = true;
            // 
            // pnlBackup
            // 
            this.pnlBackup.Controls.Add(this.dgvBackup);
            this.pnlBackup.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pnlBackup, "pnlBackup");
            this.pnlBackup.Name = "pnlBackup";
            // 
            // CleanupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.Name = "CleanupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).EndInit();
            this.pnlFolderName.ResumeLayout(false);
            this.pnlFolderName.PerformLayout();
            this.pnlBackup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCheckOff;
        private System.Windows.Forms.Button btnCheckOn;
        private System.Windows.Forms.Button btnCancel;
        private Controls.CustomLabel lblCleanupSizeTitle;
        private System.Windows.Forms.Label lblCleanupSize;
        /// <summary>
        /// Chapter grid; its checked rows supply GetPathList, GetFileSize and GetCheckChapterCount,
        /// and its CheckedChanged event drives UpdateCleanupSize.
        /// </summary>
        private Controls.TreeDataGridView dgvBackup;
        private System.Windows.Forms.Panel pnlFolderName;
        private SportsDriveRecorder.Controls.CustomLabel lblFolderNameTitle;
        /// <summary>
        /// Read-only; its text is set only by the CleanupDirPath setter.
        /// </summary>
        private System.Windows.Forms.TextBox txtFolderName;
        private System.Windows.Forms.Panel pnlBackup;

        #endregion
    }
}
