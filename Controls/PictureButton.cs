/*
 * Paints a focusable button whose face is a centered image with centered text on top. When no
 * image is set, it falls back to a shared default bitmap loaded once from embedded resources.
 * Mouse and keyboard handlers only switch the stored pressed or normal state through
 * SetButtonState, which invalidates the control. OnPaint then passes that state to DrawButtonFace,
 * which shifts the image and text one pixel down and right while pressed. OnKeyPress raises Click
 * when Enter is pressed, and setting Image resizes the control to fit the image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Controls
{
	/// <summary>
	/// PictureButton の概要の説明です。
	/// </summary>
    public class PictureButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// This field's default, Normal, draws the face unshifted; Pushed draws it one pixel down
        /// and right.
        /// </summary>
        private ButtonState buttonState;
        /// <summary>
        /// Null means DefaultImage is drawn instead.
        /// </summary>
        private Image image;

        /// <summary>
        /// Shared by all instances. If the resource entry is missing this stays null, and only the
        /// text is drawn.
        /// </summary>
        static private System.Drawing.Image DefaultImage;

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static PictureButton()
        {
            // Load Image
            Assembly myassembly = Assembly.GetExecutingAssembly();
            ResourceManager resourcemanager = new ResourceManager("Controls.resources.images", myassembly);
            PictureButton.DefaultImage = (Image)resourcemanager.GetObject("ButtonBack");
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PictureButton()
		{
			// この呼び出しはデザイナで必要です。
            InitializeComponent();

            // With UserPaint and AllPaintingInWmPaint, the whole face is painted in OnPaint with
            // no separate background erase. Selectable lets the control take focus, which the
            // keyboard handlers and the focus rectangle need.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.Selectable, true);
		}


        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        # region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            this.DrawButtonFace(pe.Graphics, this.buttonState == ButtonState.Pushed ? true : false);
            base.OnPaint(pe);
        }

        protected void DrawButtonFace(Graphics g, bool pressed)
        {
            try
            {
                // Because the background is not erased separately, Clear fills the whole surface
                // first. Any exception it throws is swallowed so the rest of the face still draws.
                g.Clear(this.BackColor);
            }
            catch
            {
            }

            Image dispImg = this.image != null ? this.image : PictureButton.DefaultImage;
            if (dispImg != null)
            {
                int w = dispImg.Width;
                int h = dispImg.Height;
                // For an 80x40 control and a 64x32 image, x = 8 and y = 4. An image larger than
                // the control gives negative offsets, so it is cropped evenly on both sides.
                int x = (this.Width - w) / 2;
                int y = (this.Height - h) / 2;

                if (pressed)
                {
                    // The one-pixel offset gives a sunken look and is applied to the text below as
                    // well.
                    x++;
                    y++;
                }

                if (this.Enabled)
                {
                    g.DrawImage(dispImg, x, y, w, h);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(g, dispImg, x, y, this.BackColor);
                }
            }

            // The text is centered on its own, independent of the image, so it overlays the
            // image's middle.
            SizeF strSize = g.MeasureString(this.Text, this.Font);
            float strX = (this.Width - strSize.Width) / 2;
            float strY = (this.Height - strSize.Height) / 2;

            if (pressed)
            {
                strX++;
                strY++;
            }

            if (this.Enabled)
            {
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    g.DrawString(this.Text, this.Font, brush, strX, strY);
                }
            }
            else
            {
                g.DrawString(this.Text, this.Font, Brushes.Gray, strX, strY);
            }

            if (this.Focused)
            {
                Rectangle rect = this.DisplayRectangle;
                // The rectangle is inset by one pixel so the focus rectangle stays inside the
                // control's edge.
                rect.Inflate((-1), (-1));
                ControlPaint.DrawFocusRectangle(g, rect, this.ForeColor, this.BackColor);
            }
        }


        protected override void OnGotFocus(EventArgs e)
        {
            // Repainting adds the focus rectangle.
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Repainting removes the focus rectangle.
            this.Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The centering offsets depend on the size, so the face must be redrawn.
            this.Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.Enabled)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Capturing the mouse keeps the mouse-up coming to this control even if the
                    // pointer has left it, so the state always returns to Normal.
                    this.Capture = true;
                    this.Focus();
                    this.SetButtonState(ButtonState.Pushed);
                }

                // A right click during a left-button press cancels the press: it releases capture
                // and restores the normal face.
                if (e.Button == MouseButtons.Right)
                {
                    if (this.Capture)
                    {
                        this.Capture = false;
                        this.SetButtonState(ButtonState.Normal);
                    }
                }
                // The base method runs only while enabled, so MouseDown is not raised on a
                // disabled button.
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.Enabled)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.Capture = false;
                    this.SetButtonState(ButtonState.Normal);
                }
                base.OnMouseUp(e);
            }
            else
            {
                // Even while disabled, a left release clears the pushed state, so a button
                // disabled mid-press is not left drawn sunken.
                if (e.Button == MouseButtons.Left)
                {
                    this.SetButtonState(ButtonState.Normal);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.Enabled)
            {
                // Holding Enter shows the pressed face. Setting Handled stops further key
                // processing; Click itself comes from OnKeyPress, not from here.
                if ((this.Focused == true) && (e.KeyCode == Keys.Return))
                {
                    this.SetButtonState(ButtonState.Pushed);
                    e.Handled = true;
                }
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.Enabled)
            {
                if ((this.Focused == true) && (e.KeyCode == Keys.Return))
                {
                    this.SetButtonState(ButtonState.Normal);
                    e.Handled = true;
                }
                base.OnKeyUp(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter arrives as '\r' and Ctrl+Enter as '\n'; each raises Click once.
            if ((e.KeyChar == '\r') || (e.KeyChar == '\n'))
            {
                e.Handled = true;
                this.OnClick(EventArgs.Empty);
            }
            base.OnKeyPress(e);
        }

        protected void SetButtonState(ButtonState state)
        {
            // This runs on every call, even when the state is unchanged, and always schedules a
            // repaint.
            this.buttonState = state;
            this.Invalidate();
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        ///////////////////////////////////////////////////////
        // 公開プロパティ

        /// <summary>
        /// ボタンの表示するイメージを取得します/設定します。
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                // Only a different reference is stored. A non-null image resizes the control to
                // the image, so the centering offsets become zero. Setting null keeps the current
                // size and goes back to DefaultImage.
                if (image != value)
                {
                    image = value;
                    if (image != null)
                    {
                        this.Size = image.Size;
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// ボタンに表示するテキストを取得します/設定します
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // The base Text change does not repaint this user-painted control on its own, so
                // it is invalidated here.
                this.Invalidate(); 
            }
        }
    }
}
