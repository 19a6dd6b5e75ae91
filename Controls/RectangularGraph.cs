/*
 * Lays out a time-axis bar chart on a Graphics the caller supplies. It draws one labeled
 * horizontal row per RowsItem entry, and each row holds bars whose left and right edges come from
 * their start and end times, mapped onto the width between the margins. All layout is read from
 * public fields that the caller sets before drawing: size, margins, time range, gridline span and
 * font. DrawRectangularGraph draws the legend, dashed time gridlines with optional HH:mm labels,
 * row labels, bars and row frames. DrawRectangularGraph2 repeats only the bars with the same
 * mapping for a second pass, and the DrawLeft, DrawCenter and DrawRight helpers place text inside
 * a box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

namespace Controls
{
    public class RectangularGraph : Component
    {
        /// <summary>
        /// This is the total drawing area in pixels. The rows share the height left after the top
        /// and bottom margins.
        /// </summary>
        public float GraphHeight;
        public float GraphWidth;
        protected const string MSGOTHIC = "ＭＳ ゴシック";

        /// <summary>
        /// This sets the pixel gap between each bar and its row frame, above and below. A bar's
        /// height is the row height minus twice this value.
        /// </summary>
        public int LineMargin = 3;
        /// <summary>
        /// TopMargin must leave room for the legend, which is drawn in the band just above it.
        /// </summary>
        public float TopMargin;
        public float RightMargin;
        /// <summary>
        /// LeftMargin is also the row-label column; labels are right-aligned to it.
        /// </summary>
        public float LeftMargin;
        public float BottomMargin;
        /// <summary>
        /// StartDate and EndDate set the time range mapped onto the horizontal axis. By default it
        /// spans one hour from construction.
        /// </summary>
        public DateTime StartDate = DateTime.Now;
        public DateTime EndDate = DateTime.Now.AddHours(1);
        /// <summary>
        /// This is the spacing of the dashed gridlines in seconds. Zero or less turns off both the
        /// gridlines and the time labels.
        /// </summary>
        public int HorizontalLineSpan;
        /// <summary>
        /// When true, an HH:mm label is drawn near the bottom edge at every gridline position,
        /// including the start.
        /// </summary>
        public bool DispHorizonLineText;
        /// <summary>
        /// グラフ化するデータ
        /// </summary>
        public List<RectangularGraphRowsItem> RowsItem = new List<RectangularGraphRowsItem>();
        /// <summary>
        /// Legend entries are drawn left to right in list order.
        /// </summary>
        public List<RectangularGraphExplanatoryNotes> ExplanatoryNotes = new List<RectangularGraphExplanatoryNotes>();
        /// <summary>
        /// The overloads of DrawLeft, DrawCenter and DrawRight that take no font use this font.
        /// </summary>
        public System.Drawing.Font ContentsFont = new System.Drawing.Font(MSGOTHIC, 6f);

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public RectangularGraph()
        {
            InitializeComponent();
        }
        public RectangularGraph(System.ComponentModel.IContainer container)
        {
            ///
            /// これは、Windows.Forms コンポーネント クラス作成機能のサポートに必要です。
            ///
            container.Add(this);
            // A component added to a container is disposed when that container is disposed.
            InitializeComponent();
        }

        /// <summary>
        /// グラフ描画を行う処理。
        /// 分割して使用されることも可能。
        /// </summary>
        /// <param name="g"></param>
        public void DrawRectangularGraph(Graphics g)
        {
            // グラフのエッジとエッジのＣｅｎｔｅｒ位置との長方形を描画する。

            // 枠線の高さを取得。
            System.Single rowsHeight = (GraphHeight - (TopMargin + BottomMargin)) / RowsItem.Count;

            // 枠線の長さを取得。
            float columnWidth = GraphWidth - (LeftMargin + RightMargin);

            // perSec below converts seconds to pixels. A 600-pixel width over 3600 seconds gives
            // 1/6 pixel per second, so a 10-minute bar is 100 pixels wide.
            System.TimeSpan zoko = EndDate - StartDate;

            double toeiSpan = zoko.TotalSeconds;
            double perSec = columnWidth / toeiSpan;// １秒当たりのピクセル数；

            // 凡例の出力。
            float noteX = 0f;
            string noteTitle = "凡例:";
            System.Drawing.SizeF noteSize = g.MeasureString(noteTitle, ContentsFont);
            // The legend title is right-aligned in a box that ends 4 pixels above TopMargin.
            DrawRight(g, LeftMargin, TopMargin - (noteSize.Height + 8f), LeftMargin + noteSize.Width, TopMargin - 4f, noteTitle);
            noteX += noteSize.Width + 5f;
            for (int n = 0; n < ExplanatoryNotes.Count; n++)
            {
                noteSize = g.MeasureString(ExplanatoryNotes[n].DrawString, ContentsFont);
                DrawRight(g, LeftMargin + noteX, TopMargin - (noteSize.Height + 8f), LeftMargin + noteX + noteSize.Width, TopMargin - 4f, ExplanatoryNotes[n].DrawString);
                // Each 20-pixel swatch follows its text with a 2-pixel gap. noteX then advances by
                // the text width plus 40 to leave room for the swatch and spacing.
                g.FillRectangle(ExplanatoryNotes[n].brush, LeftMargin + noteX + noteSize.Width + 2f, TopMargin - (noteSize.Height + 5f), 20f, noteSize.Height - 2f);
                g.DrawRectangle(System.Drawing.Pens.Black, LeftMargin + noteX + noteSize.Width + 2f, TopMargin - (noteSize.Height + 5f), 20f, noteSize.Height - 2f);
                noteX += noteSize.Width + 40f;
            }

            System.Drawing.Pen penD = new System.Drawing.Pen(Brushes.Black, 1);
            penD.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            if (HorizontalLineSpan > 0)
            {
                for (int i = 0; ; ++i)
                {
                    // The loop stops at the first tick past EndDate, so the last tick is at or
                    // before EndDate. A 900-second span over one hour gives ticks i = 0 to 4.
                    if (StartDate.AddSeconds(HorizontalLineSpan * i) > EndDate) break;
                    if (DispHorizonLineText)
                    {

                        System.Drawing.SizeF stext = g.MeasureString(StartDate.AddSeconds(HorizontalLineSpan * i).ToString("HH:mm"), ContentsFont);
                        // Each label is centered on its tick and placed 4 pixels above the bottom
                        // of GraphHeight.
                        g.DrawString(StartDate.AddSeconds(HorizontalLineSpan * i).ToString("HH:mm"), ContentsFont, Brushes.Black, LeftMargin + (float)perSec * HorizontalLineSpan * i - stext.Width / 2, GraphHeight - (stext.Height + 4));
                    }

                    // Tick 0 gets no dashed line because it lies on the left edge of the row
                    // frames.
                    if (i > 0)
                    {
                        int moni = HorizontalLineSpan * i;
                        g.DrawLine(penD, LeftMargin + (float)perSec * moni, TopMargin, LeftMargin + (float)perSec * moni, TopMargin + rowsHeight * RowsItem.Count);
                    }
                }

            }

            penD.Dispose();

            // 枠線の出力。
            for (int r = 0; r < RowsItem.Count; r++)
            {
                // Each row label is right-aligned in the column from 0 to LeftMargin and centered
                // in its row.
                DrawRight(g, 0, TopMargin + rowsHeight * r, LeftMargin, TopMargin + rowsHeight * (r + 1), RowsItem[r].DrawString);

                for (int w = 0; w < RowsItem[r].rectangularGraphColumnItem.Count; w++)
                {
                    // Offsets are measured from StartDate, and bars are not clipped: items before
                    // StartDate or after EndDate extend past the frame.
                    System.TimeSpan spanS = RowsItem[r].rectangularGraphColumnItem[w].StartDate - StartDate;
                    System.TimeSpan spanE = RowsItem[r].rectangularGraphColumnItem[w].EndDate - StartDate;

                    double drawStartTime = spanS.TotalSeconds;
                    double drawEndTime = spanE.TotalSeconds;

                    g.FillRectangle(RowsItem[r].rectangularGraphColumnItem[w].brush
                                         , LeftMargin + (float)(perSec * drawStartTime)
                                         , TopMargin + rowsHeight * r + LineMargin
                                         ,  (float)(perSec * (drawEndTime - drawStartTime))
                                         , rowsHeight - (LineMargin * 2));
                    g.DrawRectangle(System.Drawing.Pens.Black
                                         , LeftMargin + (float)(perSec * drawStartTime)
                                         , TopMargin + rowsHeight * r + LineMargin
                                         ,  (float)(perSec * (drawEndTime - drawStartTime))
                                         , rowsHeight - (LineMargin * 2));
                }

                // Each row frame is drawn after its bars so it stays on top of their edges.
                g.DrawRectangle(System.Drawing.Pens.Black, LeftMargin, TopMargin + rowsHeight * r, columnWidth, rowsHeight);
            }

        }

        /// <summary>
        /// グラフ化するデータを表すオブジェクト群のみを描画。
        /// DrawRectangularGraph メソッドを２回使用する時に使用する。
        /// </summary>
        /// <param name="g"></param>
        public void DrawRectangularGraph2(Graphics g)
        {
            // グラフのエッジとエッジのＣｅｎｔｅｒ位置との長方形を描画する。

            // 枠線の高さを取得。
            System.Single rowsHeight = (GraphHeight - (TopMargin + BottomMargin)) / RowsItem.Count;

            // 枠線の長さを取得。
            float columnWidth = GraphWidth - (LeftMargin + RightMargin);


            // The mapping here is the same as in the first pass, so with unchanged fields the bars
            // land exactly where DrawRectangularGraph put them.
            System.TimeSpan zoko = EndDate - StartDate;

            double toeiSpan = zoko.TotalSeconds;
            double perSec = columnWidth / toeiSpan;// １秒当たりのピクセル数；

            // 枠線の出力。
            for (int r = 0; r < RowsItem.Count; r++)
            {
                // This pass draws only the bars: no legend, gridlines, labels or frames.
                for (int w = 0; w < RowsItem[r].rectangularGraphColumnItem.Count; w++)
                {
                    System.TimeSpan spanS = RowsItem[r].rectangularGraphColumnItem[w].StartDate - StartDate;
                    System.TimeSpan spanE = RowsItem[r].rectangularGraphColumnItem[w].EndDate - StartDate;

                    double drawStartTime = spanS.TotalSeconds;
                    double drawEndTime = spanE.TotalSeconds;

                    g.FillRectangle(RowsItem[r].rectangularGraphColumnItem[w].brush
                                         , LeftMargin + (float)(perSec * drawStartTime)
                                         , TopMargin + rowsHeight * r + LineMargin
                                         ,  (float)(perSec * (drawEndTime - drawStartTime))
                                         , rowsHeight - (LineMargin * 2));
                    g.DrawRectangle(System.Drawing.Pens.Black
                                         , LeftMargin + (float)(perSec * drawStartTime)
                                         , TopMargin + rowsHeight * r + LineMargin
                                         ,  (float)(perSec * (drawEndTime - drawStartTime))
                                         , rowsHeight - (LineMargin * 2));
                }
            }
        }

        #region 文字列描画関連
        public void DrawCenter(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text, System.Drawing.Font font, System.Drawing.Brush brush)
        {
            SizeF textSize = g.MeasureString(text, font);

            // The text's top-left is the box center minus half the text size.
            float drawStrX = ((x1 + x2) / 2) - (textSize.Width / 2);
            float drawStrY = ((y1 + y2) / 2) - (textSize.Height / 2);

            g.DrawString(text, font, brush, drawStrX, drawStrY);
        }
        public void DrawCenter(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text)
        {
            DrawCenter(g, x1, y1, x2, y2, text, ContentsFont, System.Drawing.Brushes.Black);
        }

        public void DrawLeft(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text, System.Drawing.Font font, System.Drawing.Brush brush)
        {
            SizeF textSize = g.MeasureString(text, font);

            // Left alignment uses only x1; x2 is not read.
            float drawStrX = x1;
            float drawStrY = ((y1 + y2) / 2) - (textSize.Height / 2);

            g.DrawString(text, font, brush, drawStrX, drawStrY);
        }
        public void DrawLeft(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text)
        {
            DrawLeft(g, x1, y1, x2, y2, text, ContentsFont, System.Drawing.Brushes.Black);
        }

        public void DrawRight(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text, System.Drawing.Font font, System.Drawing.Brush brush)
        {
            SizeF textSize = g.MeasureString(text, font);

            // Right alignment uses only x2, so text wider than the box extends left past x1.
            float drawStrX = x2 - textSize.Width;
            float drawStrY = ((y1 + y2) / 2) - (textSize.Height / 2);

            g.DrawString(text, font, brush, drawStrX, drawStrY);
        }
        public void DrawRight(System.Drawing.Graphics g, float x1, float y1, float x2, float y2, string text)
        {
            DrawRight(g, x1, y1, x2, y2, text, ContentsFont, System.Drawing.Brushes.Black);
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }

    /// <summary>
    /// Holds one chart row: the label drawn in the left margin and the bars the drawing methods
    /// read for that row.
    /// </summary>
    public class RectangularGraphRowsItem
    {
        #region 初期化
        /// <summary>
        /// 初期化
        /// </summary>
        public RectangularGraphRowsItem()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="DrawString">行描画名</param>
        public RectangularGraphRowsItem(string DrawString)
        {
            // The parameter shadows the field, so this. is needed to assign the field.
            this.DrawString = DrawString;
        }
        #endregion

        /// <summary>
        /// 行描画名
        /// </summary>
        public string DrawString = string.Empty;


        /// <summary>
        /// 行に位置づくオブジェクト群
        /// </summary>
        public List<RectangularGraphColumnItem> rectangularGraphColumnItem = new List<RectangularGraphColumnItem>();

    }
}
