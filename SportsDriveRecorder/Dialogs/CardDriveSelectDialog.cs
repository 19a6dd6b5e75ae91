/*
 * Lets the user pick the memory card among the removable drives, for the recorder settings. The
 * caller first asks GetRemovableDrives whether there is any, sets DirPathCard (the drive chosen
 * last time, selected again when it is still there) and reads it back after OK as the card's root
 * folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// カードドライブ選択ダイアログ
    /// </summary>
    public class CardDriveSelectDialog : CustomDialog
    {
        /// <summary>
        /// Holds the caller's previous choice until OK, then the chosen root path; Cancel leaves
        /// the caller's value untouched.
        /// </summary>
        private string dirPathCard = string.Empty;
        private IContainer components = null;
        private CustomLabel lblCaption;
        private ComboBox cmbDrives;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// カードのドライブ（ルートフォルダ）のパス
        /// </summary>
        public string DirPathCard
        {
            get { return this.dirPathCard; }
            set { this.dirPathCard = value; }
        }

        public CardDriveSelectDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// リムーバブルドライブを取得する
        /// </summary>
        public DriveInfo[] GetRemovableDrives()
        {
            // Delegates to the static method of ViewerSettingDialog, so both dialogs list the same
            // drives.
            return ViewerSettingDialog.GetRemovableDrives();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Each item is the drive's root path as a string, which is what IndexOf and the cast
            // in btnOk_Click compare against.
            foreach (DriveInfo drive in this.GetRemovableDrives())
            {
                this.cmbDrives.Items.Add(drive.RootDirectory.FullName);
            }
            // A null DirPathCard is looked up as an empty string; a missing path gives -1, and
            // Math.Max turns that into the first item, e.g. old "E:\" gone, list "F:\","G:\"
            // selects "F:\".
            int index = this.cmbDrives.Items.IndexOf(this.dirPathCard ?? string.Empty);
            // With no drives nothing is selected, so SelectedItem stays null and OK shows the
            // warning.
            if (this.cmbDrives.Items.Count > 0)
            {
                this.cmbDrives.SelectedIndex = Math.Max(index, 0);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The DropDownList style allows no typed text, so null here means the list is empty.
            if (this.cmbDrives.SelectedItem == null)
            {
                MessageBox.Show(this, Resources.MessageBoxNotFindDrive, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            this.dirPathCard = (string)this.cmbDrives.SelectedItem;
            // Setting DialogResult closes the modal dialog after this handler returns.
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
            this.cmbDrives = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCaption);
            this.pnlMain.Controls.Add(this.cmbDrives);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Size = new System.Drawing.Size(284, 104);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(12, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Select the drive of the memory card.";
            // 
            // cmbDrives
            // 
            this.cmbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrives.Location = new System.Drawing.Point(12, 34);
            this.cmbDrives.Name = "cmbDrives";
            this.cmbDrives.Size = new System.Drawing.Size(260, 20);
            this.cmbDrives.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CardDriveSelectDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 130);
            this.Name = "CardDriveSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Title = "Memory Card";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
