/*
 * Draws a fixed chart with one straight line, two axis lines, tick labels and a unit label. Points
 * are given in a graph coordinate space (graphArea) and mapped into a pixel rectangle (picArea) by
 * ChangeCoodinate. The Y axis is inverted so that larger values appear higher on screen. DrawGraph
 * recomputes picArea on every paint from the control size and the font height, so the mapping
 * helpers depend on the most recent paint. The property setters update fields or pens and
 * invalidate the control to trigger a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Controls
{

	public class AbsolutePointChart
		: System.Windows.Forms.Control
	{

		//IContainer のコンポーネントを示すだけのコンテナ、
		//この部分は Visual Studio 2003 では常に表示される、
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The line starts at graph point (baseValue, 0) and ends factorValue × 2·graphArea.Width
		/// higher, so factorValue acts as the slope. With the defaults 0 and 5 and a width of 27,
		/// it runs from (0, 0) to (54, 270).
		/// </summary>
		private float baseValue;                //!< 座標の基準点、0Hz,0dBにあたる値。
		private float factorValue;              //!< 100dB上げた時に時に増える値

		private Pen    graphPen;                //!< グラフを描くペン
		private Pen    framePen;                //!< メモリ、枠線
		private Pen    markLinePen;             //!< 縦、横線
		/// <summary>
		/// Pixel rectangle inside the control that graphArea maps onto. It stays empty until the
		/// first DrawGraph call.
		/// </summary>
		private RectangleF   picArea;
		/// <summary>
		/// Graph-space rectangle. A graph point at its right or top edge lands on picArea's right
		/// or top edge.
		/// </summary>
		private RectangleF graphArea;

		private Font		font;

		private bool		borderLine;            //!< 枠線を描くかどうか
		private Pen 	  borderPen;             //!< 枠の描画に使用するペン
		private Color		borderColor;           //!< 枠の色

		private Color [] rankColor;              //!< 評価に合った背景色	
		private float [] rankMinPoint;           //!< 評価ランク

		private string	unitString;	           // 単位表示の文字列

		/// <summary>
		///  コンストラクタ
		/// </summary>
		public AbsolutePointChart()
		{
			//プロジェクト デザイナサポートに必要なメソッド、
			InitializeComponent();

			Init();
		}

		#region 構築・廃棄

		/// <summary>
		/// リソースの後始末をします、
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (graphPen != null) graphPen.Dispose();
				if (framePen != null) framePen.Dispose();
				if (markLinePen != null) markLinePen.Dispose();
				if (borderPen != null) borderPen.Dispose();
				if (font != null) font.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		///  初期化
		/// </summary>
		private void Init()
		{
			// The default slope of 5 and start of 0 set the default line drawn by DrawGraph.
			baseValue = 0;
			factorValue = 5;

			this.graphPen = new Pen(Color.FromArgb(255,64,255,64),2);
			this.framePen = new Pen(Color.FromArgb(255,0,0,0),1);
			this.markLinePen = new Pen(Color.FromArgb(128,255,64,64),1);
			this.markLinePen.DashStyle = DashStyle.Dot;
			this.picArea = new RectangleF(0,0,0,0);
			// Integer arithmetic gives 27 by 130, so graph x from 0 to 27 and y from 0 to 130 fill
			// picArea.
			graphArea = new RectangleF(0, 0, 100 * 27 / 100, 100 * 130 / 100);

			// A fixed 7-point font, separate from Control.Font. It is used both to measure and to
			// draw every label.
			font = new Font("ＭＳ ゴシック", 7f);

			borderLine = true;
			this.borderColor = Color.FromArgb(255,0,0,0);
			this.borderPen = new Pen(this.borderColor);

			this.rankColor    = new Color[5] { Color.FromArgb(128,200,200,255), 
			                                   Color.FromArgb(128,200,255,200), 
											   Color.FromArgb(128,255,228,200),
			                                   Color.FromArgb(128,255,255,200),
											   Color.FromArgb(128,255,200,200) };

			// Five thresholds in descending order, paired by index with the five entries of
			// rankColor.
			this.rankMinPoint = new float[5] { 90, 80, 60, 40, 0 };
			unitString = "回";

			// ダブルバッファで描画する。
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region 描画
		/// <summary>
		/// OnPaint
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// The border is drawn after the graph so that it stays on top.
			Graphics		g = pe.Graphics;

			DrawGraph(g);

			// 外周線
			if(borderLine)
			{
				// Width - 1 and Height - 1 keep the right and bottom border pixels inside the
				// control, because DrawRectangle covers both end pixels.
				g.DrawRectangle(borderPen, (float)(0), (float)(0), 
					(float)( Width - 1 ), (float)( Height - 1 ));
			}

			base.OnPaint( pe );
		}

		/// <summary>
		/// OnResize
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize (System.EventArgs e)
		{
			// picArea depends on the control size, so a resize must repaint.
			this.Invalidate();
			base.OnResize(e);
		}

		/// <summary>
		/// OnMove
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMove (System.EventArgs e)
		{
			this.Invalidate();
			base.OnMove (e);
		}

		/// <summary>
		///  グラフの描画部分
		/// </summary>
		/// <param name="g">描画に使用するGraphics</param>
		protected void DrawGraph(Graphics g)
		{
			// Margins: 25 px on the left for the vertical labels, 6 px at the top, 4 px on the
			// right, and one label height plus 6 px at the bottom. A 200×150 control with labels
			// 10 px high gives picArea (25, 6, 171, 128).
			string str;
			SizeF point;

			this.picArea.Y = 6;
			this.picArea.X = 25;
			picArea.Width = this.Width - picArea.X - 4;
			picArea.Height = this.Height - picArea.Y - (2 + g.MeasureString("0", this.font).Height + 4);

			// グラフ線
			g.DrawLine(this.graphPen,
				                        this.GraphToControl(
				                          this.baseValue,       // 最初の評価点　＝　評価の基準点
										  0 ),
										this.GraphToControl(
										  this.baseValue +    // ２回上げた時の評価点
				                                (int)(graphArea.Width) * 2,
										  this.factorValue * (int)(graphArea.Width) * 2 ));

			// 枠線
			g.DrawLine(this.framePen,
				this.GraphToControl( 0 , 0 ),
				this.GraphToControl( (int)(graphArea.Width) * 2 ,0 ));

			// Both frame lines end at twice graphArea's size, so in pixels they reach past
			// picArea's far edges.
			g.DrawLine(this.framePen,
				this.GraphToControl( 0 , 0 ),
				this.GraphToControl( 0 ,(int)(graphArea.Height) * 2));

			// Draws the horizontal labels 0, 10 and 20, each centred on its x position and placed
			// 2 px below the axis.
			for(int i = 0; i <= 20; i += 10)
			{
				str = i.ToString();
				point = g.MeasureString(str, this.font);
				g.DrawString(str, this.font, Brushes.Black,
					       this.GraphToControl((int)i, 0).X - point.Width / 2,
						   this.GraphToControl((int)i, 0).Y + 2);
			}

			// Draws the vertical labels 50 and 100, right-aligned 2 px left of the axis and
			// vertically centred on their y position.
			for(int i = 50; i <= 100; i += 50)
			{
				str = i.ToString();
				point = g.MeasureString(str, this.font);
				g.DrawString(str, this.font, Brushes.Black,
					       this.GraphToControl(0, (int)i).X - 2 - point.Width,
						   this.GraphToControl(0, (int)i).Y - point.Height / 2);
			}

			// The unit text sits right-aligned just below the bottom-right corner of picArea.
			str = this.unitString;
			point = g.MeasureString(str, this.font);
			g.DrawString(str, this.font, Brushes.Black,
                this.picArea.X + this.picArea.Width - point.Width - 2,
				this.picArea.Y + this.picArea.Height + 2);

			// A fixed label drawn left of picArea, just above its top edge.
			str = "点";
			point = g.MeasureString(str, this.font);
			g.DrawString(str, this.font, Brushes.Black,
				this.picArea.X - 2 - point.Width,
				this.picArea.Y - 4);
		}

		/// <summary>
		/// ChangeCoodinate
		/// </summary>
		/// <param name="point"></param>
		/// <param name="sourceCoodinateArea"></param>
		/// <param name="destCoodinateArea"></param>
		/// <param name="isUpDownInverse"></param>
		/// <returns></returns>
		protected PointF ChangeCoodinate(PointF point, RectangleF sourceCoodinateArea, RectangleF destCoodinateArea, bool isUpDownInverse)
		{
			// Turns the point into a fraction of the source rectangle and scales that fraction
			// into the destination. For example, (13.5, 65) in (0, 0, 27, 130) gives fractions 0.5
			// and 0.5, and in (25, 6, 171, 128) that becomes (110.5, 70). A zero-sized source
			// makes the float division yield infinity or NaN rather than throw.
			float x = (point.X - sourceCoodinateArea.X) / sourceCoodinateArea.Width;
			float newPointX = (float)destCoodinateArea.Width * x + destCoodinateArea.X;

		//(x-minX)/(maxX-minX)=((x2-minX2)/(maxX2-minX2))

			float y = (point.Y - sourceCoodinateArea.Y) / sourceCoodinateArea.Height;
			// Screen Y grows downward, so the fraction is flipped.
			if(isUpDownInverse) y = 1 - y;
			float newPointY = destCoodinateArea.Height * y + destCoodinateArea.Y;

		//(y-minY)/(maxY-minY)=((y2-minY2)/(maxY2-minY2))

			return new PointF(newPointX, newPointY);
		}
					   
		/// <summary>
		/// ChangeCoodinate
		/// </summary>
		/// <param name="pointX"></param>
		/// <param name="pointY"></param>
		/// <param name="sourceCoodinateArea"></param>
		/// <param name="destCoodinateArea"></param>
		/// <param name="isUpDownInverse"></param>
		/// <returns></returns>
		protected PointF ChangeCoodinate(float pointX, float pointY, RectangleF sourceCoodinateArea, RectangleF destCoodinateArea, bool isUpDownInverse)
		{
			return ChangeCoodinate(new PointF(pointX, pointY), sourceCoodinateArea, destCoodinateArea, isUpDownInverse);
		}

		/// <summary>
		/// GraphToControl
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		protected PointF GraphToControl(PointF point) 
		{
			// Maps graph values to pixels, always with the Y flip.
			return ChangeCoodinate(point, graphArea, picArea, true);
		}
		
		/// <summary>
		/// GraphToControl
		/// </summary>
		/// <param name="pointX"></param>
		/// <param name="pointY"></param>
		/// <returns></returns>
		protected PointF GraphToControl(float pointX, float pointY) 
		{
			return ChangeCoodinate(pointX, pointY, graphArea, picArea, true);
		}

		/// <summary>
		/// ControlToGraph
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		protected PointF ControlToGraph(PointF point) 
		{
			// Flipping again undoes the flip, because 1 - (1 - y) = y, so this reverses
			// GraphToControl while picArea is unchanged.
			return ChangeCoodinate(point, picArea, graphArea, true);
		}
		
		/// <summary>
		/// ControlToGraph
		/// </summary>
		/// <param name="pointX"></param>
		/// <param name="pointY"></param>
		/// <returns></returns>
		protected PointF ControlToGraph(float pointX, float pointY)
		{
			return ChangeCoodinate(pointX, pointY, picArea, graphArea, true);
		}

		#endregion

		#region プロパティ 

		/// <summary>
		/// BaseValue
		/// </summary>
		public float BaseValue
		{
			get
			{
				return this.baseValue;
			}
			set
			{
				// Each setter stores the value and invalidates; the change shows on the next
				// paint.
				this.baseValue = value;
				this.Invalidate();
			}
		}

		public float FactorValue
		{
			get
			{
				return this.factorValue;
			}
			set
			{
				this.factorValue = value;
				this.Invalidate();
			}
		}

		public string UnitString
		{
			get
			{
				return this.unitString;
			}
			set
			{
				this.unitString = value;
				this.Invalidate();
			}
		}

		public Color FrameColor
		{
			get
			{
				return this.framePen.Color;
			}
			set
			{
				// Changes the existing pen in place rather than creating a new one.
				this.framePen.Color = value;
				this.Invalidate();
			}
		}

		public Color GraphColor
		{
			get
			{
				return this.graphPen.Color;
			}
			set
			{
				this.graphPen.Color = value;
				this.Invalidate();
			}
		}

		public Color MarkLineColor
		{
			get
			{
				return this.markLinePen.Color;
			}
			set
			{
				this.markLinePen.Color = value;
				this.Invalidate();
			}
		}
		#endregion
	}
}
