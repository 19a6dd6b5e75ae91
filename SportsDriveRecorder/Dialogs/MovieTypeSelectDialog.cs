/*
 * Asks what to open: the memory card (its root folder, DirPathCard), a backup folder under
 * DirPathBackup (chosen in BackupFolderSelectDialog, returned as SelectBackupPath) or one movie or
 * DAT file on the PC (DirPathPC). Each button shows its chooser, starting from the path the caller
 * set; once a choice is made and the main form has cleared its stopwatch laps, the dialog closes
 * with OK and SelectMovieType tells which it was.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DataLibrary;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using CommonConst = SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 動画種別選択ダイアログ
    /// </summary>
    public class MovieTypeSelectDialog : CustomDialog
    {
        /// <summary>
        /// 動画の種別
        /// </summary>
        public enum MovieType
        {
            /// <summary>PCのファイル</summary>
            PC,
            /// <summary>メモリーカード</summary>
            Card,
            /// <summary>バックアップフォルダ</summary>
            Backup
        }

        /// <summary>
        /// Defaults to PC, the first enum member, until SelectType runs; read it only after
        /// ShowDialog returned OK.
        /// </summary>
        private MovieType selectMovieType;
        private string dirPathCard = string.Empty;
        private string dirPathPC = string.Empty;
        private string dirPathBackup = string.Empty;
        /// <summary>
        /// Set only on the backup path; it stays empty for card and PC choices.
        /// </summary>
        private string selectBackupPath = string.Empty;
        /// <summary>
        /// Optional; when null, LapReset lets every choice through without asking.
        /// </summary>
        private frmMain frmMain;

        private IContainer components = null;
        private CustomLabel lblCaption;
        private Button btnCard;
        private Button btnBackup;
        private Button btnPC;
        private FolderBrowserDialog folderBrowserDialog;
        private OpenFileDialog openFileDialog;

        /// <summary>選択された動画の種別</summary>
        public MovieType SelectMovieType
        {
            get { return this.selectMovieType; }
        }

        /// <summary>メモリーカードのフォルダ</summary>
        public string DirPathCard
        {
            get { return this.dirPathCard; }
            set { this.dirPathCard = value; }
        }

        /// <summary>PCのファイルのパス</summary>
        public string DirPathPC
        {
            get { return this.dirPathPC; }
            set { this.dirPathPC = value; }
        }

        /// <summary>バックアップフォルダ</summary>
        public string DirPathBackup
        {
            set { this.dirPathBackup = value; }
        }

        /// <summary>選択されたバックアップのフォルダ</summary>
        public string SelectBackupPath
        {
            get { return this.selectBackupPath; }
        }

        public frmMain MainForm
        {
            set { this.frmMain = value; }
        }

        public MovieTypeSelectDialog()
        {
            this.InitializeComponent();
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            // The browser starts at the last card folder; because of &&, the main form is asked
            // about the laps only after a folder was picked, and a refusal keeps this dialog open
            // with dirPathCard unchanged.
            this.folderBrowserDialog.SelectedPath = this.dirPathCard;
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK && this.LapReset())
            {
                this.dirPathCard = this.folderBrowserDialog.SelectedPath;
                this.SelectType(MovieType.Card);
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // With no subfolders under the backup folder there is nothing to choose, so the
            // chooser is not shown and this dialog stays open.
            if (IOUtil.GetDirectories(this.dirPathBackup).Length == 0)
            {
                MessageBox.Show(this, Resources.MessageBoxNoBackupFolder, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            using (BackupFolderSelectDialog dialog = new BackupFolderSelectDialog(BackupFolderSelectDialog.Mode.Normal))
            {
                dialog.PathBackup = this.dirPathBackup;
                // The backup dialog gets the main form so it can ask about the laps itself; this
                // handler does not call LapReset.
                dialog.MainForm = this.frmMain;
                dialog.StartPosition = FormStartPosition.CenterParent;
                // 確認（ラップの初期化）はバックアップフォルダ選択ダイアログが行う
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the chosen folder is kept; dirPathBackup stays the parent folder for
                    // the next time.
                    this.selectBackupPath = dialog.SelectBackupPath;
                    this.SelectType(MovieType.Backup);
                }
            }
        }

        private void btnPC_Click(object sender, EventArgs e)
        {
            // DirPathPC holds a full file path after a PC choice, so its folder part is taken to
            // start the open dialog there.
            FileUtil.GetFileName(this.dirPathPC, out string dirPath, out string fileName);
            // Falls back to the default PC folder when that folder no longer exists or DirPathPC
            // is empty.
            this.openFileDialog.InitialDirectory = Directory.Exists(dirPath) ? dirPath : CommonConst.DIR_PATH_FILEPC;
            this.openFileDialog.FileName = string.Empty;
            // As with the card, the laps are checked only after a file was chosen; a refusal keeps
            // the old DirPathPC.
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK && this.LapReset())
            {
                // A file path, not a folder, is stored here despite the property name.
                this.dirPathPC = this.openFileDialog.FileName;
                this.SelectType(MovieType.PC);
            }
        }

        /// <summary>
        /// 開き直す前に、メイン画面にラップの初期化を確認する
        /// </summary>
        private bool LapReset()
        {
            // True lets the choice proceed; false from the main form cancels it and leaves this
            // dialog open.
            return this.frmMain == null || this.frmMain.LapResetAndMessage();
        }

        /// <summary>
        /// 種別を決めてダイアログを閉じる
        /// </summary>
        private void SelectType(MovieType movieType)
        {
            // The type is stored before DialogResult closes the dialog, so the caller sees it once
            // ShowDialog returns OK.
            this.selectMovieType = movieType;
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.btnCard = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnPC = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCaption);
            this.pnlMain.Controls.Add(this.btnCard);
            this.pnlMain.Controls.Add(this.btnBackup);
            this.pnlMain.Controls.Add(this.btnPC);
            this.pnlMain.Size = new System.Drawing.Size(336, 84);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(12, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Select the recordings to open.";
            // 
            // btnCard
            // 
            this.btnCard.Location = new System.Drawing.Point(12, 36);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new System.Drawing.Size(100, 36);
            this.btnCard.TabIndex = 1;
            this.btnCard.Text = "Memory card";
            this.btnCard.UseVisualStyleBackColor = true;
            this.btnCard.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(118, 36);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(100, 36);
            this.btnBackup.TabIndex = 2;
            this.btnBackup.Text = "Backup";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnPC
            // 
            this.btnPC.Location = new System.Drawing.Point(224, 36);
            this.btnPC.Name = "btnPC";
            this.btnPC.Size = new System.Drawing.Size(100, 36);
            this.btnPC.TabIndex = 3;
            this.btnPC.Text = "File on PC";
            this.btnPC.UseVisualStyleBackColor = true;
            this.btnPC.Click += new System.EventHandler(this.btnPC_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = global::SportsDriveRecorder.Properties.Resources.OpenFileFilter;
            // 
            // MovieTypeSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.ClientSize = new System.Drawing.Size(336, 110);
            this.Name = "MovieTypeSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Title = "Open";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
