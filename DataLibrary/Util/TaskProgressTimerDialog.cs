/*
 * Base modal dialog for timer-driven work. ShowDialog starts timer1, and a subclass overrides
 * timer1_Tick to do a slice of work and update CurrentValue and MaxValue. Closing the form stops
 * the timer, and a Cancel result, from the Cancel button or Escape, shows a cancellation message.
 * The progress label is rewritten whenever either value is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLibrary.Util
{
    public class TaskProgressTimerDialog : Form
    {
        public TaskProgressTimerDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The maximum is set first so the current value is not clamped to the default maximum of
        /// 100; for (150, 200), reversing the order would leave the value at 100.
        /// </summary>
        public TaskProgressTimerDialog(int currentValue, int maxValue)
        {
            InitializeComponent();
            MaxValue = maxValue;
            CurrentValue = currentValue;
        }
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
        public string Comment
        {
            get { return commentLabel.Text; }
            set { commentLabel.Text = value; }
        }

        public int MaxValue
        {
            get { return progressBar1.Maximum; }
            set
            {
                // The maximum never drops below the current value; with Value 50, setting 30
                // leaves Maximum at 50.
                progressBar1.Maximum = Math.Max(progressBar1.Value, value);
                SetProgressLabel();
            }
        }

        public int CurrentValue
        {
            get { return progressBar1.Value; }
            set
            {
                // Values above Maximum are clamped. Values below the bar's Minimum of 0 are not
                // clamped, and ProgressBar throws ArgumentOutOfRangeException for them.
                progressBar1.Value = Math.Min(progressBar1.Maximum, value);
                SetProgressLabel();
            }
        }
        /// <summary>
        /// The designer default is 1 ms, so timer1_Tick fires as often as the message loop allows
        /// unless this is set.
        /// </summary>
        public int Interval
        {
            set { timer1.Interval = value; }
        }
        protected void SetProgressLabel()
        {
            Decimal curVal = (Decimal)Math.Min(progressBar1.Value, progressBar1.Maximum);
            progressLabel.Text = String.Format("{0}/{1}", curVal, progressBar1.Maximum);
        }
        /// <summary>
        /// This hides rather than overrides Form.ShowDialog, so the timer starts only when the call
        /// goes through this type; calling through a Form reference shows the dialog with the timer
        /// stopped.
        /// </summary>
        public new virtual DialogResult ShowDialog(IWin32Window owner)
        {
            timer1.Enabled = true;
            return base.ShowDialog(owner);
        }

        protected virtual void timer1_Tick(object sender, EventArgs e)
        {
            // Progressをいじれ
        }

        /// <summary>
        /// The timer is disabled first so no further ticks run while the message box is open.
        /// </summary>
        protected virtual void TaskProgressTimerDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            if (this.DialogResult.Equals(DialogResult.Cancel))
            {
                MessageBox.Show("途中でキャンセルされました。", "キャンセル",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Lets a subclass pause ticks during a long step and resume them afterwards.
        /// </summary>
        protected void SetTimer(bool setValue)
        {
            timer1.Enabled = setValue;
        }

        /// <summary>
        /// Close on a modal dialog whose result is still None sets it to Cancel, so Escape also
        /// produces the cancellation message.
        /// </summary>
        private void TaskProgressTimerDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.commentLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // commentLabel
            // 
            this.commentLabel.Location = new System.Drawing.Point(20, 17);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Size = new System.Drawing.Size(354, 51);
            this.commentLabel.TabIndex = 0;
            this.commentLabel.Text = "ここにコメントが入ります。";
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(20, 68);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(47, 12);
            this.progressLabel.TabIndex = 1;
            this.progressLabel.Text = "000/999";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 89);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(354, 20);
            this.progressBar1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(142, 122);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(111, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // TaskProgressTimerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 160);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.commentLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskProgressTimerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ダイアログのタイトルです。";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskProgressTimerDialog_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TaskProgressTimerDialog_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;

        private Label commentLabel;
        private Label progressLabel;
        private ProgressBar progressBar1;
        private Timer timer1;
        private Button cancelButton;
    }
}
