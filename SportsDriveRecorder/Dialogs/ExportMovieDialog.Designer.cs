using SportsDriveRecorder.Controls;

namespace SportsDriveRecorder.Dialogs
{
    partial class ExportMovieDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportMovieDialog));
            this.label1 = new SportsDriveRecorder.Controls.CustomLabel();
            this.chkDatetime = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkAcceleration = new System.Windows.Forms.CheckBox();
            this.chkPoint = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnAbort = new System.Windows.Forms.Button();
            this.lblCutVideo = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCutVideo);
            this.pnlMain.Controls.Add(this.btnAbort);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.chkDatetime);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.chkSpeed);
            this.pnlMain.Controls.Add(this.chkPoint);
            this.pnlMain.Controls.Add(this.chkAcceleration);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkDatetime
            // 
            resources.ApplyResources(this.chkDatetime, "chkDatetime");
            this.chkDatetime.Name = "chkDatetime";
            this.chkDatetime.UseVisualStyleBackColor = true;
            // 
            // chkSpeed
            // 
            resources.ApplyResources(this.chkSpeed, "chkSpeed");
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.UseVisualStyleBackColor = true;
            // 
            // chkAcceleration
            // 
            resources.ApplyResources(this.chkAcceleration, "chkAcceleration");
            this.chkAcceleration.Name = "chkAcceleration";
            this.chkAcceleration.UseVisualStyleBackColor = true;
            // 
            // chkPoint
            // 
            resources.ApplyResources(this.chkPoint, "chkPoint");
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "mp4";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.BackColor = System.Drawing.SystemColors.Control;
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // lblCutVideo
            // 
            this.lblCutVideo.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblCutVideo, "lblCutVideo");
            this.lblCutVideo.Name = "lblCutVideo";
            // 
            // ExportMovieDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.Name = "ExportMovieDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomLabel label1;
        private System.Windows.Forms.CheckBox chkDatetime;
        private System.Windows.Forms.CheckBox chkSpeed;
        private System.Windows.Forms.CheckBox chkAcceleration;
        private System.Windows.Forms.CheckBox chkPoint;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Label lblCutVideo;
    }
}
