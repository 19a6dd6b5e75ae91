/*
 * Panel that paints itself: an optional background image stretched over the client area, a centred
 * white caption, and a rectangular border whose style, colour and width are properties. Changing
 * the border style or width re-applies Padding, so the Padding setter can raise each side to at
 * least the border width and keep child controls off the frame. Each property setter calls
 * Invalidate, and OnPaint reads the current fields on every repaint, so no drawing state is kept
 * between paints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// カスタムパネル
    /// </summary>
    public class CustomPanel : System.Windows.Forms.Panel
    {
        private System.Drawing.Color _BorderColor;
        private BorderStyle _BorderStyle;
        private int _BorderWidth;
        private System.ComponentModel.IContainer components;

        #region コントロールのプロパティ定義
        /// <summary>
        /// コントロールの境界線スタイルを取得または設定します。
        /// </summary>
        [Browsable(true), Category("QTENカスタム")]
        [DefaultValue(typeof(BorderStyle), "None")]
        [Description("コントロールの境界線スタイルを取得または設定します。")]
        public BorderStyle BorderStyle
        {
            get
            {
                return this._BorderStyle;
            }
            set
            {
                // Reassigning Padding to itself runs the clamp in the Padding setter against the
                // new style.
                this._BorderStyle = value;
                this.Padding = this.Padding;
                this.Invalidate();
            }
        }

        [Browsable(true), Category("QTENカスタム")]
        [Description("表示する文字列を示します。")]
        public string Text
        {
            get { return text; }
            // OnPaint draws the caption from this field, so a change must trigger a repaint.
            set { text = value; this.Invalidate(); }
        }

        private string text = string.Empty;

        /// <summary>
        /// コントロールの境界線色を取得または設定します。
        /// </summary>
        [Browsable(true), Category("QTENカスタム")]
        [DefaultValue(typeof(System.Drawing.Color), "Control")]
        [Description("コントロールの境界線色を取得または設定します。")]
        public System.Drawing.Color BorderColor
        {
            get
            {
                return this._BorderColor;
            }
            set
            {
                this._BorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// コントロールの境界線の幅を取得または設定します。
        /// </summary>
        [Browsable(true), Category("QTENカスタム")]
        [DefaultValue(1)]
        [Description("コントロールの境界線の幅を取得または設定します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int BorderWidth
        {
            get
            {
                return this._BorderWidth;
            }
            set
            {
                this._BorderWidth = value;
                // Same self-assignment as for BorderStyle, so a wider border pushes the padding
                // out.
                this.Padding = this.Padding;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(System.Windows.Forms.Padding), "0, 0, 0, 0")]
        public new System.Windows.Forms.Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                // Clamping applies only while a border is drawn with a positive width, and it only
                // raises sides. Example: BorderWidth 3 and Padding (0, 5, 0, 0) becomes (3, 5, 3,
                // 3).
                if (this.BorderStyle !=  BorderStyle.None)
                {
                    if (BorderWidth > 0)
                    {
                        if (value.Left < this.BorderWidth) value.Left = this.BorderWidth;
                        if (value.Right < this.BorderWidth) value.Right = this.BorderWidth;
                        if (value.Top < this.BorderWidth) value.Top = this.BorderWidth;
                        if (value.Bottom < this.BorderWidth) value.Bottom = this.BorderWidth;
                    }
                }
                base.Padding = value;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomPanel()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);        //ダブルバッファ描画を有効にする
            this.SetStyle(ControlStyles.UserPaint, true);           //OnPaintでの描画をする
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//WM_ERASEBKGND無視

            // プロパティ初期値
            this._BorderColor = SystemColors.Control;
            // These initial values match the DefaultValue attributes on the properties, so the
            // designer treats them as unchanged.
            this._BorderStyle = BorderStyle.None;
            this._BorderWidth = 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 背景画像の表示
            if (this.BackgroundImage != null)
            {
                // The source region is the image less one pixel in each direction, and it is
                // scaled onto ClientRectangle, stretching the image to the panel size.
                Rectangle srcRect = new Rectangle(0, 0, this.BackgroundImage.Width - 1, this.BackgroundImage.Height - 1);
                e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle, srcRect, GraphicsUnit.Pixel);
            }

            // テキスト表示
            if (!string.IsNullOrEmpty(text))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    // The font comes from FontUtil with the argument 50, independent of the
                    // control's Font property.
                    e.Graphics.DrawString(text, FontUtil.GetFontEurostileBoldItalic(50), Brushes.White, this.ClientRectangle, sf);
                }
            }

            // 枠描画
            if (BorderStyle != BorderStyle.None)
            {
                using (Pen p = new Pen(this.BorderColor, this.BorderWidth))
                {
                    p.DashStyle = this.ConvertToDashStyle(this.BorderStyle);
                    Rectangle r = this.ClientRectangle;
                    // A pen of width w straddles its path, so the rectangle is moved in by
                    // floor(w/2) and shrunk by w to keep the stroke inside the client area. With
                    // ClientRectangle at 0,0 and w = 3, X and Y become 1, and width and height
                    // drop by 3.
                    r.X = r.X + System.Convert.ToInt32((r.X + Math.Floor(this.BorderWidth / 2.0)));
                    r.Y = r.Y + System.Convert.ToInt32((r.Y + Math.Floor(this.BorderWidth / 2.0)));
                    r.Width = r.Width - this.BorderWidth;
                    r.Height = r.Height - this.BorderWidth;
                    e.Graphics.DrawRectangle(p, r);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A size change moves the stretched image and the caption centre, so the whole surface
            // is redrawn. Hidden panels skip this.
            if (this.Visible) this.Invalidate();
        }

        private System.Drawing.Drawing2D.DashStyle ConvertToDashStyle(BorderStyle style)
        {
            // Subtracts one from the border style's integer value and reinterprets the result as a
            // DashStyle. OnPaint calls it only when the style is not None.
            return (System.Drawing.Drawing2D.DashStyle)((int)style - 1);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent before base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
