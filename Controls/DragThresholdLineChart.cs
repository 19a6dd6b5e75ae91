/*
 * Draws one threshold-setting chart at a time and lets the mouse move its threshold lines. Setting
 * ChartType runs initChart, which loads the line lists, their drag bounds and snap steps, and the
 * data rectangle globalArea. Every paint runs Draw, which draws the threshold lines, then the
 * curves and labels for the current type, then the axes, and converts data values to pixels inside
 * chartArea through the Convert methods. MouseDown hit-tests the lines and records which list and
 * index is held. MouseMove passes the pointer to Drag, which snaps, clamps, stores the value,
 * raises ValueChanged and repaints, and MouseUp ends the drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Controls2;

namespace Controls
{
	/// <summary>
	/// Vertical lines live in rowDragLines as x values and horizontal lines in colDragLines as y
	/// values. Drag bounds every line by its neighbours, so each list stays in the order it starts
	/// in. The drawing code for the current type reads entry [0], and also [1] for SpeedOver, so
	/// those entries must exist whenever the control paints.
	/// </summary>
	public class DragThresholdLineChart : Abstract2DChart
	{
		/// <summary>
		/// initChart runs first so that the lists, bounds and globalArea match the default Accel
		/// type before the mouse handlers are attached. The field initializers have already created
		/// both lists by this point.
		/// </summary>
		public DragThresholdLineChart()
		{
			initChart();
			InitializeComponent();
		}

		#region Fields

		/// <summary>
		/// True from a MouseDown that hits a line until MouseUp. While it is true, MouseMove moves
		/// that line instead of updating the cursor.
		/// </summary>
		private bool isDragging = false;
		/// <summary>
		/// Set as a side effect of GetThresholdLineIndex: true when the last hit was a vertical
		/// line from rowDragLines, false for a horizontal one. Drag relies on the value left by
		/// MouseDown, and that value stays put because MouseMove does not hit-test during a drag.
		/// </summary>
		private bool isRowLine;

		/// <summary>
		/// Pixel rectangle that the data area is mapped onto; by default it covers x 20..320 and y
		/// 20..170.
		/// </summary>
		private Rectangle chartArea = new Rectangle(20, 20, 300, 150);
		/// <summary>
		/// Data-space rectangle shown inside chartArea. Y is the lowest value, so Y maps to the
		/// bottom pixel row and Y+Height to the top. initChart overwrites this default for every
		/// type except GSensor and GSensorStrong.
		/// </summary>
		private RectangleF globalArea = new RectangleF(-1, -10, 5, 50);
		/// <summary>
		/// Entries are unboxed with (float), so anything stored here must be a boxed float; a boxed
		/// int or double throws InvalidCastException on the next paint or hit test.
		/// </summary>
		private System.Collections.ArrayList rowDragLines = new System.Collections.ArrayList();
		private System.Collections.ArrayList colDragLines = new System.Collections.ArrayList();
		/// <summary>
		/// Hit-test tolerance in pixels on each side of a line, not the width of the drawn pen.
		/// </summary>
		private int dragLineWidth = 2;

		private ThresholdGraphType chartType = ThresholdGraphType.Accel;

		private Color frameColor = Color.FromArgb(128, 128, 128);
		private Color thresholdLineColor = Color.FromArgb(220, 220, 220);
		private Color highLegendColor = Color.FromArgb(241, 133, 139);
		private Color middleLegendColor = Color.FromArgb(138, 200, 150);
		private Color lowLegendColor = Color.FromArgb(128, 166, 200);

		private float rowDragLineMin = 1;
		private float rowDragLineMax = 3;
		private float colDragLineMin = 5;
		private float colDragLineMax = 30;
		/// <summary>
		/// Snap steps used by Drag: a line's value is rounded to a multiple of its step before it
		/// is clamped.
		/// </summary>
		private float rowDragLineMoveUnit = 1.0f;
		private float colDragLineMoveUnit = 1.0f;

		/// <summary>
		/// Index of the line being dragged, in rowDragLines or colDragLines as chosen by isRowLine;
		/// it stays -1 until the first hit.
		/// </summary>
		private int draggingThresholdLineIndex = -1;

		/// <summary>
		/// These values only shape the Swerve reference curves: the three plateau heights and the
		/// plateau length SwerveDetectSpan in DrawChartSwerve. They are not tied to the draggable
		/// lines.
		/// </summary>
		public float SwerveThresholdLow = 0.5f;
		public float SwerveThresholdNormal = 0.45f;
		public float SwerveThresholdHigh = 0.4f;
		public float SwerveDetectSpan = 500.0f;

		#endregion

		#region Public method/Event

		/// <summary>
		/// Raised from Drag with the list kind and the index of the moved line; the new value is
		/// read from RowDragLines or ColDragLines.
		/// </summary>
		public event DragControlEventHandler ValueChanged;

		#endregion

		#region Public property

		/// <summary>
		/// 描画エリア(ピクセル位置)を取得または設定する。
		/// </summary>
		public Rectangle ChartArea
		{
			get{ return this.chartArea; }
			// Does not repaint. The new rectangle takes effect for hit testing at once and for
			// drawing on the next paint.
			set{ this.chartArea = value; }
		}

		/// <summary>
		/// チャートの種類を取得または設定する。
		/// </summary>
		public ThresholdGraphType ChartType
		{
			get{ return this.chartType; }
			// Reinitializing discards any dragged positions and custom bounds. Refresh then
			// repaints at once with the default lines for the new type.
			set 
			{
				this.chartType = value;
				this.initChart();
				this.Refresh();
			}
		}

		/// <summary>
		/// 横のドラッギングラインを取得または設定する。
		/// </summary>
		public System.Collections.ArrayList RowDragLines
		{
			get{ return this.rowDragLines; }
			// Replaces the list object itself. The drawing code still indexes [0], and [1] for
			// SpeedOver, so a shorter list throws on the next paint.
			set{ this.rowDragLines = value; }
		}

		/// <summary>
		/// 縦のドラッギングラインを取得または設定する。
		/// </summary>
		public System.Collections.ArrayList ColDragLines
		{
			get{ return this.colDragLines; }
			set{ this.colDragLines = value; }
		}

		/// <summary>
		/// 横ドラッグラインの最大値を取得または設定する。
		/// </summary>
		public float RowDragLineMax
		{
			get{ return this.rowDragLineMax; }
			// Bounds set through these properties last only until the next ChartType assignment,
			// because initChart rewrites them.
			set{ this.rowDragLineMax = value; }
		}

		/// <summary>
		/// 横ドラッグラインの最小値を取得または設定する。
		/// </summary>
		public float RowDragLineMin
		{
			get{ return this.rowDragLineMin; }
			set{ this.rowDragLineMin = value; }
		}

		/// <summary>
		/// 縦ドラッグラインの最大値を取得または設定する。
		/// </summary>
		public float ColDragLineMax
		{
			get{ return this.colDragLineMax; }
			set{ this.colDragLineMax = value; }
		}

		/// <summary>
		/// 縦ドラッグラインの最小値を取得または設定する。
		/// </summary>
		public float ColDragLineMin
		{
			get{ return this.colDragLineMin; }
			set{ this.colDragLineMin = value; }
		}
		
		#endregion

		#region Chart initialize

		/// <summary>
		/// Each case clears and refills both lists, so line values never carry over from the
		/// previous type. It then sets the bounds and snap step for each direction and the visible
		/// data range. Drag clamps only the line being moved, so each default value must already
		/// lie inside its bounds. For example, Accel shows x from -0.2 to 3.2 and y from -1 to 31,
		/// with one vertical line at 1 and one horizontal line at 12.
		/// </summary>
		private void initChart()
		{
			switch (this.chartType)
			{
				case ThresholdGraphType.Accel:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(1.0f);
					this.rowDragLineMin = 1;
					this.rowDragLineMax = 3;
					this.rowDragLineMoveUnit = 1.0f;

					this.colDragLines.Clear();
					this.colDragLines.Add(12.0f);
					this.colDragLineMin = 5;
					this.colDragLineMax = 30;
					this.colDragLineMoveUnit = 1.0f;

					this.globalArea.X = -0.2f;
					this.globalArea.Y = -1;
					this.globalArea.Width = 3.4f;
					this.globalArea.Height = 32;
					
					break;
				
				case ThresholdGraphType.Decel:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(1.0f);
					this.rowDragLineMin = 1;
					this.rowDragLineMax = 3;
					this.rowDragLineMoveUnit = 1.0f;

					this.colDragLines.Clear();
					// Decel mirrors Accel below zero: the horizontal line and its bounds are
					// negative, and the visible y range runs from -31 to 1.
					this.colDragLines.Add(-12.0f);
					this.colDragLineMin = -30;
					this.colDragLineMax = -5;
					this.colDragLineMoveUnit = 1.0f;

					this.globalArea.X = -0.2f;
					this.globalArea.Y = -31;
					this.globalArea.Width = 3.4f;
					this.globalArea.Height = 32;

					break;

				case ThresholdGraphType.SpeedOver:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(30.0f);
					this.rowDragLineMin = 1;
					this.rowDragLineMax = 60;
					this.rowDragLineMoveUnit = 1.0f;

					this.colDragLines.Clear();
					// SpeedOver has two horizontal lines. Index 0 must start below index 1 because
					// Drag bounds each line by its neighbour, and DrawChartSpeedOver draws index 1
					// as the upper, red layer.
					this.colDragLines.Add(80.0f);
					this.colDragLines.Add(100.0f);
					this.colDragLineMin = 50;
					this.colDragLineMax = 180;
					this.colDragLineMoveUnit = 1.0f;

					this.globalArea.X = -5;
					this.globalArea.Y = 0;
					this.globalArea.Width = 70;
					this.globalArea.Height = 200;
					
					break;
				
				case ThresholdGraphType.Swerve:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(500.0f);
					this.rowDragLineMin = 100;
					this.rowDragLineMax = 3000;
					// Coarse and fine steps: the vertical line moves in jumps of 100 and the
					// horizontal one in steps of 0.01.
					this.rowDragLineMoveUnit = 100.0f;

					this.colDragLines.Clear();
					this.colDragLines.Add(0.45f);
					this.colDragLineMin = 0.1f;
					this.colDragLineMax = 5.0f;
					this.colDragLineMoveUnit = 0.01f;

					this.globalArea.X = -100;
					this.globalArea.Y = 0;
					this.globalArea.Width = 3500;
					this.globalArea.Height = 3.8f;
					
					break;
				
				case ThresholdGraphType.Engine:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(30.0f);
					this.rowDragLineMin = 1;
					this.rowDragLineMax = 60;
					this.rowDragLineMoveUnit = 1.0f;

					this.colDragLines.Clear();
					this.colDragLines.Add(5000.0f);
					this.colDragLineMin = 100;
					this.colDragLineMax = 8000;
					this.colDragLineMoveUnit = 100.0f;

					this.globalArea.X = -5;
					this.globalArea.Y = 0;
					this.globalArea.Width = 70;
					this.globalArea.Height = 8020;

					break;

				case ThresholdGraphType.LongRun:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(240.0f);
					this.rowDragLineMin = 60;
					this.rowDragLineMax = 720;
					this.rowDragLineMoveUnit = 10.0f;

					// No horizontal line is added, so these col bounds and this step are only
					// reached if a line is later added through ColDragLines.
					this.colDragLines.Clear();
					this.colDragLineMin = 0.5f;
					this.colDragLineMax = 0.5f;
					this.colDragLineMoveUnit = 0.01f;

					this.globalArea.X = -100;
					this.globalArea.Y = 0;
					this.globalArea.Width = 960;
					this.globalArea.Height = 2.8f;

					break;

				case ThresholdGraphType.Idling:
					this.rowDragLines.Clear();
					this.rowDragLines.Add(5.0f);
					this.rowDragLineMin = 2;
					this.rowDragLineMax = 720;
					this.rowDragLineMoveUnit = 1.0f;

					// Only the list is cleared here. The col bounds and step keep the values left
					// by whichever type was set before.
					this.colDragLines.Clear();

					this.globalArea.X = -10;
					this.globalArea.Y = 0;
					this.globalArea.Width = 55;
					this.globalArea.Height = 2.8f;

					break;

				// These types leave the lists, bounds and globalArea as the previous type set
				// them, and DrawChartLine draws no curve for them.
				case ThresholdGraphType.GSensor:
				case ThresholdGraphType.GSensorStrong:
					break;

				default:
					break;
			}
		}

		#endregion

		#region Paint

		/// <summary>
		/// The order sets the stacking: threshold lines at the back, then the curves and labels for
		/// the type, then the axes on top.
		/// </summary>
		public override void Draw(Graphics g)
		{
			this.DrawDragLines(g);
			this.DrawChartLine(g);
			this.DrawFrame(g);
		}

		/// <summary>
		/// Each vertical line spans the full data height and each horizontal line the full data
		/// width, so every line reaches the axes whatever its value.
		/// </summary>
		private void DrawDragLines(Graphics g)
		{
			using (Pen lp = new Pen(this.thresholdLineColor))
			{
				for (int i=0; i<this.rowDragLines.Count; i++)
				{
					this.DrawLine(g, lp, (float)this.rowDragLines[i], this.globalArea.Y, (float)this.rowDragLines[i], this.globalArea.Y + this.globalArea.Height);
				}
				for (int i=0; i<this.colDragLines.Count; i++)
				{
					this.DrawLine(g, lp, this.globalArea.X, (float)this.colDragLines[i], this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[i]);
				}
			}
		}

		/// <summary>
		/// Dispatches on ChartType. GSensor, GSensorStrong and unknown values draw nothing beyond
		/// the threshold lines and the axes.
		/// </summary>
		private void DrawChartLine(Graphics g)
		{
			switch (this.ChartType)
			{
				case ThresholdGraphType.Accel:
					this.DrawChartAccel(g);
					break;
				
				case ThresholdGraphType.Decel:
					this.DrawChartDecel(g);
					break;

				case ThresholdGraphType.SpeedOver:
					this.DrawChartSpeedOver(g);
					break;

				case ThresholdGraphType.Swerve:
					this.DrawChartSwerve(g);
					break;

				case ThresholdGraphType.Engine:
					this.DrawChartEngine(g);
					break;

				case ThresholdGraphType.LongRun:
					this.DrawChartLongRun(g);
					break;

				case ThresholdGraphType.Idling:
					this.DrawChartIdling(g);
					break;

				case ThresholdGraphType.GSensor:
				case ThresholdGraphType.GSensorStrong:
					break;

				default:
				break;
			}
		}

		/// <summary>
		/// Draws orange vertical lines at time 0 and at the dragged time. Three reference S-curves
		/// rise from the origin to 15, 13 and 10 at x=1 and then stay flat. A thick red input curve
		/// rises from the origin to (rowDragLines[0], colDragLines[0]) and stays flat to the right
		/// edge. The method then labels the time span along the top and the value height along the
		/// right edge.
		/// </summary>
		private void DrawChartAccel(Graphics g)
		{
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
				this.DrawLine(g, p, this.globalArea.X, (float)this.colDragLines[0], 
					this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[0]);
			}
			#endregion
			#region scale 1
			using (Pen p = new Pen(this.lowLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = 15.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region Scale 2
			using (Pen p = new Pen(this.middleLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = 13.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region Scale 3
			using (Pen p = new Pen(this.highLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = 10.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region 入力ライン
			using (Pen p = new Pen(Color.Red))
			{
				p.Width = 3;

				float xx2 = (float)this.rowDragLines[0];
				float yy2 = (float)this.colDragLines[0];

				// The input line starts flat at zero from the left edge, so it reads as a baseline
				// before the rise.
				this.DrawLine(g, p, this.globalArea.X, 0, 0, 0);
				this.DrawBezier(g, p, 0, 0, xx2, yy2);
				this.DrawLine(g, p, xx2, yy2, this.globalArea.X + this.globalArea.Width, yy2);
			}
			#endregion
			using (SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				#region 時間テキスト
				// Formatted with one decimal, for example 1.0 followed by the unit suffix, and
				// centred over the midpoint between 0 and the time line.
				string str = string.Format("{0}秒", ((float)this.rowDragLines[0]).ToString("0.0"));
				SizeF size = g.MeasureString(str, this.Font);
				// ConvertYFromGlobal(Y+Height) is the top pixel row of chartArea. The arrow
				// therefore sits 5 pixels inside the top edge and the text 10 pixels inside, below
				// the arrow; with the default chartArea these are y=25 and y=30.
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5 + 5);
				#endregion
				#region 時間矢印
				// DrawArrow takes pixel coordinates, so both ends are converted here. The arrow
				// spans from time 0 to the dragged time, with a head at each end.
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(0),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5,
					this.ConvertXFromGlobal((float)this.rowDragLines[0]),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5);
				#endregion
			}
			using (SolidBrush sb = new SolidBrush(Color.Red))
			{
				#region 速度テキスト
				string str = string.Format("{0}km/h", ((float)this.colDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				// "- (-5) - 10" nets to -5, so the right-aligned text ends 5 pixels left of the
				// right edge, where the value arrow is drawn. Vertically the text is centred at
				// half the threshold value.
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width)
					- (-5)
					- 10
					- size.Width,
					this.ConvertYFromGlobal((float)this.colDragLines[0] / 2)
					- size.Height / 2);
				#endregion
				#region 速度矢印
				// Vertical arrow from the zero line up to the threshold value, 5 pixels inside the
				// right edge.
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal(0),
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal((float)this.colDragLines[0]));
				#endregion
			}
		}
		
		/// <summary>
		/// Uses the same layout as DrawChartAccel, mirrored below zero: the reference curves fall
		/// to -15, -13 and -10. The time arrow and its label sit at the bottom of the area because
		/// the curves fill the lower part.
		/// </summary>
		private void DrawChartDecel(Graphics g)
		{
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
				this.DrawLine(g, p, this.globalArea.X, (float)this.colDragLines[0], 
					this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[0]);
			}
			#endregion
			#region scale 1
			using (Pen p = new Pen(this.lowLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = -15.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region Scale 2
			using (Pen p = new Pen(this.middleLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = -13.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region Scale 3
			using (Pen p = new Pen(this.highLegendColor))
			{
				p.Width = 1;
				float x2 = 1.0f, y2 = -10.0f;
				this.DrawBezier(g, p, 0, 0, x2, y2);
				this.DrawLine(g, p, x2, y2, this.globalArea.X + this.globalArea.Width, y2);
			}
			#endregion
			#region 入力ライン
			using (Pen p = new Pen(Color.Red))
			{
				p.Width = 3;

				float xx2 = (float)this.rowDragLines[0];
				float yy2 = (float)this.colDragLines[0];

				this.DrawLine(g, p, this.globalArea.X, 0, 0, 0);
				this.DrawBezier(g, p, 0, 0, xx2, yy2);
				this.DrawLine(g, p, xx2, yy2, this.globalArea.X + this.globalArea.Width, yy2);
			}
			#endregion
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				#region 時間テキスト
				string str = string.Format("{0}秒", ((float)this.rowDragLines[0]).ToString("0.0"));
				SizeF size = g.MeasureString(str, this.Font);
				// ConvertYFromGlobal(Y) is the bottom pixel row. The arrow is 8 pixels above it,
				// and the text sits a further 5 pixels plus its own height above the arrow.
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y) - 8 - size.Height - 5);
				#endregion
				#region 時間矢印
				this.DrawArrow(g, sb.Color, 
					this.ConvertXFromGlobal(0), 
					this.ConvertYFromGlobal(this.globalArea.Y) - 8, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0]), 
					this.ConvertYFromGlobal(this.globalArea.Y) - 8);
				#endregion
			}
			using(SolidBrush sb = new SolidBrush(Color.Red))
			{
				#region 速度テキスト
				string str = string.Format("{0}km/h", ((float)this.colDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				// Half of a negative value centres the label between the zero line and the
				// threshold line below it.
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width)
					- (-5)
					- 10
					- size.Width,
					this.ConvertYFromGlobal((float)this.colDragLines[0] / 2)
					- size.Height / 2);
				#endregion
				#region 速度矢印
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal(0),
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal((float)this.colDragLines[0]));
				#endregion
			}
		}
		
		/// <summary>
		/// The reference curves here are trapezoids: flat at zero, a 30-unit ramp up to the plateau
		/// height at x=0, a plateau out to SwerveDetectSpan, then a 30-unit ramp back down. The red
		/// input line has the same shape using the dragged time and threshold, but its plateau is
		/// jagged and stays above the threshold.
		/// </summary>
		private void DrawChartSwerve(Graphics g)
		{
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
				this.DrawLine(g, p, this.globalArea.X, (float)this.colDragLines[0], 
					this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[0]);
			}
			#endregion
			#region scale 1
			using (Pen p = new Pen(this.lowLegendColor))
			{
				p.Width = 1;
				float x2 = this.SwerveDetectSpan, y2 = this.SwerveThresholdLow;
				this.DrawLine(g, p, this.globalArea.X, 0, -30, 0);
				this.DrawLine(g, p, -30, 0, 0, y2);
				this.DrawLine(g, p, 0, y2, x2, y2);
				this.DrawLine(g, p, x2, y2, x2 + 30, 0);
				this.DrawLine(g, p, x2 + 30, 0, this.globalArea.X + this.globalArea.Width, 0);
			}
			#endregion
			#region Scale 2
			using (Pen p = new Pen(this.middleLegendColor))
			{
				p.Width = 1;
				float x2 = this.SwerveDetectSpan, y2 = this.SwerveThresholdNormal;
				this.DrawLine(g, p, this.globalArea.X, 0, -30, 0);
				this.DrawLine(g, p, -30, 0, 0, y2);
				this.DrawLine(g, p, 0, y2, x2, y2);
				this.DrawLine(g, p, x2, y2, x2 + 30, 0);
				this.DrawLine(g, p, x2 + 30, 0, this.globalArea.X + this.globalArea.Width, 0);
			}
			#endregion
			#region Scale 3
			using (Pen p = new Pen(this.highLegendColor))
			{
				p.Width = 1;
				float x2 = this.SwerveDetectSpan, y2 = this.SwerveThresholdHigh;
				this.DrawLine(g, p, this.globalArea.X, 0, -30, 0);
				this.DrawLine(g, p, -30, 0, 0, y2);
				this.DrawLine(g, p, 0, y2, x2, y2);
				this.DrawLine(g, p, x2, y2, x2 + 30, 0);
				this.DrawLine(g, p, x2 + 30, 0, this.globalArea.X + this.globalArea.Width, 0);
			}
			#endregion
			#region 入力ライン
			using (Pen p = new Pen(Color.Red))
			{
				p.Width = 2;

				float xx2 = (float)this.rowDragLines[0];
				float yy2 = (float)this.colDragLines[0];

				// Jagged plateau points are placed every 20 x units, starting at 20.
				float cycle = 20.0f;
				float lastX = 0;
				float lastY = yy2;
				float currentX = lastX + cycle;
				float currentY = 0;
				// A new Random is created on every paint, so the jagged line changes on each
				// repaint, including each Refresh during a drag.
				Random rand = new Random();
				#region 閾値を超えない部分
				this.DrawLine(g, p, this.globalArea.X, 0, -30, 0);
				this.DrawLine(g, p, -30, 0, 0, yy2);
				#endregion
				#region 閾値を超えるまで
				// With xx2=500, points land at x=20, 40, ..., 480, giving 24 segments, and the
				// loop stops once currentX reaches 500. The closing segment below then returns to
				// the threshold at exactly xx2.
				while (currentX < xx2)
				{
					// Each point lies 0.05 to about 0.25 above the threshold. rand.Next(1000)
					// gives 0..999, which scales to 0..0.1998, and 0.05 is then added.
					currentY = yy2 + (float)rand.Next(1000) / 1000.0f * 0.2f + 0.05f;
					this.DrawLine(g, p, lastX, lastY, currentX, currentY);
					lastX = currentX;
					lastY = currentY;
					currentX += cycle;
				}

				this.DrawLine(g, p, lastX, lastY, xx2, yy2);
				#endregion
				#region 残り
				this.DrawLine(g, p, xx2, yy2, xx2 + 30, 0);
				this.DrawLine(g, p, xx2 + 30, 0, this.globalArea.X + this.globalArea.Width, 0);
				#endregion
			}
			#endregion
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				#region 時間テキスト
				// Shown with no decimals because the vertical line moves in steps of 100; the
				// suffix is a millisecond unit label.
				string str = string.Format("{0}ﾐﾘ秒", ((float)this.rowDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8 + 3 + 5);
				#endregion
				#region 時間矢印
				this.DrawArrow(g, sb.Color, 
					this.ConvertXFromGlobal(0), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0]), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8);
				#endregion
			}
			using(SolidBrush sb = new SolidBrush(Color.Red))
			{
				#region 速度テキスト
				// Two decimals match the 0.01 step of the horizontal line.
				string str = string.Format("{0}G", ((float)this.colDragLines[0]).ToString("0.00"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width)
					- (-5)
					- 10
					- size.Width,
					this.ConvertYFromGlobal((float)this.colDragLines[0] / 2)
					- size.Height / 2);
				#endregion
				#region 速度矢印
				this.DrawArrow(g, sb.Color, 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5, 
					this.ConvertYFromGlobal(0), 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5, 
					this.ConvertYFromGlobal((float)this.colDragLines[0]));
				#endregion
			}
		}
		
		/// <summary>
		/// Draws two reference profiles at 80 and 100 and two thick input profiles: blue for
		/// colDragLines[0] and red for colDragLines[1]. Each profile rises from 20 below its level
		/// at the left edge to its level at x=0, stays flat, and then eases down toward the right
		/// edge. The lower value is labelled on the right, the upper on the left, and the time span
		/// along the top.
		/// </summary>
		private void DrawChartSpeedOver(Graphics g)
		{
			Color layer1 = Color.Red;
			Color layer2 = Color.Blue;
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
				this.DrawLine(g, p, this.globalArea.X, (float)this.colDragLines[0], 
					this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[0]);
			}
			#endregion
			#region scale 1
			using (Pen p = new Pen(Color.FromArgb(128, 166, 200)))
			{
				p.Width = 1;
				float x1 = 10.0f, y1 = 80;
				// The start height is 20 below the level, floored at 0 so that the curve never
				// drops under the axis.
				float x2 = this.globalArea.X, y2 = Math.Max(0, y1 - 20);
				float xx1, yy1;
				xx1 = 0;
				yy1 = y1;
				// The inline Bezier repeats its start point as the first control point and puts
				// the second at the level halfway across, which gives an ease-in to the flat part.
				// DrawBezier is not used here because its control points are placed differently.
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y1, x1, y1);
				x2 = this.globalArea.X + this.globalArea.Width;
				// The curve falls by half a unit per x unit from x1 to the right edge. For y1=80,
				// a right edge of 65 and x1=10, the end value is 80 - 27.5 = 52.5.
				y2 = Math.Max(0, y1 - (x2 - x1) / 2);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + x2) / 2), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region Scale 2
			using (Pen p = new Pen(Color.FromArgb(241, 133, 139)))
			{
				p.Width = 1;
				float x1 = 10.0f, y1 = 100;
				float x2 = this.globalArea.X, y2 = Math.Max(0, y1 - 20);
				float xx1, yy1;
				xx1 = 0;
				yy1 = y1;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y1, x1, y1);
				x2 = this.globalArea.X + this.globalArea.Width;
				y2 = Math.Max(0, y1 - (x2 - x1) / 2);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + x2) / 2), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region レイヤー1
			using (Pen p = new Pen(layer1))
			{
				p.Width = 3;
			
				// The flat part runs from x=0 to the dragged time, so the descent toward the right
				// edge starts at that time.
				float x2 = (float)this.rowDragLines[0];
				float y2 = (float)this.colDragLines[1];

				float x1 = this.globalArea.X, y1 = Math.Max(0, y2 - 20);
				
				float xx1, yy1;
				xx1 = 0;
				yy1 = y2;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y2, x2, y2);

				xx1 = this.globalArea.X + this.globalArea.Width;
				// For the default upper line at 100 and a time of 30, the right-edge value is 100
				// - (65 - 30)/2 = 82.5.
				yy1 = Math.Max(0, y2 - (xx1 - x2) / 2);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region レイヤー2
			using (Pen p = new Pen(layer2))
			{
				p.Width = 3;

				float x2 = (float)this.rowDragLines[0];
				float y2 = (float)this.colDragLines[0];
				
				float x1 = this.globalArea.X, y1 = Math.Max(0, y2 - 20);
				
				float xx1, yy1;
				xx1 = 0;
				yy1 = y2;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y2, x2, y2);

				xx1 = this.globalArea.X + this.globalArea.Width;
				yy1 = Math.Max(0, y2 - (xx1 - x2) / 2);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region レイヤー1テキスト
			// The upper value is labelled at the left edge so that its label and arrow do not
			// overlap the lower value's on the right.
			using(SolidBrush sb = new SolidBrush(layer1))
			{
				float v = (float)this.colDragLines[1];
				string str = string.Format("{0}km/h", v.ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X)
					+ 5
					+ 5,
					this.ConvertYFromGlobal(v/2)
					- size.Height / 2);
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(this.globalArea.X) + 5,
					this.ConvertYFromGlobal(0),
					this.ConvertXFromGlobal(this.globalArea.X) + 5,
					this.ConvertYFromGlobal(v));
			}
			#endregion
			#region レイヤー2テキスト
			using(SolidBrush sb = new SolidBrush(layer2))
			{
				float v = (float)this.colDragLines[0];
				string str = string.Format("{0}km/h", v.ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width)
					- 5
					- 5
					- size.Width,
					this.ConvertYFromGlobal(v/2)
					- size.Height / 2);
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal(0),
					this.ConvertXFromGlobal(this.globalArea.X + this.globalArea.Width) - 5,
					this.ConvertYFromGlobal(v));
			}
			#endregion
			#region 時間テキスト
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				string str = string.Format("{0}秒", ((float)this.rowDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5 + 5);
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(0),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5,
					this.ConvertXFromGlobal((float)this.rowDragLines[0]),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5);
			}
			#endregion
		}

		/// <summary>
		/// Built like SpeedOver, with one reference profile at 100 and one red input profile at
		/// colDragLines[0]. It is scaled for the larger value range: the start is 2000 below the
		/// level and the descent is 50 per x unit.
		/// </summary>
		private void DrawChartEngine(Graphics g)
		{
			Color layer1 = Color.Red;
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
				this.DrawLine(g, p, this.globalArea.X, (float)this.colDragLines[0], 
					this.globalArea.X + this.globalArea.Width, (float)this.colDragLines[0]);
			}
			#endregion
			#region scale 2
			using (Pen p = new Pen(Color.FromArgb(241, 133, 139)))
			{
				p.Width = 1;
				float x1 = 10.0f, y1 = 100;
				float x2 = this.globalArea.X, y2 = Math.Max(0, y1 - 2000);
				float xx1, yy1;
				xx1 = 0;
				yy1 = y1;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y1, x1, y1);
				x2 = this.globalArea.X + this.globalArea.Width;
				// For the reference level 100 the descent 100 - 55*50 is negative, so Math.Max
				// pins the right end at 0.
				y2 = Math.Max(0, y1 - (x2 - x1) * 50);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + x2) / 2), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region レイヤー1
			using (Pen p = new Pen(layer1))
			{
				p.Width = 3;

				float x2 = (float)this.rowDragLines[0];
				float y2 = (float)this.colDragLines[0];
				
				float x1 = this.globalArea.X, y1 = Math.Max(0, y2 - 2000);
				
				float xx1, yy1;
				xx1 = 0;
				yy1 = y2;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1),
					this.ConvertXFromGlobal((x1 + xx1) / 2), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
				this.DrawLine(g, p, 0, y2, x2, y2);
				xx1 = this.globalArea.X + this.globalArea.Width;
				// The default 5000 at time 30 gives 5000 - (65 - 30)*50 = 3250 at the right edge.
				yy1 = Math.Max(0, y2 - (xx1 - x2) * 50);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawBezier(p,
					this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal((x2 + xx1) / 2), this.ConvertYFromGlobal(y2),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1),
					this.ConvertXFromGlobal(xx1), this.ConvertYFromGlobal(yy1));
				g.SmoothingMode = SmoothingMode.Default;
			}
			#endregion
			#region レイヤー1テキスト
			using(SolidBrush sb = new SolidBrush(layer1))
			{
				float v = (float)this.colDragLines[0];
				string str = string.Format("{0}rpm", v.ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal(this.globalArea.X)
					+ 5
					+ 5,
					this.ConvertYFromGlobal(v/2)
					- size.Height / 2);
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(this.globalArea.X) + 5,
					this.ConvertYFromGlobal(0),
					this.ConvertXFromGlobal(this.globalArea.X) + 5,
					this.ConvertYFromGlobal(v));
			}
			#endregion
			#region 時間テキスト
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				string str = string.Format("{0}秒", ((float)this.rowDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5 + 5);
				this.DrawArrow(g, sb.Color,
					this.ConvertXFromGlobal(0),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5,
					this.ConvertXFromGlobal((float)this.rowDragLines[0]),
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 5);
			}
			#endregion
		}
		
		/// <summary>
		/// Only a time threshold is shown. The red line runs flat at zero, becomes a jagged trace
		/// from x=0 to the dragged time, returns to zero there and stays flat. No horizontal line
		/// is drawn or labelled.
		/// </summary>
		private void DrawChartLongRun(Graphics g)
		{
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 速度線
			using (Pen p = new Pen(this.thresholdLineColor))
			{
				this.DrawLine(g, p, this.globalArea.X, 0, 
					this.globalArea.X + this.globalArea.Width, 0);
			}
			#endregion
			#region 入力ライン
			using (Pen p = new Pen(Color.Red))
			{
				p.Width = 2;

				float x1 = (float)this.rowDragLines[0];
				float y1 = 0;
				float cycle = 20;
				float bx = 0;
				float by = y1;
				float ex = bx + cycle;
				float ey = 0;
				Random rand = new Random();

				this.DrawLine(g, p, this.globalArea.X, 0, 0, 0);
				this.DrawLine(g, p, 0, 0, 0, y1);
				while (ex < x1)
				{
					// rand.Next(1000)/1000 spans 0..0.999, so the points sit between 0.05 and
					// 1.049, inside the 0..2.8 visible range.
					ey = y1 + (float)rand.Next(1000) / 1000.0f * 1.0f + 0.05f;
					this.DrawLine(g, p, bx, by, ex, ey);
					bx = ex;
					by = ey;
					ex += cycle;
				}

				// Closes the trace back to y1 at exactly x1, which lies at most 20 units past the
				// last point.
				this.DrawLine(g, p, bx, by, x1, y1);

				this.DrawLine(g, p, x1, y1, x1, 0);
				this.DrawLine(g, p, x1, 0, this.globalArea.X + this.globalArea.Width, 0);
			}
			#endregion
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				#region 時間テキスト
				// Whole numbers with the minute suffix, matching the 10-unit step.
				string str = string.Format("{0}分", ((float)this.rowDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8 + 3 + 5);
				#endregion
				#region 時間矢印
				this.DrawArrow(g, sb.Color, 
					this.ConvertXFromGlobal(0), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0]), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8);
				#endregion
			}
		}
		/// <summary>
		/// Draws a flat plateau at height 1 from x=0 to the dragged time, a drop back to zero, and
		/// a zero line to the right edge. The loop draws the plateau in 20-unit pieces at constant
		/// height.
		/// </summary>
		private void DrawChartIdling(Graphics g)
		{
			#region 時間線
			using (Pen p = new Pen(Color.FromArgb(255, 153, 0)))
			{
				this.DrawLine(g, p, 0, this.globalArea.Y, 
					0, this.globalArea.Y + this.globalArea.Height);
				this.DrawLine(g, p, (float)this.rowDragLines[0], this.globalArea.Y, 
					(float)this.rowDragLines[0], this.globalArea.Y + this.globalArea.Height);
			}
			#endregion
			#region 入力ライン
			using (Pen p = new Pen(Color.Red))
			{
				p.Width = 2;

				float x1 = (float)this.rowDragLines[0];
				float y1 = 1;
				float cycle = 20;
				float bx = 0;
				float by = y1;
				float ex = bx + cycle;
				float ey = 0;

				this.DrawLine(g, p, this.globalArea.X, 0, 0, 0);
				this.DrawLine(g, p, 0, 0, 0, y1);
				while (ex < x1)
				{
					ey = y1;
					this.DrawLine(g, p, bx, by, ex, ey);
					bx = ex;
					by = ey;
					ex += cycle;
				}

				this.DrawLine(g, p, bx, by, x1, y1);

				this.DrawLine(g, p, x1, y1, x1, 0);
				// The dragged time can go up to 720 while the area ends at 45. The trailing zero
				// line is therefore drawn only when x1 lies left of the right edge; otherwise it
				// would run backwards.
				if (x1 < this.globalArea.X + this.globalArea.Width) {
					this.DrawLine(g, p, x1, 0, this.globalArea.X + this.globalArea.Width, 0);
				}
			}
			#endregion
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				#region 時間テキスト
				string str = string.Format("{0}分", ((float)this.rowDragLines[0]).ToString("0"));
				SizeF size = g.MeasureString(str, this.Font);
				g.DrawString(str, this.Font, sb, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0] / 2)
					- size.Width / 2, 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8 + 3 + 5);
				#endregion
				#region 時間矢印
				this.DrawArrow(g, sb.Color, 
					this.ConvertXFromGlobal(0), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8, 
					this.ConvertXFromGlobal((float)this.rowDragLines[0]), 
					this.ConvertYFromGlobal(this.globalArea.Y + this.globalArea.Height) + 8);
				#endregion
			}
		}
		#region 枠
		/// <summary>
		/// globalArea.Y maps to the bottom pixel row, so the two lines are the bottom axis and the
		/// left axis. They are drawn last so that they cover the ends of the curves.
		/// </summary>
		private void DrawFrame(Graphics g)
		{
			using (Pen p = new Pen(this.frameColor))
			{
				p.Width = 2;
				this.DrawLine(g, p, this.globalArea.X, this.globalArea.Y, 
					this.globalArea.X + this.globalArea.Width, this.globalArea.Y);
				this.DrawLine(g, p, this.globalArea.X, this.globalArea.Y, 
					this.globalArea.X, this.globalArea.Y + this.globalArea.Height);
			}
		}
		#endregion

		#region mini draw util

		/// <summary>
		/// Overload that draws with the shared black pen.
		/// </summary>
		private void DrawLine(Graphics g, float x1, float y1, float x2, float y2)
		{
			this.DrawLine(g, Pens.Black, x1, y1, x2, y2);
		}

		/// <summary>
		/// Converts both ends from data to pixels and draws antialiased. It then sets SmoothingMode
		/// back to Default, so later direct calls on the Graphics draw aliased unless they set the
		/// mode again.
		/// </summary>
		private void DrawLine(Graphics g, Pen p, float x1, float y1, float x2, float y2)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.DrawLine(p,
				this.ConvertXFromGlobal(x1), this.ConvertYFromGlobal(y1), 
				this.ConvertXFromGlobal(x2), this.ConvertYFromGlobal(y2));
			g.SmoothingMode = SmoothingMode.Default;
		}
		/// <summary>
		/// Both control points sit at the horizontal pixel midpoint, one at the start height and
		/// one at the end height, so the curve leaves and arrives horizontally as an S-shape. The
		/// midpoint uses integer division; for example, 125 and 290 give 207.
		/// </summary>
		private void DrawBezier(Graphics g, Pen p, float x1, float y1, float x2, float y2)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int ix1 = this.ConvertXFromGlobal(x1);
			int iy1 = this.ConvertYFromGlobal(y1);
			int ix2 = this.ConvertXFromGlobal(x2);
			int iy2 = this.ConvertYFromGlobal(y2);
			g.DrawBezier(p, 
				ix1, iy1, 
				(ix1 + ix2) / 2, iy1, 
				(ix1 + ix2) / 2, iy2, 
				ix2, iy2);
			g.SmoothingMode = SmoothingMode.Default;
		}
		/// <summary>
		/// Unlike the other helpers, this one takes pixel coordinates. It draws with arrowheads on
		/// both caps and a width of 3 pixels.
		/// </summary>
		private void DrawArrow(Graphics g, Color c, float x1, float y1, float x2, float y2)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen p = new Pen(c))
			{
				p.StartCap = LineCap.ArrowAnchor;
				p.EndCap = LineCap.ArrowAnchor;
				p.Width = 3;
				g.DrawLine(p, x1, y1, x2, y2);
			}
			g.SmoothingMode = SmoothingMode.Default;
		}
		#endregion 

		#region Convert

		/// <summary>
		/// Maps a data x to a pixel column, truncating toward zero. Accel example with the default
		/// chartArea: x=1 gives (1+0.2)*300/3.4 + 20 = 125.88, which is returned as 125.
		/// </summary>
		public int ConvertXFromGlobal(float x)
		{
			return (int)(((x - this.globalArea.X) * this.chartArea.Width / this.globalArea.Width) + this.chartArea.X);
		}

		/// <summary>
		/// Flips the axis so that larger values appear higher. For Accel, y=12 gives
		/// (32-12-1)*150/32 + 20 = 109.06, returned as 109, and y=Y+Height gives chartArea.Y, the
		/// top row.
		/// </summary>
		public int ConvertYFromGlobal(float y)
		{
			return (int)(((this.globalArea.Height - y + this.globalArea.Y)* this.chartArea.Height / this.globalArea.Height) + this.chartArea.Y);
		}

		/// <summary>
		/// Inverse of ConvertXFromGlobal; the result is not rounded, so Drag does the snapping.
		/// </summary>
		public float ConvertXToGlobal(int x)
		{
			return ((x - this.chartArea.X) * this.globalArea.Width / this.chartArea.Width) + this.globalArea.X;
		}

		/// <summary>
		/// Inverse of ConvertYFromGlobal. For Accel, pixel row 109 gives (150-109+20)*32/150 - 1 =
		/// 12.01, which Drag then snaps to 12.
		/// </summary>
		public float ConvertYToGlobal(int y)
		{
			return ((this.chartArea.Height - y + this.chartArea.Y) * this.globalArea.Height / this.chartArea.Height) + this.globalArea.Y;
		}

		#endregion

		#endregion

		#region Drag event

		#region オーバーライド処理
		
		/// <summary>
		/// Draws the chart onto the paint Graphics before calling the base handler.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			this.Draw(pe.Graphics);
			base.OnPaint (pe);
		}
	
		#endregion

		#region マウス処理

		/// <summary>
		/// When no drag is active, the hit test also refreshes isRowLine and picks the split
		/// cursor: VSplit over a vertical line, HSplit over a horizontal one.
		/// </summary>
		private void DragThresholdLineChart_MouseMove(object sender, MouseEventArgs e)
		{
			if (!this.Enabled)
			{
				return;
			}

			PointF posi = new PointF(e.X, e.Y);

			if (this.isDragging)
			{
				this.Drag(posi);
			}
			else
			{
				if (this.GetThresholdLineIndex(posi) >= 0)
				{
					if (this.isRowLine)
					{
						this.Cursor = Cursors.VSplit;
					}
					else
					{
						this.Cursor = Cursors.HSplit;
					}
				}
				else
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Capture is taken even on a miss, so later moves keep arriving when the pointer leaves
		/// the control.
		/// </summary>
		private void DragThresholdLineChart_MouseDown(object sender, MouseEventArgs e)
		{
			if (!this.Enabled)
			{
				return;
			}

			PointF posi = new PointF(e.X, e.Y);

			int index = this.GetThresholdLineIndex(posi);
			if (index < 0)
			{
				this.isDragging = false;
			}
			else
			{
				this.isDragging = true;
				// This index, together with the isRowLine just set by the hit test, tells Drag
				// which list entry to move.
				this.draggingThresholdLineIndex = index;
			}
			this.Capture = true;
		}

		/// <summary>
		/// Only clears the flag; the last value has already been stored and reported by Drag.
		/// </summary>
		private void DragThresholdLineChart_MouseUp(object sender, MouseEventArgs e)
		{
			if (!this.Enabled)
			{
				return;
			}

			this.isDragging = false;
		}

		/// ドラッグ中のラインを移動する処理を行います
		private void Drag(PointF position)
		{
			// Bounds come from the neighbours, so lines never cross. The first line is limited
			// below by the list minimum, the last is limited above by the maximum, and the others
			// by the adjacent entries. For SpeedOver, dragging colDragLines[0] up to 120 stops at
			// colDragLines[1], which is 100.
			float maxThreshold, minThreshold, draggingLine, unit;
			
			if (this.isRowLine)
			{
				#region 最大値と最小値を求める
				// 下限値を求める
				if (this.draggingThresholdLineIndex == 0)
				{
					// 先頭だったら最小値
					minThreshold = this.rowDragLineMin;
				}
				else
				{
					// それ以外は、1つ前のドラッグラインの位置
					minThreshold = (float)this.rowDragLines[this.draggingThresholdLineIndex - 1];
				}

				// 上限値は1つ後のドラッグラインの位置
				if (this.draggingThresholdLineIndex == this.rowDragLines.Count - 1)
				{
					// 末尾だったら最大値
					maxThreshold = this.rowDragLineMax;
				}
				else
				{
					// それ以外は、1つ後のドラッグラインの位置
					maxThreshold = (float)this.rowDragLines[this.draggingThresholdLineIndex + 1];
				}
				#endregion
				#region 移動距離およびユニット
				// Only the pointer coordinate across the line matters: x for a vertical line, y
				// for a horizontal one.
				draggingLine = this.ConvertXToGlobal((int)position.X);
				unit = this.rowDragLineMoveUnit;
				#endregion
			}
			else
			{
				#region 最大値と最小値を求める
				// 下限値を求める
				if (this.draggingThresholdLineIndex == 0)
				{
					// 先頭だったら最小値
					minThreshold = this.colDragLineMin;
				}
				else
				{
					// それ以外は、1つ前のドラッグラインの位置
					minThreshold = (float)this.colDragLines[this.draggingThresholdLineIndex - 1];
				}

				// 上限値は1つ後のドラッグラインの位置
				if (this.draggingThresholdLineIndex == this.colDragLines.Count - 1)
				{
					// 末尾だったら最大値
					maxThreshold = this.colDragLineMax;
				}
				else
				{
					// それ以外は、1つ後のドラッグラインの位置
					maxThreshold = (float)this.colDragLines[this.draggingThresholdLineIndex + 1];
				}
				#endregion
				#region 移動距離およびユニット
				draggingLine = this.ConvertYToGlobal((int)position.Y);
				unit = this.colDragLineMoveUnit;
				#endregion
			}

			#region 四捨五入
			// Snaps to the nearest multiple of unit, with exact halves going down. For example,
			// 12.5 with unit 1 gives before=12 and after=13, and since 0.5 <= 0.5 the result is
			// 12. Floor keeps this right for negatives: -12.4 gives before=-13 and after=-12, so
			// the result is -12.
			float before = (float)Math.Floor(draggingLine / unit) * unit;
			float after = before + unit;
			if (draggingLine - before <= after - draggingLine)
			{
				draggingLine = before;
			}
			else
			{
				draggingLine = after;
			}
			#endregion
			#region 上下限判定
			// Clamping follows snapping, so a bound that is not a multiple of unit can still be
			// reached. The maximum is checked last and wins if the bounds cross.
			if (draggingLine < minThreshold)
			{
				draggingLine = minThreshold;
			}
			if (draggingLine > maxThreshold)
			{
				draggingLine = maxThreshold;
			}
			#endregion

			// The value is written through the list indexer, so anyone holding RowDragLines or
			// ColDragLines sees the new value at once.
			if (this.isRowLine)
			{
				this.rowDragLines[this.draggingThresholdLineIndex] = draggingLine;
			}
			else
			{
				this.colDragLines[this.draggingThresholdLineIndex] = draggingLine;
			}

			// Raised on every move during a drag, even when snapping leaves the value unchanged.
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, new DragControlEventArgs(this.isRowLine, this.draggingThresholdLineIndex));
			}
			
			// Refresh repaints synchronously, so the line follows the pointer.
			this.Refresh();
		}

		/// ドラッグラインのインデックスを返します。当たらないなら-1を返します
		private int GetThresholdLineIndex(PointF position)
		{
			#region rowDragLines
			// Vertical lines are tested first, so near a crossing the vertical line wins. Within
			// each list, the lowest index within tolerance wins.
			for (int i=0; i<this.rowDragLines.Count; i++)
			{
				// Tolerance example: a line at pixel 125 is hit for X from 123 to 127.
				if (this.ConvertXFromGlobal((float)this.rowDragLines[i]) - this.dragLineWidth <= position.X
					&& position.X <= this.ConvertXFromGlobal((float)this.rowDragLines[i]) + this.dragLineWidth)
				{
					this.isRowLine = true;
					return i;
				}
			}
			#endregion
			#region colDragLines
			for (int i=0; i<this.colDragLines.Count; i++)
			{
				if (this.ConvertYFromGlobal((float)this.colDragLines[i]) - this.dragLineWidth <= position.Y
					&& position.Y <= this.ConvertYFromGlobal((float)this.colDragLines[i]) + this.dragLineWidth)
				{
					this.isRowLine = false;
					return i;
				}
			}
			#endregion

			return -1;
		}

		#endregion

		#endregion

		#region コンポーネント デザイナで生成されたコード 

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only when called from Dispose, then lets the base
			// class clean up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		
		/// <summary>
		/// Attaches the three mouse handlers; the constructor calls this after initChart.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DragThresholdLineChart
			// 
			this.SuspendLayout();
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DragThresholdLineChart_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragThresholdLineChart_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DragThresholdLineChart_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
