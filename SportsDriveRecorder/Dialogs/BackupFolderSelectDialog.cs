/*
 * Lists the subfolders of a backup root in a drop-down and acts on the choice according to Mode.
 * In Normal mode, OK first asks the main form to confirm and then closes with OK, leaving
 * SelectBackupPath for the caller. In Cleanup mode, OK opens a cleanup dialog on the chosen folder
 * and stays open, reloading the list afterwards. PathBackup, OpenSourcePath and MainForm must be
 * set before showing, because OnLoad fills the list from PathBackup.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using DataLibrary;

namespace SportsDriveRecorder.Dialogs
{
    public partial class BackupFolderSelectDialog : CustomDialog
    {
        #region 列挙型

        public enum Mode
        {
            Normal = 0,
            Cleanup = 1
        }

        #endregion

        #region プロパティ

        public string PathBackup
        {
            set { pathBackup = value; }
        }

        public string OpenSourcePath
        {
            set { openSourcePath = value; }
        }

        /// <summary>
        /// Returns the Path column of the selected row, so a selection is needed; SelectedValue is
        /// null otherwise.
        /// </summary>
        public string SelectBackupPath
        {
            get
            {
                return cmbFolders.SelectedValue.ToString();
            }
        }

        public frmMain MainForm
        {
            set { this.frmMain=value; }
        }
        #endregion

        #region メンバー変数

        private Mode mode;

        private string pathBackup;

        private string openSourcePath;

        private frmMain frmMain;

        #endregion

        #region コンストラクター

        public BackupFolderSelectDialog(Mode mode)
            : this()
        {
            this.mode = mode;
        }

        /// <summary>
        /// The parameterless constructor leaves mode at its default value, Normal.
        /// </summary>
        public BackupFolderSelectDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Cleanup mode keeps the title and label text from the designer resources.
            if (mode == Mode.Normal)
            {
                Title = Resources.DialogBackupSelectTitle;
                label1.Text = Resources.DialogBackupSelectLabel;
            }

            Init();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (mode == Mode.Cleanup)
            {
                // Null means nothing is selected, as when the backup root has no subfolders.
                if (cmbFolders.SelectedValue != null)
                {
                    using (CleanupDialog dialog = new CleanupDialog())
                    {
                        dialog.OpenSourcePath = openSourcePath;
                        dialog.CleanupDirPath = cmbFolders.SelectedValue.ToString();
                        dialog.StartPosition = FormStartPosition.CenterScreen;
                        dialog.MainForm = frmMain;
                        dialog.ShowDialog(Owner);

                        // Rebuilds the list after the cleanup dialog closes so it shows the
                        // folders as they now are.
                        Init();
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.MessageBoxSelectFolder, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                if (cmbFolders.SelectedValue == null)
                {
                    MessageBox.Show(this, Resources.MessageBoxSelectFolder, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (frmMain != null)
                {
                    // A false result keeps this dialog open; without a main form this check is
                    // skipped.
                    if (!frmMain.LapResetAndMessage())
                    {
                        return;
                    }
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region メソッド

        private void Init()
        {
            tblFolders.Rows.Clear();

            string[] dirs = IOUtil.GetDirectories(pathBackup);
            foreach (string dir in dirs)
            {
                string name = Path.GetFileName(dir);
                // Name is the last path segment shown in the combo box, and Path is the full
                // directory returned as its value.
                tblFolders.Rows.Add(new object[] { name, dir });
            }
            // 先頭のフォルダを選んでおく(Mono は結び付けた一覧を選択しないまま表示する)
            cmbFolders.SelectedIndex = dirs.Length > 0 ? 0 : -1;
        }

        #endregion
    }
}
