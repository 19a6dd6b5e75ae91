namespace SportsDriveRecorder.Dialogs
{
    partial class AboutDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.lblVrsn = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblVer = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblCpyr = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDsc2 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDsc1 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblName = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.lblVrsn);
            this.pnlMain.Controls.Add(this.lblVer);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.lblCpyr);
            this.pnlMain.Controls.Add(this.lblDsc2);
            this.pnlMain.Controls.Add(this.lblDsc1);
            this.pnlMain.Controls.Add(this.lblName);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblVrsn
            // 
            resources.ApplyResources(this.lblVrsn, "lblVrsn");
            this.lblVrsn.Name = "lblVrsn";
            // 
            // lblVer
            // 
            resources.ApplyResources(this.lblVer, "lblVer");
            this.lblVer.Name = "lblVer";
            // 
            // lblCpyr
            // 
            resources.ApplyResources(this.lblCpyr, "lblCpyr");
            this.lblCpyr.Name = "lblCpyr";
            // 
            // lblDsc2
            // 
            resources.ApplyResources(this.lblDsc2, "lblDsc2");
            this.lblDsc2.Name = "lblDsc2";
            // 
            // lblDsc1
            // 
            resources.ApplyResources(this.lblDsc1, "lblDsc1");
            this.lblDsc1.Name = "lblDsc1";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnOk;
            this.Name = "AboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Version_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private SportsDriveRecorder.Controls.CustomLabel lblName;
        private SportsDriveRecorder.Controls.CustomLabel lblDsc1;
        private SportsDriveRecorder.Controls.CustomLabel lblDsc2;
        private SportsDriveRecorder.Controls.CustomLabel lblCpyr;
        private System.Windows.Forms.Button btnOk;
        private SportsDriveRecorder.Controls.CustomLabel lblVer;
        private SportsDriveRecorder.Controls.CustomLabel lblVrsn;
    }
}
