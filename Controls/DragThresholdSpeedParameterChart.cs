/*
 * Renders a speed-threshold chart in its own chart coordinates and lets the user drag its
 * threshold lines with the mouse. InitChart seeds two vertical lines (X values in RowDragLines)
 * and three horizontal segments (Y values in ColDragLines). It also sets their limits and snap
 * units and the global area. Painting runs OnPaint → Draw → DrawChartLine then DrawFrame, and
 * every point is mapped from chart units to pixels through chartArea and globalArea. The mouse
 * handlers share isRowLine, isDragging and draggingThresholdLineIndex: MouseDown hit-tests and
 * records a line, MouseMove calls Drag to snap, clamp and store its value, raise ValueChanged and
 * repaint, and MouseUp ends the drag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Controls2;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// ThresholdSpeedParameterChart の概要の説明です。
	/// </summary>
	public class DragThresholdSpeedParameterChart : Abstract2DChart
	{
		//========================================================
		//	メンバ変数
		//========================================================
		private System.Drawing.Rectangle	chartArea			= new System.Drawing.Rectangle(0, 0, 400, 300);	// 描画するエリア
		/// <summary>
		/// Visible range in chart units; InitChart replaces these defaults with X -15..175 and Y
		/// -0.05..1.15, so the axes at 0 sit just inside the lower-left corner.
		/// </summary>
		private System.Drawing.RectangleF	globalArea			= new System.Drawing.RectangleF(-1, -10, 5, 50);	// グローバル座標上での描画エリア

		/// <summary>
		/// Vertical line X values; Drag bounds each one by its neighbours, keeping them in
		/// ascending order, and drawing and hit testing read indexes 0 and 1, so at least two
		/// entries are needed.
		/// </summary>
		private List<float>					rowDragLines		= new List<float>();	// 垂直移動可能線のX座標値のリスト
		/// <summary>
		/// Heights of the three horizontal segments from left to right; Drag keeps them
		/// non-decreasing and at most 1, and drawing reads indexes 0 to 2.
		/// </summary>
		private List<float>					colDragLines		= new List<float>();	// 水平移動可能線のY座標値のリスト
		/// <summary>
		/// Hit tolerance in pixels on each side of a line; with inclusive comparisons a line can be
		/// grabbed across a band five pixels wide.
		/// </summary>
		private int							dragLineWidth		= 2;					// 移動可能線のドラッグ判定の幅
		private ThresholdGraphType			chartType			= ThresholdGraphType.Accel;	//グラフの種類
		private Color						frameColor			= Color.FromArgb(128, 128, 128);	// 枠線の色
		private Color						thresholdLineColor	= Color.FromArgb(220, 220, 220);	// 閾値線の色
		private Color						highLegendColor		= Color.FromArgb(241, 133, 139);	// 高速レベルの凡例色
		private Color						middleLegendColor	= Color.FromArgb(138, 200, 150);	// 中速レベルの凡例色
		private Color						lowLegendColor		= Color.FromArgb(128, 166, 200);	// 低速レベルの凡例色

		/// <summary>
		/// These limits and snap units are only defaults; InitChart, called from the constructor,
		/// overwrites all six.
		/// </summary>
		private float						rowDragLineMin		= 1;	// 垂直移動可能線の移動下限値
		private float						rowDragLineMax		= 3;	// 垂直移動可能線の移動上限値
		private float						colDragLineMin		= 5;	// 水平移動可能線の移動下限値
		private float						colDragLineMax		= 30;	// 水平移動可能線の移動上限値
		private float						rowDragLineMoveUnit	= 1;		// 垂直移動可能線の移動単位
		private float						colDragLineMoveUnit	= 1;		// 水平移動可能線の移動単位

		#region 移動可能線に関するメンバ
		//移動可能線の種類(垂直か水平か)
		private bool isRowLine = false;
		//ドラッグ中かどうか
		private bool isDragging = false;
		//ドラッグし始めた線のインデックス(List.[Row,Col]DragLinesのインデックス)
		private int draggingThresholdLineIndex = -1;
		#endregion

		//========================================================
		//	プロパティ
		//========================================================
		/// <summary>グラフを表示する領域を取得／設定します。</summary>
		public Rectangle		ChartArea		{ get { return chartArea; } set { chartArea = value; } }
		/// <summary>グラフの種類を取得／設定します。</summary>
		public ThresholdGraphType ChartType
		{ 
			get { return chartType; } 
			set
			{ 
				// Setting the type resets every line position, limit and snap unit to InitChart's
				// values, discarding user drags and any limits set through the properties.
				chartType = value;
				//グラフの種類を変更したらグラフを初期化する
				InitChart();
				Invalidate();
			} 
		}
		/// <summary>垂直移動可能線のX座標値のリストを取得します。</summary>
		public List<float>		RowDragLines	{ get { return rowDragLines; } }
		/// <summary>水平移動可能線のY座標値のリストを取得します。</summary>
		public List<float>		ColDragLines	{ get { return colDragLines; } }

		/// <summary>垂直移動可能線の移動上限値を取得／設定します。</summary>
		public float RowDragLineMax
		{
			// Only the last vertical line uses this as its upper bound; any other line is bounded
			// by its right neighbour.
			get { return rowDragLineMax; }
			set { rowDragLineMax = value; }
		}
		/// <summary>垂直移動可能線の移動下限値を取得／設定します。</summary>
		public float RowDragLineMin
		{
			// Only the first vertical line uses this as its lower bound; later lines cannot go
			// below their left neighbour.
			get { return rowDragLineMin; }
			set { rowDragLineMin = value; }
		}
		/// <summary>水平移動可能線の移動上限値を取得／設定します。</summary>
		public float ColDragLineMax
		{
			// Bounds only the last segment, and Drag still caps horizontal values at 1, so a value
			// above 1 here has no effect.
			get { return colDragLineMax; }
			set { colDragLineMax = value; }
		}
		/// <summary>水平移動可能線の移動下限値を取得／設定します。</summary>
		public float ColDragLineMin
		{
			// Lower bound for the first segment only; later segments cannot go below their left
			// neighbour.
			get { return colDragLineMin; }
			set { colDragLineMin = value; }
		}

		//========================================================
		//	メソッド
		//========================================================
		public DragThresholdSpeedParameterChart()
		{
			InitializeComponent();
			// InitChart must run before the first paint because drawing indexes the line lists,
			// which start empty.
			InitChart();
		}

		/// <summary>
		/// マウスイベントを登録します。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.MouseDown += new MouseEventHandler(this.DragThresholdSpeedParameterChart_MouseDown);
			this.MouseMove += new MouseEventHandler(this.DragThresholdSpeedParameterChart_MouseMove);
			this.MouseUp += new MouseEventHandler(this.DragThresholdSpeedParameterChart_MouseUp);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The chart is drawn before base.OnPaint, so handlers of the Paint event draw over it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Draw(pe.Graphics);
			base.OnPaint(pe);
		}

		/// <summary>
		/// グラフを初期化します。
		/// </summary>
		private void InitChart()
		{
			#region 垂直移動可能線に関する初期化
			// Clearing first keeps repeated calls from the ChartType setter from appending extra
			// lines; the defaults put V1 at 60 and V2 at 100.
			rowDragLines.Clear();
			rowDragLines.Add(60);
			rowDragLines.Add(100);

			// Vertical lines may range over 10..150 and snap to whole units.
			rowDragLineMin	= 10;
			rowDragLineMax	= 150;
			rowDragLineMoveUnit = 1;
			#endregion

			#region 水平移動可能線に関する初期化
			colDragLines.Clear();
			colDragLines.Add(0.4f);
			colDragLines.Add(0.5f);
			colDragLines.Add(0.6f);
			// Horizontal limits are 0.1 to 2 in steps of 0.01, though Drag never lets a segment go
			// above 1.
			colDragLineMin		= 0.1f;
			colDragLineMax		= 2;
			colDragLineMoveUnit = 0.01f;
			#endregion

			//========================================================
			//グラフの全体領域を設定する
			//--------------------------------------------------------
			globalArea.X		= -15;
			// The area spans X -15..175 and Y -0.05..1.15; the negative margins leave room left of
			// and below the axes for tick labels.
			globalArea.Y		= -0.05f;
			globalArea.Width	= 190;
			globalArea.Height	= 1.2f;
			//========================================================
		}

		/// <summary>
		/// グラフを描画します。
		/// </summary>
		/// <param name="g">描画先</param>
		public override void Draw(Graphics g)
		{
			//取得データによる閾値情報チャートの描画
			DrawChartLine(g);

			//グラフ枠の表示
			DrawFrame(g);
		}

		/// <summary>
		/// ドラッグ可能線を描画します。
		/// </summary>
		/// <param name="g">描画先</param>
		private void DrawDragLines(Graphics g)
		{
			// Vertical lines run from Y 0 to 1.1; each horizontal segment spans between
			// neighbouring vertical lines (or the Y axis and right edge), so its position matches
			// the ColDragLines index used in hit testing.
			using(Pen dragLinePen = new Pen(thresholdLineColor))
			{
				//垂直方向のドラッグ可能線を描画
				for(int i=0;i<rowDragLines.Count;++i)
				{
					DrawLine(g, dragLinePen, rowDragLines[i], 0, rowDragLines[i], 1.1f);
				}
				// 水平方向のドラッグ可能線を描画
				// 左
				DrawLine(g, dragLinePen, 0, colDragLines[0], rowDragLines[0], colDragLines[0]);
				// 中央
				DrawLine(g, dragLinePen, rowDragLines[0], colDragLines[1], rowDragLines[1], colDragLines[1]);
				// 右
				DrawLine(g, dragLinePen, rowDragLines[1], colDragLines[2], globalArea.X + globalArea.Width, colDragLines[2]);
			}
		}

		/// <summary>
		/// 評価比率X線と(1-評価比率)X線を描画します。
		/// </summary>
		/// <param name="g">描画先</param>
		private void DrawChartLine(Graphics g)
		{
			// Only null is handled; lists with fewer than two or three entries make the indexing
			// below throw.
			if (rowDragLines == null ||
				colDragLines == null) return;

			// V1 and V2 split the X axis into three bands; topH, middleH and bottomH are the
			// segment heights for those bands from left to right.
			float leftV = rowDragLines[0];
			float middleV = rowDragLines[1];
			float topH = colDragLines[0];
			float middleH = colDragLines[1];
			float bottomH = colDragLines[2];

			Color fontColor;

			//========================================================
			//チャートの目盛線を引く
			//--------------------------------------------------------
			using(Pen gridLinePen = new Pen(Color.FromArgb(220, 220, 220)))
			{
				gridLinePen.Width = 1;

				//-----------------------------------
				//縦の目盛線を引く (X座標 50, 100, 150)
				//-----------------------------------
				for(int x=1; x<=3; x++)
				{
					// Grid lines at X 50, 100 and 150 run from Y 0 up to the top of the global
					// area, 1.15.
					DrawLine(g, gridLinePen, 50 * x, 0, 50 * x, globalArea.Y + globalArea.Height);
				}

				//-----------------------------------
				//横の目盛線を引く (Y座標 0.5, 1)
				//-----------------------------------
				for(int y=1; y<=2; y++)
				{
					// Horizontal grid lines at 0.5 and 1.0 start at the Y axis and reach the right
					// edge at X 175.
					DrawLine(g, gridLinePen, 0, 0.5f * y, globalArea.X + globalArea.Width, 0.5f * y);
				}
			}

			//========================================================
			//速度超過回数のチャートを表示する
			// (超過回数X線と(1-超過回数X線)を描画する)
			//--------------------------------------------------------
			#region 速度超過回数チャート描画
			//---------------------------------------------
			//左
			//チャートの色を変える
			using(Pen chartLinePen = new Pen(lowLegendColor))
			{
				chartLinePen.Width = 1;

				// Y=+0.55f
				{
					float y = 0.55f;
					// Each reference pair steps up 0.1 at V2: the first part spans V1 to V2, the
					// second V2 to the right edge, so these lines move with the vertical
					// thresholds.
					DrawLine(g, chartLinePen, leftV, y, middleV, y);
				}

				// Y=+0.65f
				{
					float y = 0.65f;
					DrawLine(g, chartLinePen, middleV, y, globalArea.X + globalArea.Width, y);
				}
			}
			#endregion

			//========================================================
			// 速度超過時間チャートを表示する
			// (超過時間Y線と(1-超過時間Y線)を描画する)
			//--------------------------------------------------------
			#region 速度超過時間チャート描画
			//---------------------------------------------
			//左
			using(Pen chartLinePen = new Pen(middleLegendColor))
			{
				chartLinePen.Width = 1;

				// Y=+0.5f
				{
					float y = 0.5f;
					DrawLine(g, chartLinePen, leftV, y, middleV, y);
				}

				// Y=+0.6f
				{
					float y = 0.6f;
					DrawLine(g, chartLinePen, middleV, y, globalArea.X + globalArea.Width, y);
				}
			}
			#endregion

			//========================================================
			// 速度超過率チャートを表示する
			// (超過率Z線と(1-超過率Z線)を描画する)
			//--------------------------------------------------------
			#region 速度超過率チャート描画
			//---------------------------------------------
			//左
			using(Pen chartLinePen = new Pen(Color.FromArgb(253, 203, 187)))
			{
				chartLinePen.Width = 1;

				// Y=+0.45f
				{
					float y = 0.45f;
					DrawLine(g, chartLinePen, leftV, y, middleV, y);
				}

				// Y=+0.55f
				{
					float y = 0.55f;
					DrawLine(g, chartLinePen, middleV, y, globalArea.X + globalArea.Width, y);
				}
			}
			#endregion

			//========================================================
			//縦線の値の文字を表示する
			//--------------------------------------------------------
			fontColor = Color.FromArgb(255, 153, 0);

			// 左側
			using(Brush fontBrush = new SolidBrush(fontColor))
			{
				// sy starts at the pixel row of the top of the global area, which is chartArea.Y;
				// the name and then the value are stacked downward from there, each centred on the
				// line's pixel X.
				string s = "V1";
				SizeF textSize = g.MeasureString(s, this.Font);

				// "V1"を表示
				int sy = ConvertYFromGlobal(globalArea.Y + globalArea.Height);
				g.DrawString(s, this.Font, fontBrush, ConvertXFromGlobal(leftV) - textSize.Width / 2.0f, sy);

				// leftVを表示
				s = leftV.ToString("0") + "km";

				// Advancing by the text height plus one pixel puts the value label directly below
				// the name; ToString("0") rounds the value to a whole number.
				sy += (int)textSize.Height+1;

				textSize = g.MeasureString(s, this.Font);

				g.DrawString(s, this.Font, fontBrush, ConvertXFromGlobal(leftV) - textSize.Width / 2.0f, sy);

				// sy now marks the bottom of both labels and is converted back to chart units, so
				// the orange line rises from 0 and stops just under the text; with 13-pixel labels
				// sy is 28, about Y 1.04 in the default area.
				sy += (int)textSize.Height+1;

				//ドラッグ用縦線表示
				using(Pen dragPen = new Pen(fontColor)) DrawLine(g, dragPen, leftV, 0, leftV, ConvertYToGlobal(sy));
			}

			// 右側
			using(SolidBrush fontBrush = new SolidBrush(Color.FromArgb(255, 153, 0)))
			{
				string s = "V2";
				SizeF textSize = g.MeasureString(s, this.Font);

				// "V2"を表示
				int sy = ConvertYFromGlobal(globalArea.Y + globalArea.Height);
				g.DrawString(s, this.Font, fontBrush, ConvertXFromGlobal(middleV) - textSize.Width / 2.0f, sy);

				// middleVを表示
				s = middleV.ToString("0") + "km";

				sy += (int)textSize.Height+1;

				textSize = g.MeasureString(s, this.Font);

				g.DrawString(s, this.Font, fontBrush, ConvertXFromGlobal(middleV) - textSize.Width / 2.0f, sy);
				sy += (int)textSize.Height+1;

				//ドラッグ用縦線表示
				using(Pen dragPen = new Pen(fontBrush.Color)) DrawLine(g, dragPen, middleV, 0, middleV, ConvertYToGlobal(sy));
			}
			//========================================================
			//横線の下限値の線を表示する
			//------------------------------------
			//左側
			using(Pen chartV1Pen = new Pen(Color.FromArgb(128, 200, 150)))
			{
				chartV1Pen.Width = 3;

				// A value above 1 is drawn at 1 in a paler green, so it stays inside the plot but
				// looks different.
				if (topH > 1)
				{
					chartV1Pen.Color = Color.FromArgb(207, 233, 212);
				}
				//下限値が１を超えないように調整する
				float y = Math.Min(topH, 1);
				DrawLine(g, chartV1Pen, 0, y, leftV, y);
			}

			//右側
			using(Pen chartV2Pen = new Pen(Color.Red))
			{
				chartV2Pen.Width = 3;

				// The middle and right segments default to red and switch to a lighter red when
				// above 1; each is drawn across its band at min(value, 1).
				if (middleH > 1)
				{
					chartV2Pen.Color = Color.FromArgb(241, 133, 139);
				}
				//下限値が１を超えないように調整する
				float y = Math.Min(middleH, 1);
				DrawLine(g, chartV2Pen, leftV, y , middleV, y);
			}

			//一番右側
			using(Pen chartV3Pen = new Pen(Color.Red))
			{
				chartV3Pen.Width = 3;

				if (bottomH > 1)
				{
					chartV3Pen.Color = Color.FromArgb(241, 133, 139);
				}
				//下限値が１を超えないように調整する
				float y = Math.Min(bottomH, 1);
				DrawLine(g, chartV3Pen, middleV, y, globalArea.X + globalArea.Width, y);
			}
		}

		//厳格化率グラフ軸を描画
		private void DrawFrame(Graphics g)
		{
			// 軸を描画
			using(Pen valueAxisPen = new Pen(frameColor))
			{
				// Axes are drawn after the chart lines, so they sit on top; the value axis rises
				// to 1.15 and the X axis runs to 175.
				valueAxisPen.Width = 2;

				// 値の軸
				DrawLine(g, valueAxisPen, 0, 0, 0, globalArea.Y + globalArea.Height);
				// 時間軸
				DrawLine(g, valueAxisPen, 0, 0, globalArea.X + globalArea.Width, 0);
			}

			// 値の単位表示
			using(Brush valueAxisBrush = new SolidBrush(frameColor))
			{
				string unitStr = "km/h";
				SizeF textSize = g.MeasureString(unitStr, this.Font);

				// km/h is right-aligned 3 pixels inside the right edge, one pixel below the X
				// axis.
				g.DrawString(unitStr, this.Font, valueAxisBrush, 
					ConvertXFromGlobal(globalArea.X + globalArea.Width) - textSize.Width - 3,
					ConvertYFromGlobal(0) + 1);
			}
			using(Brush valueAxisBrush = new SolidBrush(frameColor))
			{
				string unitStr = "G";
				SizeF textSize = g.MeasureString(unitStr, this.Font);

				// G sits just left of the Y axis with its top at the top edge of the area.
				g.DrawString(unitStr, this.Font, valueAxisBrush, 
					ConvertXFromGlobal(0) - textSize.Width - 1, 
					ConvertYFromGlobal(globalArea.Y + globalArea.Height));
			}

			// 目盛を表示
			using(Brush valueTextBrush = new SolidBrush(frameColor))
			{
				// X軸（横方向）
				for(int i=1; i<=3; i++)
				{
					// X tick labels at 50, 100 and 150 are centred under their grid lines.
					float x = (float)(i * 50);
					string valueStr = x.ToString("0");
					SizeF textSize = g.MeasureString(valueStr, this.Font);

					g.DrawString(valueStr, this.Font, valueTextBrush, 
						ConvertXFromGlobal(x) - textSize.Width / 2, 
						ConvertYFromGlobal(0) + 1);
				}

				// Y軸（縦方向）
				for(int i=1; i<=2; i++)
				{
					// Y tick labels 0.50 and 1.00 are right-aligned against the axis and
					// vertically centred on their grid lines.
					float y = (float)(i * 0.5f);
					string valueStr = y.ToString("0.00");
					SizeF textSize = g.MeasureString(valueStr, this.Font);

					g.DrawString(valueStr, this.Font, valueTextBrush, 
						ConvertXFromGlobal(0) - textSize.Width - 1, 
						ConvertYFromGlobal(y) - textSize.Height / 2);
				}
			}
		}

		/// <summary>
		/// 直線を描画する。
		/// </summary>
		/// <param name="g">描画用グラフィック</param>
		/// <param name="x1">開始点座標のx値</param>
		/// <param name="y1">開始点座標のy値</param>
		/// <param name="x2">終点座標のx値</param>
		/// <param name="y2">終点座標のy値</param>
		private void DrawLine(Graphics g, float x1, float y1, float x2, float y2)
		{
			// Pens.Black is a shared system pen, so it is passed straight through without a using
			// block.
			DrawLine(g, Pens.Black, x1, y1, x2, y2);
		}

		/// <summary>
		/// 直線を描画する。
		/// </summary>
		/// <param name="g">描画用グラフィック</param>
		/// <param name="p">線</param>
		/// <param name="x1">開始点座標のx値</param>
		/// <param name="y1">開始点座標のy値</param>
		/// <param name="x2">終点座標のx値</param>
		/// <param name="y2">終点座標のy値</param>
		private void DrawLine(Graphics g, Pen p, float x1, float y1, float x2, float y2)
		{
			// Anti-aliasing is turned on only for this line and afterwards set to Default, not to
			// whatever mode the caller had.
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Endpoints are converted to whole pixels, so values less than a pixel apart land on
			// the same column or row.
			g.DrawLine(p, ConvertXFromGlobal(x1), ConvertYFromGlobal(y1), ConvertXFromGlobal(x2), ConvertYFromGlobal(y2));
			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// ベジェ曲線を描画する。
		/// </summary>
		/// <param name="g">描画用グラフィック</param>
		/// <param name="p">線</param>
		/// <param name="x1">開始点座標のx値</param>
		/// <param name="y1">開始点座標のy値</param>
		/// <param name="x2">終点座標のx値</param>
		/// <param name="y2">終点座標のy値</param>
		private void DrawBezier(Graphics g, Pen p, float x1, float y1, float x2, float y2)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;

			int sx = ConvertXFromGlobal(x1);
			int sy = ConvertYFromGlobal(y1);
			int ex = ConvertXFromGlobal(x2);
			int ey = ConvertYFromGlobal(y2);

			// Both control points sit at the midpoint X, one at the start's Y and one at the
			// end's, giving an S-shaped curve that is flat at both ends.
			g.DrawBezier(p, sx, sy, (sx + ex) / 2, sy, (sx + ex) / 2, ey, ex, ey);

			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// 矢印線を描画する。
		/// </summary>
		/// <param name="g">描画用グラフィック</param>
		/// <param name="c">線</param>
		/// <param name="x1">開始点座標のx値</param>
		/// <param name="y1">開始点座標のy値</param>
		/// <param name="x2">終点座標のx値</param>
		/// <param name="y2">終点座標のy値</param>
		private void DrawArrow(Graphics g, Color c, float x1, float y1, float x2, float y2)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;

			using(Pen gridLinePen = new Pen(c))
			{
				gridLinePen.StartCap	= LineCap.ArrowAnchor;
				gridLinePen.EndCap		= LineCap.ArrowAnchor;
				gridLinePen.Width		= 3;

				// Unlike DrawLine, these coordinates are used as pixels without conversion.
				g.DrawLine(gridLinePen, x1, y1, x2, y2);
			}

			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// グローバル座標のX値からローカル座標への変換を行います。
		/// </summary>
		/// <param name="x">変換したいグローバル座標のX値</param>
		/// <returns>ローカル座標位置(dot単位)</returns>
		public int ConvertXFromGlobal(float x)
		{
			// Linear map truncated toward zero: with the default 400-pixel width and X -15..175, X
			// 60 gives (60+15)*400/190 = 157.9, so pixel 157.
			return (int)((x - globalArea.X) * chartArea.Width / globalArea.Width) + chartArea.X;
		}

		/// <summary>
		/// グローバル座標のY値からローカル座標への変換を行います。
		/// </summary>
		/// <param name="y">変換したいグローバル座標のY値</param>
		/// <returns>ローカル座標(dot単位)</returns>
		public int ConvertYFromGlobal(float y)
		{
			// Y is flipped because screen rows grow downward: Y 0.5 gives (1.2-0.55)*300/1.2 =
			// 162.5, so row 162, and the top of the area maps to chartArea.Y.
			return (int)((globalArea.Height - (y - globalArea.Y)) * chartArea.Height / globalArea.Height) + chartArea.Y;
		}

		/// <summary>
		/// ローカル座標からグローバル座標のX値への変換を行います。
		/// </summary>
		/// <param name="x">変換したいローカル座標</param>
		/// <returns>グローバル座標値</returns>
		public float ConvertXToGlobal(int x)
		{
			// Inverse of ConvertXFromGlobal without rounding: pixel 157 gives 157*190/400-15 =
			// 59.575, which Drag then snaps.
			return (x - chartArea.X) * globalArea.Width / chartArea.Width + globalArea.X;
		}

		/// <summary>
		/// ローカル座標からグローバル座標のY値への変換を行います。
		/// </summary>
		/// <param name="y">変換したいローカル座標</param>
		/// <returns>グローバル座標値</returns>
		public float ConvertYToGlobal(int y)
		{
			// Inverse of ConvertYFromGlobal: row 162 gives (300-162)*1.2/300-0.05 = 0.502.
			return (chartArea.Height - y + chartArea.Y) * globalArea.Height / chartArea.Height + globalArea.Y;
		}

		#region ドラッグ処理に関するメソッド
		/// <summary>
		/// コントロール内でのマウスの移動を処理します。
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント情報</param>
		private void DragThresholdSpeedParameterChart_MouseMove(object sender, MouseEventArgs e)
		{
			//使用可能でなければ何もしない
			if (this.Enabled == false)
			{
				return;
			}

			PointF pos = new PointF(e.X, e.Y);

			//ドラッグ中の場合は選択されたドラッグ可能線の移動を行う
			if (isDragging)
			{
				// No hit test is made during a drag, so isRowLine and the index stay as MouseDown
				// left them even when the pointer moves off the line or the control.
				Drag(pos);
			}
			else
			{
				//マウスカーソルが移動可能線の位置と一致するかを調べる
				int index = GetThresholdLineIndex(pos);
				//一致している場合はマウスカーソルを変更する
				if (index >= 0)
				{
					// isRowLine was just set by GetThresholdLineIndex, so it tells which kind of
					// line is under the cursor.
					if(isRowLine)
					{
						Cursor = Cursors.VSplit;
					}
					else
					{
						Cursor = Cursors.HSplit;
					}

				}
				else
				{
					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// コントロール内でのマウスボタンのクリックを処理します。
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント情報</param>
		private void DragThresholdSpeedParameterChart_MouseDown(object sender, MouseEventArgs e)
		{
			//使用可能でなければ何もしない
			if (this.Enabled == false)
			{
				return;
			}

			PointF pos = new PointF(e.X, e.Y);

			//クリックした位置から対応して移動可能線がある場合はドラッグ状態に入る
			int index = GetThresholdLineIndex(pos);
			if (index < 0)
			{
				//対応とる移動可能線はないので何もしない
				isDragging = false;
			}
			else
			{
				//対応とる移動可能線を発見し、ドラッグ状態に入り、対象の線のインデックスを保持する
				isDragging = true;
				// The index refers to RowDragLines or ColDragLines according to isRowLine, which
				// the same hit test set.
				draggingThresholdLineIndex = index;
			}
			// Capture is taken on every press, hit or not, so moves outside the control keep
			// reaching MouseMove while dragging.
			Capture = true;
		}

		/// <summary>
		/// コントロール内でのマウスボタンが上がったのを処理します。
		/// </summary>
		/// <param name="sender">イベント</param>
		/// <param name="e">イベント情報</param>
		private void DragThresholdSpeedParameterChart_MouseUp(object sender, MouseEventArgs e)
		{
			//使用可能でなければ何もしない
			if (this.Enabled == false)
			{
				return;
			}

			// Only the flag is cleared; the line keeps the last snapped value Drag stored.
			isDragging = false;
		}

		/// <summary>
		/// 移動可能線を移動します。
		/// </summary>
		/// <param name="position"></param>
		private void Drag(PointF position)
		{
			float max;
			float min;
			float value;
			float moveUnit;

			// Bounds come from the neighbouring lines, so lines can meet but not cross; the end
			// lines use the configured limits instead.
			if(isRowLine)
			{
				//垂直移動可能線である場合
				if (draggingThresholdLineIndex == 0)
				{
					min = rowDragLineMin;
				}
				else
				{
					min = rowDragLines[draggingThresholdLineIndex - 1];
				}
				if (draggingThresholdLineIndex == rowDragLines.Count - 1)
				{
					max = rowDragLineMax;
				}
				else
				{
					max = rowDragLines[draggingThresholdLineIndex + 1];
				}
				// The pixel position is truncated to an int before conversion, so sub-pixel
				// movement is ignored.
				value = ConvertXToGlobal((int)position.X);
				moveUnit = rowDragLineMoveUnit;
			}
			else
			{
				//水平移動可能線である場合
				if (draggingThresholdLineIndex == 0)
				{
					min = colDragLineMin;
				}
				else
				{
					min = colDragLines[draggingThresholdLineIndex - 1];
				}
				if (draggingThresholdLineIndex == colDragLines.Count - 1)
				{
					max = colDragLineMax;
				}
				else
				{
					max = colDragLines[draggingThresholdLineIndex + 1];
				}
				value = ConvertYToGlobal((int)position.Y);
				// Horizontal segments are capped at 1 whatever colDragLineMax holds, matching the
				// top of the plotted range.
				if(max > 1)
				{
					max = 1;
				}
				moveUnit = colDragLineMoveUnit;
			}

			//スナップ処理を行う
			//移動の単位を求める
			float underValue = (float)System.Math.Floor(value / moveUnit) * moveUnit;
			// Snapping rounds to the nearest multiple of moveUnit, with ties going down: 59.575
			// with unit 1 lies between 59 and 60 and becomes 60; 0.502 with unit 0.01 becomes 0.5.
			float overValue = underValue + moveUnit;

			//どちらにより近いかでどっちの値にするか決める
			if ((value - underValue) <= (overValue - value))
			{
				value = underValue;
			}
			else
			{
				value = overValue;
			}

			//最小値よりも小さかったら最小値にする
			if (value < min)
			{
				// Clamping follows snapping, so a limit that is not a multiple of the unit can
				// still be reached; max is applied last and wins if min exceeds it.
				value = min;
			}
			//最大値を超えていたら最大値にする
			if (value > max)
			{
				value = max;
			}

			//移動
			if(isRowLine)
			{
				// The list is written in place, so RowDragLines and ColDragLines already hold the
				// new value when the event fires.
				rowDragLines[draggingThresholdLineIndex] = value;
			}
			else
			{
				colDragLines[draggingThresholdLineIndex] = value;
			}

			//移動可能線の値が変わったことを通知するイベントを発生する
			if(ValueChanged != null)
			{
				// Handlers receive only the kind and index and must read the new value from the
				// matching list property; the event fires on every drag step, even if the snapped
				// value did not change.
				ValueChanged(this, new DragControlEventArgs(isRowLine, draggingThresholdLineIndex));
			}
			// Refresh repaints at once instead of waiting for the next paint cycle, so the line
			// follows the pointer.
			Refresh();
		}

		/// <summary>
		/// マウスカーソルがドラッグ可能線のどれかの上にあるかどうかを判定し、上にあるドラッグ可能線のインデックスを返します。
		/// </summary>
		/// <param name="position">マウスを動かした位置</param>
		/// <returns>一致するドラッグ可能線のインデックス。一致する線がなければ負の値を返す。</returns>
		private int GetThresholdLineIndex(PointF position)
		{
			//垂直移動可能線の位置と比較する
			for(int i=0; i < this.rowDragLines.Count; i++)
			{
				// A vertical line is hit within dragLineWidth pixels of its X, anywhere between
				// the top of the area and the X axis; vertical lines are tested first, so they win
				// where they cross a segment.
				if (ConvertXFromGlobal(rowDragLines[i]) - dragLineWidth <= position.X &&
					position.X <= ConvertXFromGlobal(rowDragLines[i]) + this.dragLineWidth &&
					ConvertYFromGlobal(globalArea.Y + globalArea.Height) <= position.Y &&
					position.Y <= ConvertYFromGlobal(0))
				{
					isRowLine			= true;
					return i;
				}
			}
			// isRowLine is cleared before the horizontal tests, so a miss or a segment hit never
			// leaves it true.
			isRowLine = false;

			//水平移動可能線の位置と比較する

			if (ConvertXFromGlobal(0) <= position.X &&
				position.X <= ConvertXFromGlobal(rowDragLines[0]) )
			{
				// The band is chosen by X (Y axis to V1, V1 to V2, V2 to right edge), with a
				// shared boundary going to the earlier band; a segment above 1 is drawn at 1 but
				// is never reported as hit.
				if (colDragLines[0] > 1)
				{
					if(ConvertYFromGlobal(1) - dragLineWidth <= position.Y)
					{
						return -1;
					}
				}
				else
				{
					// Otherwise the pointer must be within dragLineWidth pixels of the segment's
					// row; the returned band number equals the ColDragLines index.
					if ((ConvertYFromGlobal(colDragLines[0]) - dragLineWidth <= position.Y) &&
						(position.Y <= ConvertYFromGlobal(colDragLines[0]) + this.dragLineWidth))
					{
						return 0;
					}
				}
			}
			else if (ConvertXFromGlobal(rowDragLines[0]) <= position.X &&
				position.X <= ConvertXFromGlobal(rowDragLines[1]) )
			{
				if (colDragLines[1] > 1)
				{
					if(ConvertYFromGlobal(1) - dragLineWidth <= position.Y)
					{
						return -1;
					}
				}
				else
				{
					if ((ConvertYFromGlobal(colDragLines[1]) - dragLineWidth <= position.Y) &&
						(position.Y <= ConvertYFromGlobal(colDragLines[1]) + this.dragLineWidth))
					{
						return 1;
					}
				}
			}
			else if (ConvertXFromGlobal(rowDragLines[1]) <= position.X &&
				position.X <= ConvertXFromGlobal(globalArea.X + globalArea.Width) )
			{
				if (colDragLines[2] > 1)
				{
					if (ConvertYFromGlobal(1) - dragLineWidth <= position.Y)
					{
						return -1;
					}
				}
				else
				{
					if (ConvertYFromGlobal(colDragLines[2]) - dragLineWidth <= position.Y &&
						position.Y <= ConvertYFromGlobal(colDragLines[2]) + this.dragLineWidth)
					{
						return 2;
					}
				}
			}

			// Pointers left of the Y axis, right of the area or away from every line fall through
			// to -1.
			return -1;
		}
		#endregion //ドラッグ処理に関するメソッド

		#region ドラッグ時のイベント関連部分
		public event DragControlEventHandler ValueChanged;
		#endregion
	}
}
