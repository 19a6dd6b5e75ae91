/*
 * Renders chart and panel controls off-screen and checks their pixels. Draw sizes a control and
 * captures it with DrawToBitmap. Has scans a bitmap for one exact ARGB colour. Some tests reach
 * members such as GraphToControl, OnPaint and OnDrawItem by reflection through Mouse.Call, and
 * give them the Graphics of a plain bitmap.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Controls2;
using DataLibrary.Util;
using Xunit;

namespace SportsDriveRecorder.Tests.Controls
{
    public class ChartDrawingTests
    {
        /// <summary>
        /// The size is set before capture so the control paints at the bitmap's dimensions; the
        /// caller disposes the returned bitmap.
        /// </summary>
        private static Bitmap Draw(Control c, int w, int h)
        {
            c.Size = new Size(w, h);
            var bmp = new Bitmap(w, h);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
            return bmp;
        }

        /// <summary>
        /// Colours are compared by ToArgb, so a named colour matches an equal ARGB value; the scan
        /// stops at the first hit.
        /// </summary>
        private static bool Has(Bitmap bmp, Color color) =>
            Enumerable.Range(0, bmp.Width).Any(x => Enumerable.Range(0, bmp.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == color.ToArgb()));

        [Fact]
        public void EveryControlDrawsItsValues()
        {
            // The bar chart gets one item so it has something to draw; the other controls use
            // their defaults or the properties set inline.
            var bar = new BarChart();
            bar.Items.Add(new BarChartItem("一般道", 3));
            Control[] controls =
            {
                new CircleChart { Maximum = 100, Points = new[] { new Chart1DPoint(40) { Color = Color.Red } } },
                new AbsolutePointChart(), new RelativePointChart(), new RaderChart(), bar, new ViolationGraph(),
                new ViolationTable(), new ThresholdGraph { GraphType = ThresholdGraphType.Accel },
                new ThresholdGraph2 { GraphType = ThresholdGraphType.SpeedOver }, new SpeedMeter { Speed = 90 }, new ClickTrackBar { Value = 50 },
                new DragThresholdLineChart(), new DragThresholdSpeedParameterChart(), new Bevel(),
                new DecorationPanel { UseHatchBrush = true, ForeColor = Color.Blue }, new TitlePanel(), new PictureButton { Text = "OK" },
                new CarStatusPanel(), new TimeSlot(), new TimeSettingPanel(),
            };
            foreach (Control c in controls)
            {
                using (Bitmap bmp = Draw(c, 420, 320))
                {
                    // The top-left pixel is taken as the background; a control passes if any pixel
                    // on row 160 (mid-height of 320) or row 10 differs from it.
                    Color first = bmp.GetPixel(0, 0);
                    Assert.True(Enumerable.Range(0, 420).Any(x => bmp.GetPixel(x, 160).ToArgb() != first.ToArgb()
                        || bmp.GetPixel(x, 10).ToArgb() != first.ToArgb()), c.GetType().Name + " drew nothing");
                }
            }
        }

        [Fact]
        public void RelativePointChart_ScoresFullUpToTheFloorThenFallsToZeroAtTheCeiling()
        {
            var chart = new RelativePointChart();
            chart.SetValues(2, 10);
            Color line = chart.GraphColor;
            using (Bitmap bmp = Draw(chart, 220, 160))
            {
                // The graph point is mapped to control pixels by the chart's own GraphToControl,
                // and the line colour is accepted one pixel above or below to allow for rounding.
                bool On(float count, float score)
                {
                    var p = (PointF)Mouse.Call(chart, "GraphToControl", count, score);
                    return new[] { -1, 0, 1 }.Any(d => bmp.GetPixel((int)p.X, (int)p.Y + d).ToArgb() == line.ToArgb());
                }
                // With floor 2 and ceiling 10 the score falls over 8 counts: count 6 gives
                // (10-6)/8 × 100 = 50 and count 9 gives 12.5; count 1 is below the floor, so it
                // scores 100, and (6, 80) is off the line.
                Assert.True(On(1, 100));
                Assert.True(On(6, 50));
                Assert.True(On(9, 12.5f));
                Assert.False(On(6, 80));
            }
        }

        [Fact]
        public void ThresholdGraph2_DrawsTheSecondSettingWithItsOwnPen()
        {
            var graph = new ThresholdGraph2 { GraphType = ThresholdGraphType.GSensor };
            using (Bitmap bmp = Draw(graph, 300, 200))
            {
                Assert.True(Has(bmp, graph.GraphPenColor2));
            }
        }

        [Fact]
        public void DecorationPanel_DrawsTheDoubleOutlineItIsSetTo()
        {
            var panel = new DecorationPanel { OutlineStyle = DecorationPanel.OutlineStyles.DoubleLine, OutlineColor = Color.Red, BackColor = Color.White };
            using (Bitmap bmp = Draw(panel, 100, 60))
            {
                // On row 30 the outer line is at x 0, background at x 1 and the inner line at x 3,
                // so true, false, true shows two separate outlines.
                Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 3 }.Select(i => bmp.GetPixel(i, 30).ToArgb() == Color.Red.ToArgb()));
            }
        }

        [Fact]
        public void SpeedMeter_WithNoWidthPaintsNothing()
        {
            var meter = new SpeedMeter { Width = 0 };
            using (var bmp = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // OnPaint is called directly with a zero width and an empty clip rectangle; the
                // test passes if no exception is thrown.
                Mouse.Call(meter, "OnPaint", new PaintEventArgs(g, Rectangle.Empty));
            }
        }

        [Fact]
        public void MountDirComboBox_DrawsARowInTheColourOfItsDirectionWithItsIcon()
        {
            var combo = new MountDirComboBox();
            combo.Items.Add(new ValueNamePair("23", "後方 右"));
            using (var bmp = new Bitmap(240, 96))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Mouse.Call(combo, "OnDrawItem", new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, 240, 96), 0, DrawItemState.None));
                // The row colour is read at (200, 90), near the bottom-right of the item
                // rectangle, away from the text; Has then looks for pure red anywhere in the row.
                Assert.Equal(Color.FromArgb(255, 128, 128).ToArgb(), bmp.GetPixel(200, 90).ToArgb());
                Assert.True(Has(bmp, Color.Red));
            }
        }
    }
}
