/*
 * Owner-draws a tab control. The whole surface is cleared to OutBorderColor, the selected page's
 * frame is filled with BorderColor, and each tab header is painted from a bitmap with its text
 * centred. CustomTabPage instances can supply their own selected and unselected header images;
 * other pages use the built-in tab and tab_click resources. Each colour property stores its value
 * and calls Refresh, so a change appears at once. The styles set in the constructor route all
 * painting through OnPaint.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// カスタマイズ
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose; nothing is added to it here.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region "描画パラメータ"
        /// <summary>
        /// Each colour property follows the same pattern: the setter stores the value and Refresh
        /// repaints immediately. The DefaultValue attribute names the same system colour as the
        /// field initializer.
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("選択中Tabのグラデーション開始色を示します。")]
        [DefaultValue(typeof(Color), "ControlLight")]
        public Color TabHighlightFromGradation
        {
            get { return this.tabHighlightFromGradation; }
            set
            {
                this.tabHighlightFromGradation = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("選択中Tabのグラデーション終了色を示します。")]
        [DefaultValue(typeof(Color), "ControlDark")]
        public Color TabHighlightToGradation
        {
            get { return this.tabHighlightToGradation; }
            set
            {
                this.tabHighlightToGradation = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Text colour for the selected header, used both with a custom image and with the fallback
        /// image.
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("選択中Tabのテキスト色を示します。")]
        [DefaultValue(typeof(Color), "GrayText")]
        public Color TabHighlightTextColor
        {
            get { return this.tabHighlightTextColor; }
            set
            {
                this.tabHighlightTextColor = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("未選択Tabのグラデーション開始色を示します。")]
        [DefaultValue(typeof(Color), "ControlDark")]
        public Color TabFromGradation
        {
            get { return this.tabFromGradation; }
            set
            {
                this.tabFromGradation = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("未選択Tabのグラデーション終了色を示します。")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        public Color TabToGradation
        {
            get { return this.tabToGradation; }
            set
            {
                this.tabToGradation = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Text colour for unselected headers.
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("未選択Tabのテキスト色を示します。")]
        [DefaultValue(typeof(Color), "HighlightText")]
        public Color TabTextColor
        {
            get { return this.tabTextColor; }
            set
            {
                this.tabTextColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Fills the rectangle around the selected page, which is one pixel larger on every side.
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("TabControlの枠色を示します。")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                this.borderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Clears the whole control surface before anything else is painted.
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("TabControlの外枠色を示します。")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        public Color OutBorderColor
        {
            get { return this.outBorderColor; }
            set
            {
                this.outBorderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Initial values; they must stay in step with the DefaultValue attributes above, or the
        /// designer serializes or resets them wrongly.
        /// </summary>
        private Color tabHighlightFromGradation = SystemColors.ControlLight;
        private Color tabHighlightToGradation = SystemColors.ControlDark;
        private Color tabHighlightTextColor = SystemColors.GrayText;
        private Color tabFromGradation = SystemColors.ControlDark;
        private Color tabToGradation = SystemColors.ControlDarkDark;
        private Color tabTextColor = SystemColors.HighlightText;
        private Color borderColor = SystemColors.ControlDarkDark;
        private Color outBorderColor = SystemColors.ControlDarkDark;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TabControl()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);		//ダブルバッファ描画を有効にする
            this.SetStyle(ControlStyles.UserPaint, true);		    //OnPaintでの描画をする
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//WM_ERASEBKGND無視
            this.ResizeRedraw = true;   // 再描画を強制的に行う
        }
        #endregion

        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no tabs nothing custom is drawn, which also avoids indexing TabPages.
            if (this.TabCount != 0)
            {
                Graphics g = e.Graphics;
                // Clearing first paints every area outside the headers and the page in
                // OutBorderColor.
                g.Clear(this.OutBorderColor);

                //選択中のTab表示エリア
                TabPage dispPage = this.TabPages[this.SelectedIndex];
                // The page frame is grown by one pixel on each side; for example, page bounds
                // (4,24,200,100) give (3,23,202,102), leaving a 1-pixel BorderColor edge around
                // the page.
                Rectangle selectedTabArea = new Rectangle(
                    dispPage.Bounds.X - 1, dispPage.Bounds.Y - 1,
                    dispPage.Bounds.Width + 2, dispPage.Bounds.Height + 2);

                // The themed page is drawn only when visual styles are available; the border fill
                // below covers the same rectangle afterwards.
                if (TabRenderer.IsSupported)
                {
                    TabRenderer.DrawTabPage(g, selectedTabArea);
                }

                // Tabの枠線描画
                using (SolidBrush sb = new SolidBrush(this.BorderColor))
                {
                    g.FillRectangle(sb, selectedTabArea);
                }

                //文字の中央配置
                StringFormat sf = new StringFormat();
                // Centres header text both horizontally and vertically inside its visible
                // rectangle.
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                //Tabページ数ループ
                for (int i = 0; i < this.TabCount; i++)
                {
                    //Tab本体のサイズ
                    Rectangle tabRect = this.GetTabRect(i);
                    // Each header's x is shifted by 1 - i: tab 0 moves right 1, tab 1 stays put,
                    // and tab 2 moves left 1. Every header also moves down 1 and grows 1 pixel
                    // taller.
                    Rectangle outVisibleRect = new Rectangle(tabRect.X - i + 1, tabRect.Y + 1, tabRect.Width, tabRect.Height + 1);   // 選択されていない非表示のタブを隠すように位置調整
                    // The text area is inset one pixel on the left and right and lowered one more
                    // pixel; for example, a header at x 99 and width 80 gives text at x 100 and
                    // width 78.
                    Rectangle visibleRect = new Rectangle(outVisibleRect.X + 1, outVisibleRect.Y + 1, outVisibleRect.Width - 2, outVisibleRect.Height + 1);               // タブ枠線との間に余裕を持たせる

                    if (i == this.SelectedIndex)
                    {
                        //選択されているタブページ
                        //背景画像があれば表示する
                        if (this.TabPages[i] is CustomTabPage && ((CustomTabPage)this.TabPages[i]).ImageSelected != null)
                        {
                            // A CustomTabPage's selected image is stretched to fill the header
                            // rectangle.
                            g.DrawImage(((CustomTabPage)this.TabPages[i]).ImageSelected, outVisibleRect);
                            using (SolidBrush sb = new SolidBrush(this.TabHighlightTextColor))
                            {
                                g.DrawString(TabPages[i].Text, this.Font, sb, visibleRect, sf);
                            }
                        }
                        else
                        {
                            // Fallback image for the selected header; it is disposed right after
                            // drawing and fetched again on each paint.
                            using (Image img = Properties.Resources.tab_click)
                            {
                                g.DrawImage(img, outVisibleRect);
                            }
                            using (SolidBrush sb = new SolidBrush(this.TabHighlightTextColor))
                            {
                                g.DrawString(TabPages[i].Text, this.Font, sb, visibleRect, sf);
                            }
                        }

                        //フォーカスがあるとき、フォーカスの四角を表示
                        if (this.Focused)
                        {
                            // The focus rectangle is inset one pixel inside the selected header
                            // and drawn white against OutBorderColor.
                            outVisibleRect.Inflate(-1, -1);
                            ControlPaint.DrawFocusRectangle(g, outVisibleRect, Color.White, OutBorderColor);
                        }
                    }
                    else
                    {
                        //選択されていないページ
                        if (this.TabPages[i] is CustomTabPage && ((CustomTabPage)this.TabPages[i]).Image != null)
                        {
                            //背景画像があれば表示
                            g.DrawImage(((CustomTabPage)this.TabPages[i]).Image, outVisibleRect);
                            using (SolidBrush sb = new SolidBrush(this.TabTextColor))
                            {
                                g.DrawString(TabPages[i].Text, this.Font, sb, visibleRect, sf);
                            }
                        }
                        else
                        {
                            // Fallback image for unselected headers, disposed after each use like
                            // tab_click.
                            using (Image img = Properties.Resources.tab)
                            {
                                g.DrawImage(img, outVisibleRect);
                            }
                            using (SolidBrush sb = new SolidBrush(this.TabTextColor))
                            {
                                g.DrawString(TabPages[i].Text, this.Font, sb, visibleRect, sf);
                            }
                        }
                    }
                }
                // The StringFormat is disposed once, after all headers are drawn.
                sf.Dispose();
            }
            // The base call raises the Paint event after the custom drawing, and also when there
            // are no tabs.
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the empty component container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
