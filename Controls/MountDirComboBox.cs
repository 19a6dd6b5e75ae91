/*
 * Draws a drop-down list of mounting choices as tall owner-drawn rows. Each row has a colored
 * background, a bitmap looked up by the item's value, and a small arrow with a vertical caption. A
 * static constructor loads the bitmaps once from embedded image resources into a shared table
 * keyed by value string. OnMeasureItem fixes every row at 96 pixels, and OnDrawItem reads each
 * item as an IValueNamePair and picks the row colors from the first digit of its value. The closed
 * box at the top shows only the item name, in normal colors or greyed when the control is
 * disabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace Controls
{
    /// <summary>
    /// MountDirComboBox の概要の説明です。
    /// </summary>
    public class MountDirComboBox : Controls.FlexComboBox
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Shared by every instance and filled once by the static constructor. It maps a
        /// two-character value string to its bitmap. A key whose resource entry is missing holds
        /// null, which OnDrawItem checks before drawing the icon and arrow.
        /// </summary>
        private static Hashtable MountDirIconMap;

        static MountDirComboBox()
        {
            // Load Image
            Assembly myassembly = Assembly.GetExecutingAssembly();
            // Each bitmap entry is named "mount" plus the key plus ".bmp", so key "23" reads the
            // entry "mount23.bmp".
            ResourceManager resourcemanager = new ResourceManager("Controls.resources.images", myassembly);
            MountDirIconMap = new Hashtable();

            // An item whose Value string is not in this list gets no icon. The first digit also
            // drives the color switch in OnDrawItem: 1 to 5 each pick a color pair, while 0
            // matches no case, so "00" rows keep only the default background.
            string[] keys = { "00", "11", "12", "13", "14", "21", "22", "23", "24", "31", "32", "33", "34", "41", "42", "43", "44", "51", "52", "53", "54" };
            foreach (string key in keys)
            {
                MountDirIconMap[key] = (Image)resourcemanager.GetObject(String.Format("mount{0}.bmp", key));
            }
        }

		public MountDirComboBox()
		{
            InitializeComponent();

            DropDownStyle = ComboBoxStyle.DropDownList;
            // 12 * 32 = 384 pixels. With 96-pixel rows, the open list shows four rows before it
            // scrolls.
            DropDownHeight = 12 * 32;
            DropDownWidth = 240;

            // OwnerDrawVariable makes the combo box ask OnMeasureItem for each item's height and
            // leaves all item painting to OnDrawItem.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Every row gets the same 96-pixel height, which fits the 92-pixel-wide icon panel with a
        /// 4-pixel inset. The base method is not called, so MeasureItem handlers attached to this
        /// control are not raised.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 96;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 arrives when nothing is selected, and nothing is painted then.
            if (e.Index == -1) return;

            // Every item must implement IValueNamePair, or this cast throws InvalidCastException.
            // Its Value must also be a string, because the switch below casts it.
            IValueNamePair ivnpitem = (IValueNamePair)(Items[e.Index]);

            string opname = ivnpitem.Name;
            string opvalue = ivnpitem.Value.ToString();
            e.DrawBackground();
            e.DrawFocusRectangle();

            Brush fontbrush;
            System.Drawing.Pen dispPen;
            // With focus, the text and arrow are white over the blue highlight; otherwise they are
            // black over the tinted row.
            if ((e.State & DrawItemState.Focus) != 0)
            {
                fontbrush = Brushes.White;
                dispPen = new System.Drawing.Pen(System.Drawing.Color.White, 2.0F);
            }
            else
            {
                fontbrush = Brushes.Black;
                dispPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2.0F);
            }
            dispPen.Dispose();

            // 選択ボックス内の描画(picturebox上の描画)は、ディセーブルと背景色の指定にのみ対応
            // （文字列描画以外のエミュレートは行っていないので、ご容赦くだされ。）
            if ((e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                if (this.Enabled == false)
                {
                    //ComboBoxをディセーブルにした時に使用する背景色
                    using (SolidBrush bgbrush = new SolidBrush(Color.FromArgb(255, 236, 233, 216)), txtbrush = new SolidBrush(Color.FromArgb(255, 172, 168, 153)))
                    {
                        e.Graphics.FillRectangle(bgbrush, e.Bounds);
                        e.Graphics.DrawString(opname, this.Font, txtbrush, e.Bounds.X, e.Bounds.Y);
                    }
                    return;
                }
                else
                {
                    e.Graphics.DrawString(opname, this.Font, fontbrush, e.Bounds.X, e.Bounds.Y);
                    return;
                }
            }

            // The measured height is used to center the name vertically beside the icon panel.
            SizeF fontsize = e.Graphics.MeasureString(opname, this.Font);

            // This is null when the value is not a table key, and then the icon, arrow and caption
            // are all skipped.
            Image iconimage = (Image)MountDirIconMap[opvalue];

            float xpos;
            float ypos;
            float wxsize;
            float wysize;
            xpos = e.Bounds.X;
            ypos = e.Bounds.Y;
            wxsize = e.Bounds.Width;
            wysize = e.Bounds.Height;

            // The panel position is relative to the item and is offset by xpos and ypos when
            // drawn. For a 96-pixel row it is (4, 4, 92, 88).
            RectangleF circlerect = new RectangleF(4, 4, 92, wysize - 8);

            if ((e.State & DrawItemState.Focus) != 0)  
            {
                using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255, 0, 0, 255)), panelbrush = new SolidBrush(Color.FromArgb(255, 64, 64, 255)))
                {
                    e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                    e.Graphics.FillRectangle(panelbrush, xpos + circlerect.X, ypos + circlerect.Y, circlerect.Width, circlerect.Height);
                }
            }
            else
            {
                // The first character of the Value string must be a digit. A non-digit throws
                // FormatException, and an empty string throws ArgumentOutOfRangeException from
                // Substring.
                switch (int.Parse(((string)ivnpitem.Value).Substring(0, 1)))
                {
                    case 1: // 前
                        using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255, 128, 128, 255)), panelbrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 192,192,255)))
                        {
                            e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                            e.Graphics.FillRectangle(panelbrush, xpos+circlerect.X, ypos+circlerect.Y, circlerect.Width, circlerect.Height);
                        }
                        break;
                    case 2:  // 後
                        using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255, 255, 128, 128)), panelbrush = new SolidBrush(Color.FromArgb(255, 255, 192, 192)))
                        {
                            e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                            e.Graphics.FillRectangle(panelbrush, xpos+circlerect.X, ypos+circlerect.Y, circlerect.Width, circlerect.Height);
                        }
                        break;
                    case 3: // 左
                        using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255,   128, 255, 128)), panelbrush = new SolidBrush(Color.FromArgb(255, 192, 255, 192)))
                        {
                            e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                            e.Graphics.FillRectangle(panelbrush, xpos+circlerect.X, ypos+circlerect.Y, circlerect.Width, circlerect.Height);
                        }
                        break;
                    case 4: // 右
                        using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255, 255, 255, 128)), panelbrush = new SolidBrush(Color.FromArgb(255, 255, 255, 192)))
                        {
                            e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                            e.Graphics.FillRectangle(panelbrush, xpos + circlerect.X, ypos + circlerect.Y, circlerect.Width, circlerect.Height);
                        }
                        break;
                    case 5: // 無
                        using (SolidBrush rowbrush = new SolidBrush(Color.FromArgb(255, 255, 128, 255)), panelbrush = new SolidBrush(Color.FromArgb(255, 255, 192, 255)))
                        {
                            e.Graphics.FillRectangle(rowbrush, xpos, ypos, wxsize, wysize);
                            e.Graphics.FillRectangle(panelbrush, xpos + circlerect.X, ypos + circlerect.Y, circlerect.Width, circlerect.Height);
                        }
                        break;
                }
            }


            // The name starts 100 pixels in, just past the panel that ends at 96. It is centered
            // vertically: a 12-pixel-high name in a 96-pixel row sits at ypos + 42.
            e.Graphics.DrawString(opname, this.Font, fontbrush, xpos + 100, ypos + (wysize - fontsize.Height) / 2);


            if (iconimage != null)
            {
                // The icon is centered in the panel, then shifted 8 pixels left to leave room for
                // the arrow on the right. For a 64-pixel-wide icon, the left edge is xpos + 4 + 46
                // - 32 - 8 = xpos + 10.
                e.Graphics.DrawImage(iconimage, xpos + circlerect.X + circlerect.Width / 2 - iconimage.Width / 2f - 8 , ypos + circlerect.Y + circlerect.Height / 2 - iconimage.Height / 2f);

                float xcenter;
                float ycenter;
                float cx;
                // These anchor the arrow 24 pixels in from the panel's right edge and 35 pixels
                // below its top: xpos + 72 and ypos + 39 for a 96-pixel row.
                xcenter = xpos + circlerect.X + circlerect.Width - 24;
                ycenter = ypos + circlerect.Y + 35;
                cx = 10;
                // The seven vertices outline an upward arrow. Its tip is at (xcenter + 10,
                // ycenter) and its head base lies 10 pixels lower. The shaft ends 25 pixels below
                // the tip and is 13 pixels wide at the bottom.
                PointF[] adialpoints = new PointF[7];
                adialpoints[0].X = xcenter + cx;
                adialpoints[0].Y = ycenter;
                adialpoints[1].X = xcenter - 5.77f + cx * 3 / 5;
                adialpoints[1].Y = adialpoints[0].Y + 10;
                adialpoints[2].X = xcenter - 2 + cx * 3 / 5;
                adialpoints[2].Y = adialpoints[1].Y;
                adialpoints[3].X = xcenter - 6.5f;
                adialpoints[3].Y = adialpoints[0].Y + 25;
                adialpoints[4].X = xcenter + 6.5f;
                adialpoints[4].Y = adialpoints[0].Y + 25;
                adialpoints[5].X = xcenter + 2 + cx * 3 / 5;
                adialpoints[5].Y = adialpoints[1].Y;
                adialpoints[6].X = xcenter + 5.77f + cx * 3 / 5;
                adialpoints[6].Y = adialpoints[0].Y + 10;

                // Anti-aliasing is switched on only for the polygon and then reset, because the
                // same Graphics goes on to draw text and lines.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if ((e.State & DrawItemState.Focus) != 0)
                {
                    e.Graphics.FillPolygon(System.Drawing.Brushes.White, adialpoints);
                }
                else
                {
                    e.Graphics.FillPolygon(System.Drawing.Brushes.Red, adialpoints);
                }
                e.Graphics.SmoothingMode = SmoothingMode.None;

                // The newlines stack the caption one character per line beside the arrow.
                e.Graphics.DrawString("前\n方\n方\n向", this.Font, fontbrush, xpos + circlerect.X + circlerect.Width - 15, ypos + circlerect.Y + 20);
            }

            // This line along each row's top edge separates consecutive rows.
            using (Pen dispPen2 = new System.Drawing.Pen(System.Drawing.Color.Black))
            {
                e.Graphics.DrawLine(dispPen2 , new System.Drawing.PointF(xpos, ypos), new System.Drawing.PointF(xpos + wxsize, ypos));
            }
        }
    }
}
