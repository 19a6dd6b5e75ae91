using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using SportsDriveRecorder.Util;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder.Dialogs {
	public class FullscreenDialog : Form {
		#region 派生分

		#region メンバー
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Timer timer;
		#endregion


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FullscreenDialog() {
			//
			// Windows フォーム デザイナ サポートに必要です
			//
			InitializeComponent();
		}
		#endregion

		#region イベント

		/// <summary>
		/// フォームのロード時に発生
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			this.WindowState = FormWindowState.Maximized;
		}



		private void FullscreenDialog_KeyPress(object sender, KeyPressEventArgs e) {
			this.Close();
		}

		private void FullscreenDialog_Resize(object sender, EventArgs e) {
			this.WindowState = FormWindowState.Maximized;
		}

		private void FullscreenDialog_Activated(object sender, EventArgs e) {
			this.WindowState = FormWindowState.Maximized;
			this.timer.Stop();
		}
		private void FullscreenDialog_Deactivate(object sender, EventArgs e) {
			if(!CheckActiveForm()) {
				this.Close();
				return;
			}
			this.timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e) {
			if(!CheckActiveForm()) {
				this.Close();
			}
		}
		#endregion

		/// <summary>
		/// アクティブフォームが該当のフォームと同一かどうか
		/// 同一でない場合には、アクティブなプロセス名と thts 内に定義されているプロセス名 と比較。
		/// プロセス名が存在した場合には、フォームの状態を保つ。
		/// プロセス名が存在しない場合には、フォームは閉じる。
		/// </summary>
		/// <returns>フォームの状態を保つ場合は true、閉じる場合は false</returns>
		private bool CheckActiveForm() {
			bool returnValue = true;
			if(FullscreenDialog.ActiveForm != this) {
				List<string> thts = new List<string>();			//モニタリングフォーム対象プロセス
				thts.Add("Idle");

				Process prc = AppUtil.GetActiveProcess();
				if(!thts.Contains(prc.ProcessName)) {
					returnValue = false;
				}
			}
			return returnValue;
		}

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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// FullscreenDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FullscreenDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.FullscreenDialog_Activated);
			this.Deactivate += new System.EventHandler(this.FullscreenDialog_Deactivate);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FullscreenDialog_KeyPress);
			this.Resize += new System.EventHandler(this.FullscreenDialog_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
