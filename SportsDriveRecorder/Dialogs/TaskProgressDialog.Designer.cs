using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs {
    public class TaskProgressDialog : System.Windows.Forms.Form {
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components;
private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.Label progressLabel;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.Label elapsedTimeLabel;
        private System.Windows.Forms.Timer timElapsed;
        private System.Windows.Forms.Label elapsedTimeTitleLabel;
        private System.Windows.Forms.Timer timComment;

		#region BackgroundWorkerで使用するメンバ
		private object workerArgument;
		private object workerResult = null;
		private System.Exception workerError = null;

		/// <summary>
		/// 画面のタイトルを表示／取得します。
		/// </summary>
		public string Title {
			get { return this.Text; }
			set { this.Text = value; }
		}

		/// <summary>
		/// プログレス バーの情報を表示／取得します。
		/// </summary>
		public string Comment {
			get { return this.commentLabel.Text; }
			set { this.commentLabel.Text = value; }
		}

		/// <summary>
		/// バックグラウンド処理の結果を取得します。
		/// </summary>
		public object Result {
			get { return this.workerResult; }
		}

		/// <summary>
		/// 処理に失敗したときの例外情報を取得します。
		/// </summary>
		public System.Exception Error {
			get { return this.workerError; }
		}
		#endregion

        #region 派生分

        /// <summary>
        /// 操作が始まるときに別のスレッドでイベントハンドラを実行します。
        /// </summary>
        [Browsable(true), Category("QTENカスタム"), Description("操作が始まるときに別のスレッドでイベントハンドラを実行します。")]
        public event System.ComponentModel.DoWorkEventHandler DoWork;


        #endregion
        #region ストップウォッチタイマー
        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
        #endregion

        #region スタートアップ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TaskProgressDialog(string title, object argument) {
            //
            // Windows フォーム デザイナ サポートに必要です
            //
            InitializeComponent();

            // オブジェクトのロード
            this.Title = title;
            this.workerArgument = argument;

            // 進捗の初期化
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = true;
            this.Comment = string.Empty;

        }

        /// <summary>
        /// ダイアログ起動時に実行されます。
        /// </summary>
        private void TaskProgressDialog_Shown(object sender, EventArgs e) {
            sw.Start();
            timElapsed.Start();
            timComment.Start();
			this.bgWorker.RunWorkerAsync(this.workerArgument);
		}
        #endregion


        /// <summary>
        /// ダイアログがクローズされた時に発生します。
        /// </summary>
        protected virtual void TaskProgressTimerDialog_FormClosed(object sender, FormClosedEventArgs e) {
			if(this.DialogResult.Equals(DialogResult.None))
				this.btnCancel.PerformClick();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.btnCancel.Enabled = false;	// ボタンの多重クリック対策
			this.bgWorker.CancelAsync();
		}

		private void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
			// 外部からの挿入箇所
			if(this.DoWork != null) {
                this.DoWork(sender, e);
			}
		}

		private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
			this.SetProgressLabel(e.UserState);
            timComment.Start();
		}

		private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            timElapsed.Stop();
            timComment.Stop();
            sw.Reset();
			if(e.Error != null) {
				this.workerError = e.Error;
				this.DialogResult = DialogResult.Abort;
			}
			else if(e.Cancelled) {
				try {
					this.workerResult = e.Result;
				}
				catch {}
				this.DialogResult = DialogResult.Cancel;
			}
			else {
				this.workerResult = e.Result;
				this.DialogResult = DialogResult.OK;
			}
		}

        #region ストップウォッチタイマー
        private void timElapsed_Tick(object sender, EventArgs e) {
            this.elapsedTimeLabel.Text = new DateTime().Add(this.sw.Elapsed).ToString("HH:mm:ss");
            this.elapsedTimeLabel.Invalidate(); // 再描画
        }
        #endregion

        #region 点点
        private int dotCount = 1;
        private void timComment_Tick(object sender, EventArgs e) {
            this.Comment = this.Comment.TrimEnd('・') + new string('・', this.dotCount);
            this.dotCount = (++this.dotCount % 11);
        }
        #endregion

        #region パーセント文字
        /// <summary>
		/// プログレスラベルの値を表示／変更を反映します。
		/// </summary>
		/// <param name="userState">BackgroundWorker.UserStateに設定された値</param>
        protected void SetProgressLabel(object userState) {
			this.progressLabel.Text = string.Format("{0}％", this.progressBar.Value);
			if(userState != null && userState is System.String)
                this.Comment = (string)userState + new string('・', this.dotCount);
			this.Refresh();
		}
        #endregion

        /// <summary>
        /// 使用されているリソースにクリーンアップを実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskProgressDialog));
            this.commentLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.timElapsed = new System.Windows.Forms.Timer(this.components);
            this.elapsedTimeTitleLabel = new System.Windows.Forms.Label();
            this.timComment = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // commentLabel
            // 
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.Name = "commentLabel";
            // 
            // progressLabel
            // 
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // elapsedTimeLabel
            // 
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // timElapsed
            // 
            this.timElapsed.Enabled = true;
            this.timElapsed.Interval = 200;
            this.timElapsed.Tick += new System.EventHandler(this.timElapsed_Tick);
            // 
            // elapsedTimeTitleLabel
            // 
            resources.ApplyResources(this.elapsedTimeTitleLabel, "elapsedTimeTitleLabel");
            this.elapsedTimeTitleLabel.Name = "elapsedTimeTitleLabel";
            // 
            // timComment
            // 
            this.timComment.Enabled = true;
            this.timComment.Interval = 300;
            this.timComment.Tick += new System.EventHandler(this.timComment_Tick);
            // 
            // TaskProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.elapsedTimeTitleLabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.elapsedTimeLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.commentLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskProgressTimerDialog_FormClosed);
            this.Shown += new System.EventHandler(this.TaskProgressDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
