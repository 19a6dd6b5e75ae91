namespace SportsDriveRecorder.Controls
{
    partial class SMeterMPHAnalog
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
            if (disposing)
            {
                if (imgHand != null)
                {
                    imgHand.Dispose();
                }
                if (imgHandGpsOff != null)
                {
                    imgHandGpsOff.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(timer_Tick);
            this.Size = new System.Drawing.Size(170, 120);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Timer timer;
    }
}
