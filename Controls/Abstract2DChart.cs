/*
 * Base control for two-axis charts. It holds the range, grid spacing, label spacing, decimal
 * places, origin, unit and color of each axis, plus grid and outline colors, and every setter
 * calls Refresh. Draw first sizes graphRectangle from the measured width of the horizontal maximum
 * label, then DrawBaseChart draws the grid lines, the value labels and the two axes. The axes are
 * 2 px wide and cross at (HorizontalOrigin, VerticalOrigin). GetXPosition and GetYPosition map
 * values to pixels with Y growing upward, and GetCoord maps a pixel back to values. The
 * paint-suspension flag is only stored in this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// Abstract2DChart の概要の説明です。
	/// </summary>
	public class Abstract2DChart : System.Windows.Forms.Control
	{
		#region コンポーネント デザイナ

		#region 横

        /// <summary>
        /// HorizontalMinimum
        /// </summary>
		[Category("チャート基本")]
		public float HorizontalMinimum
		{
			get
			{
				return this.horizontalMinimum;
			}
			// Each setter stores the value and calls Refresh, so every property change repaints at
			// once.
			set
			{
				this.horizontalMinimum = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalMaximum
        /// </summary>
		[Category("チャート基本")]
		public float HorizontalMaximum
		{
			get
			{
				return this.horizontalMaximum;
			}
			set
			{
				this.horizontalMaximum = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalLineSpan
        /// </summary>
		[Category("チャート基本")]
		public float HorizontalLineSpan
		{
			get
			{
				return this.horizontalLineSpan;
			}
			set
			{
				this.horizontalLineSpan = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalValueSpan
        /// </summary>
		[Category("チャート基本")]
		public float HorizontalValueSpan
		{
			get
			{
				return this.horizontalValueSpan;
			}
			set
			{
				this.horizontalValueSpan = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalDecimalPoint
        /// </summary>
		[Category("チャート基本")]
		public int HorizontalDecimalPoint
		{
			get
			{
				return this.horizontalDecimalPoint;
			}
			set
			{
				this.horizontalDecimalPoint = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalOrigin
        /// </summary>
		[Category("チャート基本")]
		public float HorizontalOrigin
		{
			get
			{
				return this.horizontalOrigin;
			}
			set
			{
				this.horizontalOrigin = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalColor
        /// </summary>
		[Category("チャート基本")]
		public Color HorizontalColor
		{
			get
			{
				return this.horizontalColor;
			}
			set
			{
				this.horizontalColor = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// HorizontalUnit
        /// </summary>
		[Category("チャート基本")]
		public string HorizontalUnit
		{
			get
			{
				return this.horizontalUnit;
			}
			set
			{
				this.horizontalUnit = value;
				this.Refresh();
			}
		}

		#endregion

		#region 縦

        /// <summary>
        /// VerticalMinimum
        /// </summary>
		[Category("チャート基本")]
		public float VerticalMinimum
		{
			get
			{
				return this.verticalMinimum;
			}
			set
			{
				this.verticalMinimum = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalMaximum
        /// </summary>
		[Category("チャート基本")]
		public float VerticalMaximum
		{
			get
			{
				return this.verticalMaximum;
			}
			set
			{
				this.verticalMaximum = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalLineSpan
        /// </summary>
		[Category("チャート基本")]
		public float VerticalLineSpan
		{
			get
			{
				return this.verticalLineSpan;
			}
			set
			{
				this.verticalLineSpan = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalValueSpan
        /// </summary>
		[Category("チャート基本")]
		public float VerticalValueSpan
		{
			get
			{
				return this.verticalValueSpan;
			}
			set
			{
				this.verticalValueSpan = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalDecimalPoint
        /// </summary>
		[Category("チャート基本")]
		public int VerticalDecimalPoint
		{
			get
			{
				return this.verticalDecimalPoint;
			}
			set
			{
				this.verticalDecimalPoint = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalOrigin
        /// </summary>
		[Category("チャート基本")]
		public float VerticalOrigin
		{
			get
			{
				return this.verticalOrigin;
			}
			set
			{
				this.verticalOrigin = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalUnit
        /// </summary>
		[Category("チャート基本")]
		public string VerticalUnit
		{
			get
			{
				return this.verticalUnit;
			}
			set
			{
				this.verticalUnit = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// VerticalColor
        /// </summary>
		[Category("チャート基本")]
		public Color VerticalColor
		{
			get
			{
				return this.verticalColor;
			}
			set
			{
				this.verticalColor = value;
				this.Refresh();
			}
		}

		#endregion

        /// <summary>
        /// GridColor
        /// </summary>
		[Category("チャート基本")]
		public Color GridColor
		{
			get
			{
				return this.gridColor;
			}
			set
			{
				this.gridColor = value;
				this.Refresh();
			}
		}

        /// <summary>
        /// OutlineColor
        /// </summary>
		[Category("チャート基本")]
		public Color OutlineColor
		{
			get
			{
				return this.outlineColor;
			}
			set
			{
				this.outlineColor = value;
				this.Refresh();
			}
		}

		#endregion

		#region フィールド
		protected float horizontalMinimum;
		protected float horizontalMaximum;

		protected float horizontalLineSpan;

		protected float horizontalValueSpan;
		protected int horizontalDecimalPoint;
		/// <summary>
		/// The x value where the vertical axis is drawn and where the vertical value labels are
		/// anchored.
		/// </summary>
		protected float horizontalOrigin;

		protected string horizontalUnit = string.Empty;

		/// <summary>
		/// Its brush draws the horizontal axis and both sets of value labels; verticalColor is used
		/// only for the vertical axis line.
		/// </summary>
		protected Color horizontalColor = Color.Gray;

		protected float verticalMinimum;
		protected float verticalMaximum;

		protected float verticalLineSpan;

		protected float verticalValueSpan;
		protected int verticalDecimalPoint;
		/// <summary>
		/// The y value where the horizontal axis is drawn and where the horizontal value labels are
		/// anchored.
		/// </summary>
		protected float verticalOrigin;

		protected string verticalUnit = string.Empty;

		protected Color verticalColor = Color.Gray;

		protected Color gridColor = Color.Gray;

		protected System.Drawing.RectangleF graphRectangle = new RectangleF(0, 0, 0, 0);

		/// <summary>
		/// Set by SuspendPaint and cleared by ResumePaint. This class does not read it.
		/// </summary>
		protected bool isPaintSuspended;

		protected Color outlineColor = Color.Black;

		#endregion

		#region コンストラクタ
		public Abstract2DChart()
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}
		#endregion

		#region OnPaint
		protected virtual float GetXPosition(float x) 
		{
			// An empty range returns 0, the control's left edge, rather than dividing by zero.
			if (this.horizontalMaximum - this.horizontalMinimum == 0) return 0;

			// With minimum 0, maximum 50, Left 30 and Width 200, x = 10 gives 30 + 0.2 × 200 = 70.
			return this.graphRectangle.Left 
				+ (x - this.horizontalMinimum) 
					/ (this.horizontalMaximum - this.horizontalMinimum) 
						* this.graphRectangle.Width;
		}

		protected virtual float GetYPosition(float y) 
		{
			if (this.verticalMaximum - this.verticalMinimum == 0) return 0;

			// The value is subtracted from Bottom so that larger values sit higher. With minimum
			// 0, maximum 100, Bottom 180 and Height 160, y = 25 gives 180 - 40 = 140.
			return this.graphRectangle.Bottom
				- (y - this.verticalMinimum) 
					/ (this.verticalMaximum - this.verticalMinimum) 
						* this.graphRectangle.Height;
		}

		protected virtual PointF GetPosition(float x, float y) 
		{
			return new PointF(GetXPosition(x), GetYPosition(y));
		}

		public virtual void Draw(Graphics g) 
		{
			// SetGraphRegion must run first, because every position DrawBaseChart computes is
			// relative to graphRectangle.
			SetGraphRegion(g);
			DrawBaseChart(g);
		}

		protected virtual void DrawBaseChart(Graphics g) 
		{
            Pen gridPen = new Pen(this.gridColor);
			Brush horizontalBrush = new SolidBrush(this.horizontalColor);
			Brush verticalBrush = new SolidBrush(this.verticalColor);
			Brush frameBrush = new SolidBrush(this.outlineColor);

			#region 表示軸（水平数値）
			// A zero or negative span skips the loop; dividing by a zero span would make the loop
			// bound infinite.
			if(this.verticalLineSpan > 0)
			{
				float vs = this.verticalMaximum - this.verticalMinimum;

				// Draws Ceiling(range / span) + 1 lines, so the last one can lie past the maximum.
				// For 0 to 100 with span 30 the lines sit at 0, 30, 60, 90 and 120.
				for(int i = 0; i <= System.Math.Ceiling(vs / verticalLineSpan); i++)                            
			    {
				    float val = this.verticalMinimum + i * this.verticalLineSpan;

                    PointF start = GetPosition(this.horizontalMinimum, val);
                    PointF end = GetPosition(this.horizontalMaximum, val);
                    g.DrawLine(gridPen,start,end);
			    }
			}

			if(this.verticalValueSpan > 0)
			{
				float vs = this.verticalMaximum - this.verticalMinimum;

				// Labels use fixed-point format with verticalDecimalPoint places, so 1 gives "f1"
				// and 12.5 prints as "12.5". Each label is anchored where its value meets the
				// vertical axis.
				for(int i = 0; i <= System.Math.Ceiling(vs / verticalValueSpan); i++)
			    {
				    float val = this.verticalMinimum + i * this.verticalValueSpan;

                    //数値
				    DrawingUtil.DrawString(g, val.ToString("f" + this.verticalDecimalPoint.ToString()), this.Font, horizontalBrush,
					    this.GetPosition(this.horizontalOrigin, val),
						    TextAlign.BottomRight);
			    }
			}
			#endregion

			// Vertical grid lines follow the same count rule as the horizontal ones and span the
			// full vertical range.
			if(this.horizontalLineSpan > 0)
			{
				float hs = this.horizontalMaximum - this.horizontalMinimum;

				for(int i = 0; i <= System.Math.Ceiling(hs / horizontalLineSpan); i++)
						{
							float val = this.horizontalMinimum + i * this.horizontalLineSpan;

					PointF start = GetPosition(val, this.verticalMinimum);
					PointF end = GetPosition(val, this.verticalMaximum);
					g.DrawLine(gridPen,start,end);
				}
			}

			if(this.horizontalValueSpan > 0)
			{
				float hs = this.horizontalMaximum - this.horizontalMinimum;

				// Horizontal labels are anchored where each value meets the horizontal axis at
				// verticalOrigin, and are passed TextAlign.TopLeft.
				for(int i = 0; i <= System.Math.Ceiling(hs / horizontalValueSpan); i++)
				{
					float val = this.horizontalMinimum + i * this.horizontalValueSpan;

					// 数値
					DrawingUtil.DrawString(g, val.ToString("f" + this.horizontalDecimalPoint.ToString()), this.Font, horizontalBrush,
						this.GetPosition(val, this.verticalOrigin),
						TextAlign.TopLeft);
				}
			}

			#region 軸
			Pen verticalPen = new Pen(verticalBrush, 2);
			Pen horizontalPen = new Pen(horizontalBrush, 2);
			// 垂直
			g.DrawLine(verticalPen, this.GetPosition(this.horizontalOrigin, this.verticalMinimum),
				this.GetPosition(this.horizontalOrigin, this.verticalMaximum));
			// 水平
			g.DrawLine(horizontalPen, this.GetPosition(this.horizontalMinimum, this.verticalOrigin),
				this.GetPosition(this.horizontalMaximum, this.verticalOrigin));
			#endregion
			verticalPen.Dispose();
			horizontalPen.Dispose();
			gridPen.Dispose();
			horizontalBrush.Dispose();
			verticalBrush.Dispose();
			frameBrush.Dispose();
		}

		protected virtual void SetGraphRegion(Graphics g) 
		{
			// The horizontal maximum, formatted with horizontalDecimalPoint places, sets the
			// margin on all four sides. A label measuring 30×12 on a 300×200 control gives (30,
			// 12, 240, 176). A control narrower than twice the label gives a negative width.
			string s = string.Format("{0:f" + this.horizontalDecimalPoint.ToString() + "}", this.horizontalMaximum);
			SizeF size = g.MeasureString(s, this.Font);
			this.graphRectangle = new RectangleF(size.Width, size.Height, this.Width - size.Width * 2, this.Height - size.Height * 2);
		}

		protected virtual PointF GetCoord(PointF position) 
		{
			// A zero-sized region returns (0, 0) instead of dividing by zero.
			if (this.graphRectangle.Width == 0 || this.graphRectangle.Height == 0) return new PointF(0, 0);

			// This inverts GetXPosition and GetYPosition: with the numbers above, pixel (70, 140)
			// maps back to (10, 25).
			return new PointF(this.horizontalMinimum 
				+ (position.X - this.graphRectangle.Left) 
					/ this.graphRectangle.Width 
						* (this.horizontalMaximum - this.horizontalMinimum),
				this.verticalMinimum + (this.graphRectangle.Bottom - position.Y)
					/ this.graphRectangle.Height
						* (this.verticalMaximum - this.verticalMinimum));
		}

		#endregion

		#region 描画停止
		public void SuspendPaint()
		{
			this.isPaintSuspended = true;
		}

		public void ResumePaint() 
		{
			// Clears the flag and repaints at once.
			this.isPaintSuspended = false;
			this.Refresh();
		}
		#endregion
	}
}
