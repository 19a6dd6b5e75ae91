/*
 * Asks for the still picture (snapshot) to save: which data to write over it and the JPEG file.
 * For an already cut video the data boxes are disabled and read as unchecked, as in
 * ExportMovieDialog. OK shows the save dialog, starting in the folder of PathExport (or the
 * Pictures folder), and closes with OK once a file is chosen; PathExport then holds that file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Util;
using CommonConst = SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 静止画エクスポートダイアログ
    /// </summary>
    public class ExportPictureDialog : CustomDialog
    {
        private string pathExport = string.Empty;
        /// <summary>
        /// Set in the constructor and used by the Chk setters to force false, e.g. ChkSpeed = true
        /// on a cut video leaves the box unchecked.
        /// </summary>
        private bool isCutVideo;

        private IContainer components = null;
        private CustomLabel lblCaption;
        private CheckBox chkDatetime;
        private CheckBox chkSpeed;
        private CheckBox chkAcceleration;
        private CheckBox chkPoint;
        private Label lblCutVideo;
        private Button btnOk;
        private Button btnCancel;
        private SaveFileDialog saveFileDialog;

        /// <summary>保存するファイルのパス</summary>
        public string PathExport
        {
            get { return this.pathExport; }
            set { this.pathExport = value; }
        }

        /// <summary>日時を描画するか</summary>
        public bool ChkDatetime
        {
            get { return this.chkDatetime.Checked; }
            // The getter reads the box as it is, so for a cut video it stays false as long as the
            // setters were used.
            set { this.chkDatetime.Checked = value && !this.isCutVideo; }
        }

        /// <summary>速度を描画するか</summary>
        public bool ChkSpeed
        {
            get { return this.chkSpeed.Checked; }
            set { this.chkSpeed.Checked = value && !this.isCutVideo; }
        }

        /// <summary>加速度を描画するか</summary>
        public bool ChkAcceleration
        {
            get { return this.chkAcceleration.Checked; }
            set { this.chkAcceleration.Checked = value && !this.isCutVideo; }
        }

        /// <summary>緯度経度を描画するか</summary>
        public bool ChkPoint
        {
            get { return this.chkPoint.Checked; }
            set { this.chkPoint.Checked = value && !this.isCutVideo; }
        }

        /// <summary>
        /// インスタンスを初期化する
        /// </summary>
        /// <param name="dispMode">画面モード</param>
        /// <param name="isCutVideo">切り出し済み動画か</param>
        public ExportPictureDialog(CommonConst.DispMode dispMode, bool isCutVideo)
        {
            // Stored before InitializeComponent; the Chk setters touch the check boxes, so callers
            // may set them only after construction.
            this.isCutVideo = isCutVideo;

            this.InitializeComponent();

            // 切り出し済み動画にはデータを描画しない
            if (isCutVideo)
            {
                // Disabled boxes cannot be clicked, so their Checked stays false unless changed in
                // code.
                this.chkDatetime.Enabled = false;
                this.chkSpeed.Enabled = false;
                this.chkAcceleration.Enabled = false;
                this.chkPoint.Enabled = false;
            }
            else
            {
                // Without the warning, the form is shortened by the label's height (20 px) to drop
                // the empty strip below the buttons.
                this.lblCutVideo.Visible = false;
                this.Height -= this.lblCutVideo.Height;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the folder part of PathExport is used, to start the save dialog where the last
            // picture went.
            FileUtil.GetFileName(this.pathExport, out string path, out string fileName);
            // Falls back to the snapshot folder when that folder is gone or PathExport is empty,
            // as on first use.
            this.saveFileDialog.InitialDirectory = Directory.Exists(path) ? path : CommonConst.DIR_PATH_SNAPSHOT;
            // Clears any name left from an earlier showing of the same SaveFileDialog.
            this.saveFileDialog.FileName = string.Empty;

            // Cancelling the save dialog keeps this dialog open with PathExport unchanged.
            if (this.saveFileDialog.ShowDialog(this.Owner) == DialogResult.OK)
            {
                // DefaultExt is "jpg", so a name typed without an extension is saved with .jpg
                // added.
                this.pathExport = this.saveFileDialog.FileName;
                this.DialogResult = DialogResult.OK;
            }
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
            this.chkDatetime = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkAcceleration = new System.Windows.Forms.CheckBox();
            this.chkPoint = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCutVideo = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCaption);
            this.pnlMain.Controls.Add(this.chkDatetime);
            this.pnlMain.Controls.Add(this.chkSpeed);
            this.pnlMain.Controls.Add(this.chkAcceleration);
            this.pnlMain.Controls.Add(this.chkPoint);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.lblCutVideo);
            this.pnlMain.Size = new System.Drawing.Size(284, 176);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(12, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Data to write on the picture:";
            // 
            // chkDatetime
            // 
            this.chkDatetime.AutoSize = true;
            this.chkDatetime.Location = new System.Drawing.Point(24, 32);
            this.chkDatetime.Name = "chkDatetime";
            this.chkDatetime.TabIndex = 1;
            this.chkDatetime.Text = "Date and time";
            this.chkDatetime.UseVisualStyleBackColor = true;
            // 
            // chkSpeed
            // 
            this.chkSpeed.AutoSize = true;
            this.chkSpeed.Location = new System.Drawing.Point(24, 54);
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.TabIndex = 2;
            this.chkSpeed.Text = "Speed";
            this.chkSpeed.UseVisualStyleBackColor = true;
            // 
            // chkAcceleration
            // 
            this.chkAcceleration.AutoSize = true;
            this.chkAcceleration.Location = new System.Drawing.Point(24, 76);
            this.chkAcceleration.Name = "chkAcceleration";
            this.chkAcceleration.TabIndex = 3;
            this.chkAcceleration.Text = "Acceleration";
            this.chkAcceleration.UseVisualStyleBackColor = true;
            // 
            // chkPoint
            // 
            this.chkPoint.AutoSize = true;
            this.chkPoint.Location = new System.Drawing.Point(24, 98);
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.TabIndex = 4;
            this.chkPoint.Text = "Latitude and longitude";
            this.chkPoint.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 128);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCutVideo
            // 
            this.lblCutVideo.ForeColor = System.Drawing.Color.Red;
            this.lblCutVideo.Location = new System.Drawing.Point(12, 156);
            this.lblCutVideo.Name = "lblCutVideo";
            this.lblCutVideo.Size = new System.Drawing.Size(260, 20);
            this.lblCutVideo.TabIndex = 7;
            this.lblCutVideo.Text = "No data is written on a cut video.";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "jpg";
            this.saveFileDialog.Filter = "JPEG (*.jpg)|*.jpg";
            // 
            // ExportPictureDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 202);
            this.Name = "ExportPictureDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Title = "Snapshot";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
