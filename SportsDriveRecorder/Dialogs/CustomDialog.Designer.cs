using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
namespace SportsDriveRecorder.Dialogs {
	public class CustomDialog : System.Windows.Forms.Form {
		private System.Drawing.Image titleImage = null;
		private System.Drawing.Image titleBackgroundImage = null;
		private bool canMaximize;
/// <summary>
/// 必要なデザイナ変数です。
/// </summary>
private System.ComponentModel.IContainer components;

        private PictureButton btnPopup;
        private PictureButton btnClose;
        private CustomLabel lblTitle;
        private CustomPanel pnlTitle;
        protected CustomPanel pnlMain;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomDialog() {
			InitializeComponent();
		}

		/// <summary>
		/// クローズボタンが表示されているかどうかを示す
		/// </summary>
		/// <remarks>表示されているかどうかを示す。ウィンドウの操作上重要なのでfalseの場合には利用者による閉じるの操作を規制する。</remarks>
		[Browsable(true), Category("QTENカスタム"), Description("クローズボタンが表示されているかどうかを示す。"), DefaultValue(true)]
		public bool BtnCloseVisible {
			get { return this.isBtnCloseVisible; }
			set {
				this.isBtnCloseVisible = value;
				this.btnClose.Visible = value;
			}
		}
		private bool isBtnCloseVisible = true;
		/// <summary>
		/// ポップアップボタンが表示されているかどうかを示す
		/// </summary>
		[Browsable(true), Category("QTENカスタム"), Description("ポップアップボタンが表示されているかどうかを示す。"), DefaultValue(true)]
		public bool BtnPopupVisible {
			get { return this.isBtnPopupVisible; }
			set {
				this.isBtnPopupVisible = value;
				this.btnPopup.Visible = value;
			}
		}
		private bool isBtnPopupVisible = true;

		/// <summary>
		/// ポップアップボタンがクリックされた時に発生します。
		/// </summary>
		[Browsable(true), Category("QTENカスタム"), Description("ポップアップボタンがクリックされた時に発生します。")]
		public event EventHandler BtnPopupClick;

