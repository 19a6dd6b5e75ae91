/*
 * Draws a toggle button from bitmaps. Each paint picks one image by the Enabled and Checked state,
 * falls back to a shared default resource image, copies it through an offscreen bitmap, then draws
 * the centered Text and a focus rectangle over it. Mouse clicks, PerformClick and Return, newline
 * or space key presses all go through OnClick, which flips Checked. The Checked setter repaints
 * and raises CheckedChanged only on a real change. The mouseButton and mouseCapture fields record
 * the last press and release, so clicks can ignore non-left buttons and paints can emit a missed
 * left-button release.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// ビットマップ画像トグルボタンを表すクラスです。
    /// </summary>
    public class PictureToggleButton : Control, IButtonControl {
        /// <summary>
        /// Nothing here assigns this container, so Dispose only disposes it when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Drawn when enabled and unchecked; when null, DrawButtonImage falls back to DefaultImage.
        /// </summary>
        private Image imageOff = null;
        private Image imageOn = null;
        /// <summary>
        /// Drawn when disabled; when null, the disabled state draws a grayed DefaultImage instead.
        /// </summary>
        private Image imageInactive = null;
        /// <summary>
        /// Backing field for Checked; it also drives the one-pixel offset of the image and the
        /// text.
        /// </summary>
        private bool check = false;
        /// <summary>
        /// Set by OnMouseDown and cleared by OnMouseUp; OnPaint and OnMouseEnter use it to notice a
        /// left-button release the control never received.
        /// </summary>
        private bool mouseCapture = false;
        /// <summary>
        /// Snapshot of the static MouseButtons state, taken at the last press or release. OnClick
        /// and OnDoubleClick return early when it holds anything but None or Left, such as Right.
        /// </summary>
        private MouseButtons mouseButton = MouseButtons.None;

        private static Image DefaultImage = null;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        static PictureToggleButton() {
            // Runs once before the first instance is created, so all buttons share one default
            // image.
            DefaultImage = SportsDriveRecorder.Properties.Resources.button_default;
        }

        /// <summary>
        /// コンストラクターです。
        /// </summary>
        public PictureToggleButton() {
            // InitializeComponent only suspends and resumes layout.
            InitializeComponent();

            // 描画の設定
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint with AllPaintingInWmPaint routes all painting through OnPaint, where
            // DrawButtonImage fills the background itself; DoubleBuffer keeps the repaint from
            // flickering.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Allows BackColor to be Transparent; DrawButtonImage then skips its background fill.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region プロパティ
        /// <summary>
        /// コンポーネントがチェックされた状態かどうかを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("コンポーネントがチェックされた状態かどうかを示します。")]
        [DefaultValue(null)]
        public bool Checked {
            get { return check; }
            set {
                // Assigning the current value does nothing, with no repaint and no event. The
                // field is updated before the event, so handlers reading Checked see the new
                // value.
                if (check != value) {
                    check = value;
                    this.Invalidate();
                    OnCheckedChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 非選択状態でコントロールに表示されるイメージを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("非選択状態でコントロールに表示されるイメージです。")]
        [DefaultValue(null)]
        public System.Drawing.Image ImageOff {
            get { return imageOff; }
            set {
                if (!Object.ReferenceEquals(imageOff, value)) {
                    imageOff = value;
                    if (imageOff != null) {
                        // A 64x32 image makes the control 64x32. A later manual resize stretches
                        // the image, because DrawButtonImage scales it to Width x Height.
                        this.Size = imageOff.Size;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 選択状態でコントロールに表示されるイメージを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("選択状態でコントロールに表示されるイメージです。")]
        [DefaultValue(null)]
        public System.Drawing.Image ImageOn {
            get { return imageOn; }
            set {
                if (!Object.ReferenceEquals(imageOn, value)) {
                    imageOn = value;
                    // Sizes the control only while ImageOff is null, so ImageOff decides the size
                    // whatever the assignment order.
                    if (imageOff == null && imageOn != null) {
                        Size = imageOn.Size;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 非アクティブの状態でコントロールに表示されるイメージを取得または設定します。
        /// 未設定の場合は Image のイメージを表示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("非アクティブの状態でコントロールに表示されるイメージです。\n" +
                     "未設定の場合は Image のイメージを表示します。")]
        [DefaultValue(null)]
        public System.Drawing.Image ImageInactive {
            get { return imageInactive; }
            set {
                if (!Object.ReferenceEquals(imageInactive, value)) {
                    imageInactive = value;
                    // Sizes the control only when neither the on nor the off image is set.
                    if (imageOn == null && imageOff == null && imageInactive != null) {
                        this.Size = imageInactive.Size;
                    }
                    // Refresh repaints at once, whereas the other image setters only invalidate.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ダイアログを開いたときに返される値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(DialogResult), "None")]
        public DialogResult DialogResult { get; set; }
        #endregion

        #region イベント
        /// <summary>
        /// Checkpropertyの値を変更したときのイベントです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("Checkプロパティが変更されるときに発生します。")]
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Checkpropertyの値を変更したときのイベントです。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">Eventデータ</param>
        protected virtual void OnCheckedChanged(object sender, EventArgs e) {
            if (CheckedChanged != null) {
                CheckedChanged(sender, e);
            }
        }
        #endregion

        #region イベントハンドラ(オーバーライド)
        /// <summary>
        /// 描画時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnPaint(PaintEventArgs e) {
            // ボタン面を描画
            DrawButtonImage(e.Graphics);

            // マウスボタンアップ
            if (mouseCapture) {
                // The control still believes the left button is held, but it is physically up. A
                // synthetic release at (0,0) clears mouseCapture and also raises MouseUp.
                if ((MouseButtons & MouseButtons.Left) != MouseButtons.Left) {
                    OnMouseUp((new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                }
            } else if (!mouseCapture && mouseButton != MouseButtons.None) {
                // mouseButton still holds a button that was down at the last release. Calling
                // OnMouseUp again re-samples MouseButtons, and raises another MouseUp on each such
                // paint.
                OnMouseUp((new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// レイアウト時のイベントハンドラです。
        /// </summary>
        /// <param name="levent">Eventデータ</param>
        protected override void OnLayout(LayoutEventArgs levent) {
            // Layout, focus, size and enabled changes all alter the drawn image, stretch or focus
            // rectangle, so each one invalidates.
            Invalidate();
            base.OnLayout(levent);
        }

        /// <summary>
        /// フォーカス取得時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnGotFocus(EventArgs e) {
            Invalidate();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// フォーカス喪失時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnLostFocus(EventArgs e) {
            Invalidate();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// サイズ変更時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnSizeChanged(EventArgs e) {
            Invalidate();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 有効/無効変更時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnEnabledChanged(EventArgs e) {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// クリック時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnClick(EventArgs e) {
            // mouseButton holds whatever OnMouseDown or OnMouseUp last sampled. A value such as
            // Right or Left|Right makes the click return without toggling.
            if (!Enabled || (mouseButton != MouseButtons.None && mouseButton != MouseButtons.Left)) {
                return;
            }
            if (Enabled) {
                // Toggling goes through the Checked setter, so the repaint and CheckedChanged
                // happen before base.OnClick raises Click. Focus makes the focus rectangle appear.
                Checked = !Checked;
                Focus();
            }
            base.OnClick(e);
        }

        /// <summary>
        /// ダブルクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnDoubleClick(EventArgs e) {
            // Same filter as OnClick, but a double click never toggles Checked.
            if (!Enabled || (mouseButton != MouseButtons.None && mouseButton != MouseButtons.Left)) {
                return;
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// キーボード押下時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnKeyDown(KeyEventArgs e) {
            if (Enabled && Focused) {    // 処理しているコントロールが有効かつ、フォーカスを持つ時

                // Return or Space without modifiers is only marked handled here; the toggle itself
                // comes from OnKeyPress. Ctrl+Space and similar fall through unhandled.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
                    if (e.Modifiers == Keys.None) {
                        e.Handled = true;
                        base.OnKeyDown(e);	// on the Return, Enter down key
                        return;
                    }
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// キーボードキー入力時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // Enter gives '\r' and Ctrl+Enter gives '\n'. Each toggles through OnClick, which
            // still applies its Enabled and mouseButton filter; no modifier check is made here.
            if (e.KeyChar == '\r' || e.KeyChar == '\n' || e.KeyChar == ' ') {
                e.Handled = true;
                OnClick(EventArgs.Empty);
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// マウスボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseDown(MouseEventArgs e) {
            // Reads Control.MouseButtons, every button held right now, rather than e.Button.
            mouseButton = MouseButtons;
            mouseCapture = true;

            base.OnMouseDown(e);
        }

        /// <summary>
        /// マウスボタン開放時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseUp(MouseEventArgs e) {
            // The sample at release usually no longer includes the released button. Releasing left
            // while right stays held records Right.
            mouseButton = MouseButtons;
            mouseCapture = false;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// カーソルが入る時発生するイベントです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseEnter(System.EventArgs e) {
            // マウスのキャプチャ+左ボタンが離れている+マウスの左キーが押されていないイベントが発生した場合
            if (mouseCapture && ((MouseButtons & MouseButtons.Left) != MouseButtons.Left)) {
                // Covers a drag out of the control with the release outside: on re-entry the
                // missed release is synthesized.
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            base.OnMouseEnter(e);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// OnClick メソッドを内部的に呼び出して、ボタンがクリックされるように生成します。
        /// </summary>
        public void PerformClick() {
            // CanSelect is false for a hidden or disabled control, so nothing happens then.
            // Otherwise this follows the same path as a click, including the mouseButton filter.
            if (CanSelect) {
                OnClick(new EventArgs());
            }
        }

        /// <summary>
        /// IButtonControl インターフェイスをサポートしていません。
        /// </summary>
        /// <param name="value">なし</param>
        public void NotifyDefault(bool value) {
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// ボタン画像を描画します。
        /// </summary>
        /// <param name="g">描画ターゲット</param>
        protected void DrawButtonImage(Graphics g) {
            // 背景をクリア
            try {
                // A Transparent BackColor skips the fill so the parent shows through. The empty
                // catch makes any exception from the fill leave the background as it is.
                if (BackColor != System.Drawing.Color.Transparent) {
                    // Clear は Mono のダブルバッファで以降の描画を消すため塗りつぶす
                    using (Brush back = new SolidBrush(BackColor)) {
                        g.FillRectangle(back, ClientRectangle);
                    }
                }
            } catch {
            }

            // 描画する画像
            Image img = DefaultImage;
            // Disabled uses imageInactive, enabled and checked uses imageOn, enabled and unchecked
            // uses imageOff; each missing image falls back to DefaultImage.
            if (!Enabled) {
                if (imageInactive != null) {
                    img = imageInactive;
                }
            } else {
                if (Checked) {
                    if (imageOn != null) {
                        img = imageOn;
                    }
                } else {
                    if (imageOff != null) {
                        img = imageOff;
                    }
                }
            }

            // 描画
            using (Bitmap bmp = new Bitmap(img.Width, img.Height)) {
                // The offscreen bitmap has the image's own size and is cleared to BackColor before
                // the image is drawn into it.
                using (Graphics g2 = Graphics.FromImage(bmp)) {
                    // 背景クリア
                    g2.Clear(BackColor);

                    int x = 0;
                    int y = 0;
                    if (Checked) {
                        // This gives a pressed look: the checked image shifts one pixel right and
                        // down, so its last row and column fall outside the bitmap.
                        x += 1;
                        y += 1;
                    }
                    // 画像描画
                    if (Enabled || imageInactive != null) {
                        // Draws the image unchanged when enabled or when a dedicated inactive
                        // image exists. A disabled button without one gets a grayed DefaultImage.
                        g2.DrawImage(img, x, y, img.Width, img.Height);
                    } else {
                        ControlPaint.DrawImageDisabled(g2, img, x, y, BackColor);
                    }
                    // Stretches the bitmap to the control, so a 64x32 image in a 128x64 control
                    // doubles in both directions.
                    g.DrawImage(bmp, 0, 0, Width, Height);
                }
            }

            // 文字位置
            SizeF sizeText = g.MeasureString(Text, Font);
            // Centers the text: for Width 100 and text width 40, x is 30, or 31 when checked.
            float txPos = (Width - sizeText.Width) / 2;
            float tyPos = (Height - sizeText.Height) / 2;
            if (Checked) {
                txPos += 1f;
                tyPos += 1f;
            }
            // 文字描画
            if (Enabled) {
                using (Brush brush = new SolidBrush(ForeColor)) {
                    g.DrawString(Text, Font, brush, txPos, tyPos);
                }
            } else {
                // Disabled text is always gray, whatever ForeColor is.
                g.DrawString(Text, Font, Brushes.Gray, txPos, tyPos);
            }

            // フォーカス表示
            if (Focused) {
                // The focus rectangle sits one pixel inside DisplayRectangle, drawn in ForeColor
                // over BackColor.
                Rectangle rect = DisplayRectangle;
                rect.Inflate(-1, -1);
                ControlPaint.DrawFocusRectangle(g, rect, ForeColor, BackColor);
            }
        }
        #endregion

        #region Region " コンポーネントデザイナで生成されたコード "
        /// <summary>
        /// リソース:に使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposing is true only for an explicit Dispose call, not for finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();

            this.ResumeLayout(false);

        }
        #endregion
    }
}
