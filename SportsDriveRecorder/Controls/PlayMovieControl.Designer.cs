namespace SportsDriveRecorder.Controls
{
    partial class PlayMovieControl
    {
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMovie = new System.Windows.Forms.Panel();
            this.pnlBlack = new System.Windows.Forms.Panel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerZoomArea = new System.Windows.Forms.Timer(this.components);
            this.pnlMovie.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMovie
            // 
            this.pnlMovie.Controls.Add(this.pnlBlack);
            this.pnlMovie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMovie.Location = new System.Drawing.Point(0, 0);
            this.pnlMovie.Name = "pnlMovie";
            this.pnlMovie.Size = new System.Drawing.Size(150, 150);
            this.pnlMovie.TabIndex = 0;
            this.pnlMovie.Click += new System.EventHandler(this.pnlMovie_Click);
            // 
            // pnlBlack
            // 
            this.pnlBlack.BackColor = System.Drawing.Color.Black;
            this.pnlBlack.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBlack.Location = new System.Drawing.Point(0, 120);
            this.pnlBlack.Name = "pnlBlack";
            this.pnlBlack.Size = new System.Drawing.Size(150, 30);
            this.pnlBlack.TabIndex = 0;
            this.pnlBlack.Click += new System.EventHandler(this.pnlMovie_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerZoomArea
            // 
            this.timerZoomArea.Tick += new System.EventHandler(this.timerZoomArea_Tick);
            // 
            // PlayMovieControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlMovie);
            this.Name = "PlayMovieControl";
            this.Load += new System.EventHandler(this.PlayMovieControl_Load);
            this.Click += new System.EventHandler(this.pnlMovie_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PlayMovieControl_Paint);
            this.Resize += new System.EventHandler(this.PlayMovieControl_Resize);
            this.pnlMovie.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMovie;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer timerZoomArea;
        private System.Windows.Forms.Panel pnlBlack;
    }
}
