namespace SportsDriveRecorder.Controls
{
    partial class LineChart
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineChart));
            this.pnlLegend = new System.Windows.Forms.Panel();
            this.pnlAccident = new System.Windows.Forms.Panel();
            this.lblAccident = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblLineAccident = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlGY = new System.Windows.Forms.Panel();
            this.lblGY = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblLineGY = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlGX = new System.Windows.Forms.Panel();
            this.lblGX = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblLineGX = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlG = new System.Windows.Forms.Panel();
            this.lblG = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblLineG = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlSpeed = new System.Windows.Forms.Panel();
            this.lblSpeed = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblLineSpeed = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlLegend.SuspendLayout();
            this.pnlAccident.SuspendLayout();
            this.pnlGY.SuspendLayout();
            this.pnlGX.SuspendLayout();
            this.pnlG.SuspendLayout();
            this.pnlSpeed.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLegend
            // 
            resources.ApplyResources(this.pnlLegend, "pnlLegend");
            this.pnlLegend.BackColor = System.Drawing.Color.Magenta;
            this.pnlLegend.Controls.Add(this.pnlAccident);
            this.pnlLegend.Controls.Add(this.pnlGY);
            this.pnlLegend.Controls.Add(this.pnlGX);
            this.pnlLegend.Controls.Add(this.pnlG);
            this.pnlLegend.Controls.Add(this.pnlSpeed);
            this.pnlLegend.Name = "pnlLegend";
            // 
            // pnlAccident
            // 
            resources.ApplyResources(this.pnlAccident, "pnlAccident");
            this.pnlAccident.Controls.Add(this.lblAccident);
            this.pnlAccident.Controls.Add(this.lblLineAccident);
            this.pnlAccident.Name = "pnlAccident";
            // 
            // lblAccident
            // 
            resources.ApplyResources(this.lblAccident, "lblAccident");
            this.lblAccident.Name = "lblAccident";
            // 
            // lblLineAccident
            // 
            resources.ApplyResources(this.lblLineAccident, "lblLineAccident");
            this.lblLineAccident.Name = "lblLineAccident";
            // 
            // pnlGY
            // 
            resources.ApplyResources(this.pnlGY, "pnlGY");
            this.pnlGY.Controls.Add(this.lblGY);
            this.pnlGY.Controls.Add(this.lblLineGY);
            this.pnlGY.Name = "pnlGY";
            // 
            // lblGY
            // 
            resources.ApplyResources(this.lblGY, "lblGY");
            this.lblGY.Name = "lblGY";
            // 
            // lblLineGY
            // 
            resources.ApplyResources(this.lblLineGY, "lblLineGY");
            this.lblLineGY.Name = "lblLineGY";
            // 
            // pnlGX
            // 
            resources.ApplyResources(this.pnlGX, "pnlGX");
            this.pnlGX.Controls.Add(this.lblGX);
            this.pnlGX.Controls.Add(this.lblLineGX);
            this.pnlGX.Name = "pnlGX";
            // 
            // lblGX
            // 
            resources.ApplyResources(this.lblGX, "lblGX");
            this.lblGX.Name = "lblGX";
            // 
            // lblLineGX
            // 
            resources.ApplyResources(this.lblLineGX, "lblLineGX");
            this.lblLineGX.Name = "lblLineGX";
            // 
            // pnlG
            // 
            resources.ApplyResources(this.pnlG, "pnlG");
            this.pnlG.Controls.Add(this.lblG);
            this.pnlG.Controls.Add(this.lblLineG);
            this.pnlG.Name = "pnlG";
            // 
            // lblG
            // 
            resources.ApplyResources(this.lblG, "lblG");
            this.lblG.Name = "lblG";
            // 
            // lblLineG
            // 
            resources.ApplyResources(this.lblLineG, "lblLineG");
            this.lblLineG.Name = "lblLineG";
            // 
            // pnlSpeed
            // 
            resources.ApplyResources(this.pnlSpeed, "pnlSpeed");
            this.pnlSpeed.Controls.Add(this.lblSpeed);
            this.pnlSpeed.Controls.Add(this.lblLineSpeed);
            this.pnlSpeed.Name = "pnlSpeed";
            // 
            // lblSpeed
            // 
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.Name = "lblSpeed";
            // 
            // lblLineSpeed
            // 
            resources.ApplyResources(this.lblLineSpeed, "lblLineSpeed");
            this.lblLineSpeed.Name = "lblLineSpeed";
            // 
            // LineChart
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLegend);
            this.Name = "LineChart";
            this.pnlLegend.ResumeLayout(false);
            this.pnlAccident.ResumeLayout(false);
            this.pnlAccident.PerformLayout();
            this.pnlGY.ResumeLayout(false);
            this.pnlGY.PerformLayout();
            this.pnlGX.ResumeLayout(false);
            this.pnlGX.PerformLayout();
            this.pnlG.ResumeLayout(false);
            this.pnlG.PerformLayout();
            this.pnlSpeed.ResumeLayout(false);
            this.pnlSpeed.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel pnlLegend;
        private System.Windows.Forms.Panel pnlAccident;
        private CustomLabel lblAccident;
        private CustomLabel lblLineAccident;
        private System.Windows.Forms.Panel pnlGY;
        private CustomLabel lblGY;
        private CustomLabel lblLineGY;
        private System.Windows.Forms.Panel pnlGX;
        private CustomLabel lblGX;
        private CustomLabel lblLineGX;
        private System.Windows.Forms.Panel pnlG;
        private CustomLabel lblG;
        private CustomLabel lblLineG;
        private System.Windows.Forms.Panel pnlSpeed;
        private CustomLabel lblSpeed;
        private CustomLabel lblLineSpeed;

    }
}