		/// <summary>
		/// ポップアップボタンがクリックされた時に発生します。
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBtnPopupClick(EventArgs e) {
			if(this.BtnPopupClick != null) {
				this.BtnPopupClick(this, e);
			}
		}
		/// <summary>
		/// ウィンドウタイトルを示す。
		/// </summary>
		/// <remarks>タイトルバーに表示される文字列を取得または設定します。</remarks>
		[Browsable(true), Category("QTENカスタム"), Description("タイトルを示す。"), Localizable(true)]
		public string Title {
			get { return this.title; }
			set {
				this.title = value;
				this.lblTitle.Text = this.title;
			}
		}
		private string title = string.Empty;
		/// <summary>
		/// 描画するタイトルのイメージを示す。
		/// </summary>
		[Browsable(true), Category("QTENカスタム"), Description("タイトルのイメージを示す。")]
		public System.Drawing.Image TitleImage {
			get { return this.titleImage; }
			set {
				this.titleImage = value;
				this.lblTitle.Image = this.titleImage;
			}
		}
		/// <summary>
		/// 描画するタイトルの背景イメージを示す。
		/// </summary>
		[Browsable(true), Category("QTENカスタム"), Description("タイトルの背景イメージを示す。")]
		public System.Drawing.Image TitleBackgroundImage{
			get { return this.titleBackgroundImage; }
			set
			{
				this.titleBackgroundImage = value;
				this.pnlTitle.BackgroundImage = this.titleBackgroundImage;
			}
		}
		/// <summary>
		/// 最大化を可能とするかどうかを示す。
		/// </summary>
		[Browsable(true), Category("QTENカスタム"), Description("最大化を可能とするかどうかを示す。"), DefaultValue(true)]
		public bool CanMaximize {
			get { return this.canMaximize; }
			set {
				this.canMaximize = value;
				this.MaximizeBox = value;
			}
		}
		/// <summary>
		/// Gets the current text of this Form.
		/// </summary>
		[ReadOnly(true)]
		public new string Text { get { return base.Text; } }
		/// <summary>
		/// Clean up any resources being used.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (CustomDialog));
			this.pnlTitle = new SportsDriveRecorder.Controls.CustomPanel();
			this.btnClose = new SportsDriveRecorder.Controls.PictureButton();
			this.btnPopup = new SportsDriveRecorder.Controls.PictureButton();
			this.lblTitle = new SportsDriveRecorder.Controls.CustomLabel();
			this.pnlMain = new SportsDriveRecorder.Controls.CustomPanel();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTitle
			// 
			resources.ApplyResources(this.pnlTitle, "pnlTitle");
			this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(47, 47, 47);
			this.pnlTitle.BackgroundImage = Resources.parts_map_obi_kahen;
			this.pnlTitle.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pnlTitle.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
			this.pnlTitle.Controls.Add(this.btnClose);
			this.pnlTitle.Controls.Add(this.btnPopup);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Name = "pnlTitle";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Image = global::SportsDriveRecorder.Properties.Resources.button_map_hide;
			this.btnClose.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_map_hide_click;
			this.btnClose.Name = "btnClose";
			this.btnClose.TabStop = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPopup
			// 
			resources.ApplyResources(this.btnPopup, "btnPopup");
			this.btnPopup.Image = global::SportsDriveRecorder.Properties.Resources.button_map_popup;
			this.btnPopup.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_map_popup_click;
			this.btnPopup.Name = "btnPopup";
			this.btnPopup.TabStop = false;
			this.btnPopup.Click += new System.EventHandler(this.btnPopup_Click);
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.DoubleClick += new System.EventHandler(this.lblTitle_DoubleClick);
			this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
			this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseMove);
			this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseUp);
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.BorderColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Name = "pnlMain";
			// 
			// CustomDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

			 this.ControlBox = false;
			 this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomDialog";
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// ダイアログがロードされた時に発生します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// フォント指定
			this.lblTitle.Font = SportsDriveRecorder.Util.FontUtil.GetFontEurostileBold(15F);
		}

		/// <summary>
		/// キーが押されたときに発生します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e) {
			if(e.KeyChar == 0x1b) {
				if(base.CancelButton == null) {
					this.btnClose.PerformClick();
					e.Handled = true;
				}
			}

			base.OnKeyPress(e);
		}

		#region マウス操作でのウィンドウ移動対応
		/// <summary>
		/// マウスが押下された位置を示す
		/// </summary>
		Point mousePoint = Point.Empty;

		private void lblTitle_MouseDown(object sender, MouseEventArgs e) {

			if(e.Button == MouseButtons.Left) {//左クリックで移動開始
				this.mousePoint = new Point(e.X,e.Y);
			}

			if((e.Button == MouseButtons.Right) && this.Capture){//右クリックで移動キャンセル
				this.mousePoint = Point.Empty ;
			}

			if(this.WindowState == FormWindowState.Maximized) {//最大化状態では、移動しない。
				this.mousePoint = Point.Empty;
			}

		}

		private void lblTitle_MouseMove(object sender, MouseEventArgs e) {
			//起動位置が示されている場合のみ
			if(!mousePoint.Equals(Point.Empty)) {
				this.Left += e.X - mousePoint.X;//移動量
				this.Top += e.Y - mousePoint.Y;//移動量
			}
		}

		private void lblTitle_MouseUp(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {//左クリックで移動終了
				this.mousePoint = Point.Empty;
			}
		}
		#endregion

		private void btnClose_Click(object sender, EventArgs e) {
			//FormClosingイベントの発生
			FormClosingEventArgs 閉じますか = new FormClosingEventArgs(CloseReason.UserClosing, false);
			this.OnFormClosing(閉じますか);
			switch(閉じますか.Cancel) {
				case false://許可された場合には、閉じるよ
					this.Close();
					break;
				case true://ヤメルって云うときには何もしないよ
					break;
			}
		}

		private void btnPopup_Click(object sender, EventArgs e) {
			this.OnBtnPopupClick(e);
		}

		private void lblTitle_DoubleClick(object sender, EventArgs e) {
			if(this.canMaximize) {
				switch(this.WindowState) {
					case FormWindowState.Maximized:
						this.WindowState = FormWindowState.Normal;
						break;
					default:
						this.WindowState = FormWindowState.Maximized;
						break;
				}
			}
		}	

    }
}
