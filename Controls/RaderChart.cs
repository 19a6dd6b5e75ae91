/*
 * Draws a six-axis radar chart of scores. A translucent grey polygon of averages sits behind a
 * bold outline of the current marks, with gridlines, axis names and per-axis score captions. The
 * Marks and AvgMarks setters clamp negative values to zero and invalidate; OnPaint passes the
 * current state to the static DrawRaderChart, which can also draw on any Graphics. In Relative
 * mode the scale grows to the largest value, rounded up to hundreds, and the chart shows
 * concentric colored grade bands and a letter grade per score. Absolute mode fixes the scale at
 * 100 over one plain background.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Controls2;

namespace Controls
{
    /// <summary>
    /// 評価点をレーダーチャートで表示するコントロールです。
    /// </summary>
    public class RaderChart : System.Windows.Forms.Control
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// These values are shown until Marks is set. The array needs at least six entries, one per
        /// axis in the order of the axis names, because DrawRaderChart indexes 0 to 5.
        /// </summary>
        private int[] marks = new int[6] { 100, 90, 89, 40, 39, 0 };
        /// <summary>
        /// This array has the same six-entry requirement as marks.
        /// </summary>
        private int[] avgMarks = new int[6] { 80, 70, 60, 50, 40, 30 };
        private RaderChartType raderChartType = RaderChartType.Relative;

		public RaderChart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // DoubleBuffer draws into an off-screen buffer, so the many layered fills do not
            // flicker while painting.
            base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
		}

        /// <summary>
        /// Clean up any resources being used.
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

        private void InitializeComponent()
        {
            this.Resize += new EventHandler(RaderChart_Resize);
        }

        public int[] Marks
        {
            get { return this.marks; }
            set
            {
                // The caller's array is stored, not copied, and is clamped in place, so the caller
                // sees negative values changed to 0. A null value throws at Length.
                this.marks = value;
                for (int i = 0; i < this.marks.Length; i++)
                {
                    this.marks[i] = Math.Max(this.marks[i], 0);
                }
                this.Invalidate();
            }
        }

        public int[] AvgMarks
        {
            get { return this.avgMarks; }
            set
            {
                // Like Marks, this stores and clamps the caller's array in place.
                this.avgMarks = value;
                for (int i = 0; i < this.avgMarks.Length; i++)
                {
                    this.avgMarks[i] = Math.Max(this.avgMarks[i], 0);
                }
                this.Invalidate();
            }
        }

        public RaderChartType RaderChartType
        {
            get
            {
                return this.raderChartType;
            }
            set
            {
                this.raderChartType = value;
                this.Invalidate();
            }
        }


        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            RaderChart.DrawRaderChart(pe.Graphics, this.Font, this.Width, this.Height, this.raderChartType, this.marks, this.avgMarks);
            base.OnPaint(pe);
        }

        private static PointF GetPoint(float mark, float maxMark, PointF min, PointF max)
        {
            // This interpolates linearly from min (the center) to max (the axis end) by mark /
            // maxMark. For example, mark 50 with maxMark 200 lands a quarter of the way out.
            return new PointF(
                min.X + (max.X - min.X) * mark / maxMark,
                min.Y + (max.Y - min.Y) * mark / maxMark
                );
        }

        private void RaderChart_Resize(object sender, System.EventArgs e)
        {
            // The chart geometry comes from Width and Height, so every resize needs a full redraw.
            this.Invalidate();
        }


        /// <summary>
        /// レーダーチャートの描画を行う関数。
        /// </summary>
        /// <param name="g">グラフィックスオブジェクト</param>
        public static void DrawRaderChart(Graphics g, Font font, int w, int h, Controls2.RaderChartType type, int[] marks, int[] average)
        {
            // Starting at 1 makes all-zero data still round up to a scale of 100.
            int max = 1;
            if (type == RaderChartType.Absolute)
            {
                max = 100;
            }
            else
            {
                foreach (int mark in marks)
                {
                    max = Math.Max(max, mark);
                }
                foreach (int ave in average)
                {
                    max = Math.Max(max, ave);
                }
            }
            // This rounds up to a multiple of 100: a top value of 130 gives 200, 100 stays 100,
            // and 1 gives 100.
            max = ((int)Math.Ceiling(max / 100.0)) * 100;


            // colors[i] fills band i and also marks the grade letter 'A' + i.
            Color[] colors = {
                  Color.FromArgb(200,200,255),Color.FromArgb(200,255,200)
                , Color.FromArgb(255,255,200),Color.FromArgb(255,228,200)
                , Color.FromArgb(255,200,200)
                                 };
            // These are the outer edges of the grade bands in score units, outermost first, so A
            // reaches 100 and E reaches 39. They are scaled against max, so when max is 200 the
            // bands fill only the inner half.
            float[] cutoffs = { 100, 89, 79, 59, 39 };
            string[] marketNames = { "速度超過"
                                         , "急加速"
                                         , "急減速"
                                         , "急ハンドル"
                                         , "アイドリング"
                                         , "長時間運転"
                                         };
            // The height of one text line is the unit used for the margins and caption offsets.
            float size = g.MeasureString("a", font).Height;
            // The radius leaves two text lines above and below the chart for labels: h = 300 with
            // a 12-pixel line gives a radius of 126.
            float radius = h / 2f - size * 2;
            PointF center = new PointF(w / 2f, h / 2f);

            float radius2 = (float)Math.Sqrt(3.0);
            // The hexagon vertices run clockwise from the top in 60-degree steps, with sqrt(3)/2
            // as the horizontal factor. The seventh point repeats the first so DrawLines closes
            // the ring. The top and bottom Y values are truncated to whole pixels.
            PointF[] points = { new PointF(center.X, (int)(center.Y - radius))
                                      , new PointF(center.X + radius * radius2 / 2, center.Y - radius / 2)
                                      , new PointF(center.X + radius * radius2 / 2, center.Y + radius / 2)
                                      , new PointF(center.X, (int)(center.Y + radius))
                                      , new PointF(center.X - radius * radius2 / 2, center.Y + radius / 2)
                                      , new PointF(center.X - radius * radius2 / 2, center.Y - radius / 2)
                                      , new PointF(center.X, (int)(center.Y - radius))};
            // Each label anchor sits outside its vertex. The top name is centered two lines above,
            // the bottom name is centered below, right-side names start 5 pixels to the right, and
            // left-side names end 5 pixels to the left.
            PointF[] pointtag = {
                                       new PointF(points[0].X - g.MeasureString(marketNames[0], font).Width / 2, points[0].Y - size * 2),
                                       new PointF(points[1].X + 5, points[1].Y - size),
                                       new PointF(points[2].X + 5, points[2].Y - size),
                                       new PointF(points[3].X - g.MeasureString(marketNames[3], font).Width / 2, points[3].Y),
                                       new PointF(points[4].X - g.MeasureString(marketNames[4], font).Width - 5, points[4].Y - size),
                                       new PointF(points[5].X - g.MeasureString(marketNames[5], font).Width - 5, points[5].Y - size)};
            // This gives one point type per vertex for the six-point paths filled below.
            byte[] pointtype = {
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line,
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line,
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line,
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line,
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line,
                                       (byte)System.Drawing.Drawing2D.PathPointType.Line};

            if (type == RaderChartType.Relative)
            {
                // The bands are filled from the largest cutoff down, so each smaller hexagon
                // covers the middle of the one before and leaves colored rings.
                for (int level = 0; level < 5; level++)
                {
                    PointF[] points2 = new PointF[6];

                    for (int i = 0; i < 6; i++)
                    {
                        points2[i] = GetPoint(cutoffs[level], max, center, points[i]);
                    }

                    using (Brush brush = new SolidBrush(colors[level]))
                    {
                        using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(points2, pointtype))
                        using (Region rgn = new Region(path))
                        {
                            g.FillRegion(brush, rgn);
                        }
                    }
                }
            }
            else
            {
                // Absolute mode fills the whole hexagon with one color and no bands.
                PointF[] points2 = new PointF[6];
                for (int i = 0; i < 6; i++)
                {
                    points2[i] = points[i];
                }

                using (Brush brush = new SolidBrush(Color.FromArgb(192, 220, 255)))
                {
                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(points2, pointtype))
                    using (Region rgn = new Region(path))
                    {
                        g.FillRegion(brush, rgn);
                    }
                }
            }



            for (int level = 0; level < 5; level++)
            {
                // This uses integer arithmetic, and since max is a multiple of 100 the results are
                // exact. For max 200 the rings are at 200, 160, 120, 80 and 40.
                float cutoff = (5 - level) * max / 5;
                PointF[] points2 = new PointF[7];

                for (int n = 0; n < 7; n++)
                {
                    points2[n] = RaderChart.GetPoint(cutoff, max, center, points[n]);
                }

                g.DrawLines(Pens.Gray, points2);

                string str = String.Format("{0}", cutoff);
                // Each ring's value is printed just left of its top vertex.
                g.DrawString(str, font, System.Drawing.Brushes.Black, points2[0].X - g.MeasureString(str, font).Width, points2[0].Y);
            }

            // Three diameters join opposite vertices and form the six spokes.
            g.DrawLine(Pens.Gray, points[0], points[3]);
            g.DrawLine(Pens.Gray, points[1], points[4]);
            g.DrawLine(Pens.Gray, points[2], points[5]);

            {
                PointF[] points2 = new PointF[6];
                for (int i = 0; i < 6; i++)
                {
                    points2[i] = RaderChart.GetPoint(average[i], max, center, points[i]);
                }

                // Alpha 128 lets the bands and gridlines show through the average polygon.
                using (Brush brush = new SolidBrush(Color.FromArgb(128, 128, 128, 128)))
                {
                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(points2, pointtype))
                    using (Region rgn = new Region(path))
                    {
                        g.FillRegion(brush, rgn);
                    }
                }
            }

            {
                PointF[] points2 = new PointF[7];

                for (int n = 0; n < 6; n++)
                {
                    float cutoff = marks[n];
                    points2[n] = RaderChart.GetPoint(cutoff, max, center, points[n]);

                    char level = ' ';
                    Color col = Color.Black;
                    // The search runs from E up, and the first cutoff at or above the score wins.
                    // A score of 75 fails 39 and 59, then matches 79, so it gets 'C'. A score
                    // above 100 matches nothing and keeps a blank grade.
                    for (int i = 4; i >= 0; i--)
                    {
                        if (cutoff <= cutoffs[i])
                        {
                            level = (char)('A' + i);
                            col = colors[i];
                            break;
                        }
                    }

                    g.DrawString(marketNames[n], font, System.Drawing.Brushes.Black, pointtag[n]);
                    // The caption reads, for example, "75点(C)" in Relative mode and "75点" in
                    // Absolute mode.
                    string str = String.Format("{0}点", cutoff);
                    if (type == RaderChartType.Relative)
                        str += String.Format("({0})", level);
                    float strw1 = g.MeasureString(str, font).Width;
                    float strw2 = g.MeasureString(marketNames[n], font).Width;
                    // The caption box sits one line below the name. When the name is wider, the
                    // box shifts right by the width difference so the caption ends level with the
                    // name.
                    RectangleF rect = new RectangleF(pointtag[n].X + Math.Max(0, strw2 - strw1), pointtag[n].Y + size, strw1, size);
                    if (type == RaderChartType.Relative)
                    {
                        using (Brush brush = new SolidBrush(col))
                        {
                            g.FillRectangle(brush, rect);
                        }
                    }
                    g.DrawString(str, font, System.Drawing.Brushes.Black, rect.Location);
                }
                // Closing the outline needs the repeated first point. The bevel join keeps sharp
                // corners from drawing long spikes.
                points2[6] = points2[0];
                Pen pen = new Pen(Color.Black, 2.0f);
                pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                g.DrawLines(pen, points2);
                pen.Dispose();
            }
        }
    }
}
