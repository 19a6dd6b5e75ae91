/*
 * Draws a clickable button from bitmaps and centres the control's text on top. It chooses between
 * a normal, a pushed and an inactive image, and falls back to a built-in default picture. Mouse,
 * keyboard, focus and enable changes all go through SetButtonState, which stores the state and
 * invalidates so that OnPaint redraws via DrawButtonFace. A left-button press or an unmodified
 * Return or Space key-down pushes the button; releases, leaving focus and deactivation of the
 * owning form return it to normal. The click itself comes from OnClick or, for keys, from
 * OnKeyPress. OnPaint also repairs a missed mouse release and subscribes once to the owning form's
 * Deactivate event, which Dispose removes again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// ビットマップ画像押しボタンを表すクラスです。
    /// </summary>
    public class PictureButton : Control, IButtonControl {
        /// <summary>
        /// InitializeComponent as shown never assigns this container, so the null check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Current visual state, written only through SetButtonState. Pushed selects the pushed
        /// face and the 1-pixel offset; Inactive is set while the control is disabled.
        /// </summary>
        private ButtonState buttonState = ButtonState.Normal;
        private Image image = null;
        private Image imagePushed = null;
        private Image imageInactive = null;
        /// <summary>
        /// Owning form, found on the first non-design-time paint and kept so Dispose can
        /// unsubscribe from its Deactivate event.
        /// </summary>
        private Form form = null;
        /// <summary>
        /// True between a mouse-down and the next mouse-up, including the synthetic mouse-ups
        /// raised from OnPaint and OnMouseEnter. It is set even while the control is disabled.
        /// </summary>
        private bool mouseCapture = false;
        /// <summary>
        /// Snapshot of Control.MouseButtons taken at the last mouse-down or mouse-up. OnClick and
        /// OnDoubleClick use it to drop clicks made with other buttons.
        /// </summary>
        private MouseButtons mouseButton = MouseButtons.None;
        /// <summary>
        /// Return or Space key that pushed the button, or None. It lets OnKeyDown notice a second,
        /// different activation key while the button is already pushed.
        /// </summary>
        private Keys pushedKey = Keys.None;

        /// <summary>
        /// Shared fallback face used whenever Image is null; the static constructor loads it once
        /// for all instances.
        /// </summary>
        private static Image DefaultImage = null;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        static PictureButton() {
            DefaultImage = SportsDriveRecorder.Properties.Resources.button_default;
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PictureButton() {
            InitializeComponent();

            // 描画の指定
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // All painting happens in OnPaint on a double buffer, because DrawButtonFace repaints
            // the whole face every time.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Allows BackColor to be Color.Transparent, which DrawButtonFace checks before filling
            // the background.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region プロパティ
        /// <summary>
        /// コントロールに表示されるイメージを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("コントロールに表示されるイメージです。")]
        [DefaultValue(null)]
        public System.Drawing.Image Image {
            get { return image; }
            set {
                // The reference comparison skips work when the same instance is assigned again. A
                // non-null image resizes the control to the image's size, while null keeps the
                // current size.
                if (!Object.ReferenceEquals(image, value)) {
                    image = value;
                    if (image != null) {
                        this.Size = image.Size;
                    }
                    // Refresh repaints at once rather than waiting for the next paint message.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 押された状態でコントロールに表示されるイメージを取得または設定します。
        /// 未設定の場合は Image のイメージを表示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("押された状態でコントロールに表示されるイメージです。\n" +
                     "未設定の場合は Image のイメージを表示します。")]
        [DefaultValue(null)]
        public System.Drawing.Image ImagePushed {
            get { return imagePushed; }
            set {
                if (!Object.ReferenceEquals(imagePushed, value)) {
                    imagePushed = value;
                    // The pushed image sizes the control only when it is the only image set. Once
                    // Image or ImageInactive exists, that image decides the size.
                    if (image == null && imagePushed != null && imageInactive == null) {
                        this.Size = imagePushed.Size;
                    }
                    Refresh();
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
                    // Same sizing rule as ImagePushed, applied to the inactive image.
                    if (image == null && imagePushed == null && imageInactive != null) {
                        this.Size = imageInactive.Size;
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ボタンを押したときにクローズダイアログに返されるダイアログボックスの値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(DialogResult), "None")]
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// 表示テキストを変更した場合に再描画します。
        /// </summary>
        public override string Text {
            get { return base.Text; }
            set {
                base.Text = value;
                // Queues a repaint so the text is measured and centred again.
                this.Invalidate();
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
            DrawButtonFace(e.Graphics, (buttonState == ButtonState.Pushed));

            // マウスボタンアップ
            if (mouseCapture) {
                // Capture is recorded but the left button is no longer down, so the release was
                // missed. A synthetic left mouse-up puts the face back to normal.
                if ((MouseButtons & MouseButtons.Left) != MouseButtons.Left) {
                    OnMouseUp((new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                }
            } else if (!mouseCapture && mouseButton != MouseButtons.None) {
                // No capture, but a button snapshot is left over from the last event. The
                // synthetic mouse-up retakes mouseButton from the live Control.MouseButtons.
                OnMouseUp((new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            }

            base.OnPaint(e);

            // フォームの取得
            if (!this.DesignMode && form == null) {
                // The form is looked up lazily because the control may have no parent when it is
                // constructed. The null check makes the subscription happen once, and design mode
                // is excluded.
                form = this.FindForm();
                if (form != null) {
                    form.Deactivate += new EventHandler(form_Deactivate);
                }
            }
        }

        /// <summary>
        /// When the owning form loses activation, the pushed look is dropped. The synthetic Return
        /// key-up clears pushedKey if the button is still enabled and focused.
        /// </summary>
        void form_Deactivate(object sender, EventArgs e) {
            // フォームが非アクティブ状態になったら
            SetButtonState(ButtonState.Normal);
            OnKeyUp(new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// フォーカス取得時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnGotFocus(EventArgs e) {
            // Repaints so DrawButtonFace adds or removes the focus rectangle.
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
            // The face bitmap is stretched to Width by Height and the text is recentred, so any
            // size change needs a full redraw.
            Invalidate();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// クリック時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnClick(EventArgs e) {
            // Clicks are dropped while disabled, or when the last snapshot holds anything other
            // than the left button alone; for example, Left plus Right recorded together is
            // neither None nor Left. Keyboard clicks pass when the snapshot is None.
            if (!Enabled || (mouseButton != MouseButtons.None && mouseButton != MouseButtons.Left)) {
                return;
            }
            // A non-None DialogResult is copied to the owning form before Click is raised; on a
            // modal form, setting it closes the form.
            if (DialogResult != DialogResult.None) {
                Form parentForm = this.FindForm();
                if (parentForm != null) {
                    parentForm.DialogResult = DialogResult;
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// ダブルクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnDoubleClick(EventArgs e) {
            // Same filter as OnClick; a double-click applies no DialogResult.
            if (!Enabled || (mouseButton != MouseButtons.None && mouseButton != MouseButtons.Left)) {
                return;
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// マウスボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseDown(MouseEventArgs e) {
            // The snapshot and the capture flag are recorded before the Enabled check, so they are
            // tracked while disabled too.
            mouseButton = MouseButtons;
            mouseCapture = true;

            if (Enabled) {
                if (e.Button == MouseButtons.Left) {
                    // Capturing the mouse keeps the mouse-up coming to this control even if the
                    // pointer leaves it. Focus makes the focus rectangle appear.
                    Capture = true;
                    Focus();
                    SetButtonState(ButtonState.Pushed);
                }
                // A right-button press during a captured left press cancels the push by releasing
                // capture and restoring the normal face.
                if (e.Button == MouseButtons.Right && Capture) {
                    Capture = false;
                    SetButtonState(ButtonState.Normal);
                }

                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// マウスボタン開放時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseUp(MouseEventArgs e) {
            // The snapshot is retaken from the live button state, so it becomes None once every
            // button is up.
            mouseButton = MouseButtons;
            mouseCapture = false;

            if (Enabled) {
                if (e.Button == MouseButtons.Left) {
                    Capture = false;
                    SetButtonState(ButtonState.Normal);
                }
                base.OnMouseUp(e);
            } else {
                // While disabled, only the visual state is reset; the MouseUp event is not raised.
                if (e.Button == MouseButtons.Left) {
                    SetButtonState(ButtonState.Normal);
                }
            }
        }

        /// <summary>
        /// カーソルが入る時発生するイベントです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnMouseEnter(System.EventArgs e) {
            // マウスのキャプチャ+左ボタンが離れている+マウスの左キーが押されていないイベントが発生した場合
            if (mouseCapture && ((MouseButtons & MouseButtons.Left) != MouseButtons.Left)) {
                // The control is re-entered with capture still recorded but the left button up, so
                // the release happened elsewhere. A synthetic left mouse-up resets the state.
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// キーが押し下げられる時発生するイベントです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e) {
            // Return is sent straight to OnKeyDown so that it pushes the button. The
            // PreviewKeyDown event is not raised for Return.
            if (e.KeyCode == Keys.Return) {
                OnKeyDown(new KeyEventArgs(e.KeyData));
            } else {
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// キーボード押下時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnKeyDown(KeyEventArgs e) {
            // Only an enabled, focused button reacts to keys; in every other case only KeyDown is
            // raised.
            if (Enabled && Focused) {
                // 押下イベント中に別の押下イベント発生時
                if (buttonState == ButtonState.Pushed && pushedKey != e.KeyCode) {
                    // One activation key pushed the button and the other is now pressed, for
                    // example Space held and then Return. The push is cancelled with a synthetic
                    // key-up, and the code below pushes again with the new key.
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
                        SetButtonState(ButtonState.Normal);
                        OnKeyUp(new KeyEventArgs(Keys.Return));
                        e.Handled = true;
                    }
                }
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
                    // Modified presses such as Shift+Space do not push the button.
                    if (e.Modifiers == Keys.None) {	// on the Return, Enter down key
                        pushedKey = e.KeyCode;
                        SetButtonState(ButtonState.Pushed);
                        e.Handled = true;
                        // Raises KeyDown once and returns, so the later base call is not reached.
                        base.OnKeyDown(e);
                        return;
                    }
                }
                // While the button is pushed, other keys are marked handled.
                if (buttonState == ButtonState.Pushed) {
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// キーボード開放時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnKeyUp(KeyEventArgs e) {
            // KeyUp is raised only while enabled. The release clears pushedKey and the pushed look
            // only when the control is focused.
            if (Enabled) {
                if (Focused) {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
                        pushedKey = Keys.None;
                        SetButtonState(ButtonState.Normal);
                        e.Handled = true;
                    }
                }
                base.OnKeyUp(e);
            }
        }

        /// <summary>
        /// キーボードキー入力時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // Carriage return, line feed or space click on the character, before the key-up.
            // OnClick still applies its Enabled and mouse-snapshot filter.
            if (e.KeyChar == '\r' || e.KeyChar == '\n' || e.KeyChar == ' ') {
                e.Handled = true;
                OnClick(EventArgs.Empty);
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 有効/無効変更時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnEnabledChanged(EventArgs e) {
            // Disabling sets Inactive. Enabling restores Normal only from Inactive, so any other
            // state is kept.
            if (!Enabled) {
                SetButtonState(ButtonState.Inactive);
            } else {
                if (buttonState == ButtonState.Inactive) {
                    SetButtonState(ButtonState.Normal);
                }
            }
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// フォーカス離脱時のイベントハンドラです。
        /// </summary>
        /// <param name="e">Eventデータ</param>
        protected override void OnLeave(EventArgs e) {
            SetButtonState(ButtonState.Normal);
            // Resets the face and sends a Return key-up, which clears pushedKey only if OnKeyUp
            // still sees the control as enabled and focused.
            OnKeyUp(new KeyEventArgs(Keys.Return));
            base.OnLeave(e);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// OnClick メソッドを内部的に呼び出して、ボタンがクリックされるように生成します。
        /// </summary>
        public void PerformClick() {
            // A control that cannot be selected, for example a hidden or disabled one, does not
            // click.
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
        /// ボタン面を描画します。
        /// </summary>
        /// <param name="g">描画ターゲット</param>
        /// <param name="pressed">押されているか</param>
        protected void DrawButtonFace(Graphics g, bool pressed) {
            // 背景色クリア
            try {
                // The background is filled only for a non-transparent BackColor. Any exception
                // from filling is swallowed and drawing continues.
                if (BackColor != System.Drawing.Color.Transparent) {
                    // Clear は Mono のダブルバッファで以降の描画を消すため塗りつぶす
                    using (Brush back = new SolidBrush(BackColor)) {
                        g.FillRectangle(back, ClientRectangle);
                    }
                }
            } catch {
            }

            // 描画する画像
            Image img;
            // Image choice is Image, or else DefaultImage. When disabled, ImageInactive replaces
            // it if set; when enabled and pressed, ImagePushed replaces it if set. A missing
            // variant therefore falls back to the normal face.
            if (image != null) {
                img = image;
            } else {
                img = DefaultImage;
            }
            if (!Enabled) {
                if (imageInactive != null) {
                    img = imageInactive;
                }
            } else {
                if (pressed && imagePushed != null) {
                    img = imagePushed;
                }
            }

            // 描画
            if (img != null) {
                // The face is composed in a bitmap of the image's size, then stretched onto the
                // control at Width by Height. The pressed offset is scaled along with it.
                using (Bitmap bmp = new Bitmap(img.Width, img.Height)) {
                    using (Graphics g2 = Graphics.FromImage(bmp)) {
                        // 背景クリア
                        g2.Clear(BackColor);

                        int x = 0;
                        int y = 0;
                        // Pressed shifts the picture one pixel right and down inside the bitmap.
                        if (pressed) {
                            x += 1;
                            y += 1;
                        }
                        // 画像描画
                        if (Enabled || imageInactive != null) {
                            g2.DrawImage(img, x, y, img.Width, img.Height);
                        } else {
                            ControlPaint.DrawImageDisabled(g2, img, x, y, BackColor);
                        }
                        g.DrawImage(bmp, 0, 0, Width, Height);
                    }
                }
            }

            // 文字位置
            SizeF sizeText = g.MeasureString(Text, Font);
            // Text is centred from its measured size. For example, Width 100 and text 40 wide give
            // x 30, or 31 when pressed, matching the image offset.
            float txPos = (Width - sizeText.Width) / 2;
            float tyPos = (Height - sizeText.Height) / 2;
            if (pressed) {
                txPos += 1f;
                tyPos += 1f;
            }
            // 文字描画
            if (Enabled) {
                using (Brush brush = new SolidBrush(ForeColor)) {
                    g.DrawString(Text, Font, brush, txPos, tyPos);
                }
            } else {
                // Disabled text is gray whatever ForeColor is.
                g.DrawString(Text, Font, Brushes.Gray, txPos, tyPos);
            }

            // フォーカス表示
            if (Focused) {
                // The focus rectangle sits one pixel inside the display rectangle.
                Rectangle rect = DisplayRectangle;
                rect.Inflate(-1, -1);
                ControlPaint.DrawFocusRectangle(g, rect, ForeColor, BackColor);
            }
        }

        /// <summary>
        /// ボタンの状態を設定します。
        /// </summary>
        /// <param name="state">設定するボタン状態</param>
        protected void SetButtonState(ButtonState state) {
            // Every state change comes through here and invalidates, so a repaint follows each
            // one.
            buttonState = state;
            Invalidate();
        }
        #endregion

        #region Region " コンポーネントデザイナで生成されたコード "
        /// <summary>
		/// リソース:に使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && (form != null) ) {
				// Unsubscribing stops the form from calling back into a disposed button when it is
				// deactivated.
				form.Deactivate -= new EventHandler(form_Deactivate);
				form = null;
			}
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();

			this.ResumeLayout( false );

		}
        #endregion
    }
}
