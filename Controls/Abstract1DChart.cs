/*
 * Base control for charts with a single value axis. It stores the range (minimum to maximum), grid
 * and label spacing, decimal places, unit and a reverse flag, and every setter calls Refresh to
 * repaint at once. GetPosition maps a value to a pixel offset inside graphRectangle, and GetCoord
 * maps a pixel back to a distance in value units. Nothing in this class sets graphRectangle, Draw
 * is empty, and the paint-suspension flag is only stored here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
	public class Abstract1DChart : System.Windows.Forms.Control
	{
		#region コンポーネント デザイナ
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Minimum
		/// </summary>
		[Category("チャート基本")]
		public float Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				this.minimum = value;
				// Refresh repaints synchronously, so every property assignment causes a full
				// redraw.
				this.Refresh();
			}
		}

		/// <summary>
		/// Maximum
		/// </summary>
		[Category("チャート基本")]
		public float Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				this.maximum = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// LineSpan
		/// </summary>
		[Category("チャート基本")]
		public float LineSpan
		{
			get
			{
				return this.lineSpan;
			}
			set
			{
				this.lineSpan = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// ValueSpan
		/// </summary>
		[Category("チャート基本")]
		public float ValueSpan
		{
			get
			{
				return this.valueSpan;
			}
			set
			{
				this.valueSpan = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// DecimalPoint
		/// </summary>
		[Category("チャート基本")]
		public int DecimalPoint
		{
			get
			{
				return this.decimalPoint;
			}
			set
			{
				this.decimalPoint = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Unit
		/// </summary>
		[Category("チャート基本")]
		public string Unit
		{
			get
			{
				return this.unit;
			}
			set
			{
				this.unit = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Reverse
		/// </summary>
		[Category("チャート基本")]
		public bool Reverse
		{
			get
			{
				return reverse;
			}
			set
			{
				reverse = value;
				this.Refresh();
			}
		}

		#endregion

		#region フィールド
		protected string unit = string.Empty;
		protected float minimum;
		protected float maximum;

		protected float lineSpan;

		protected float valueSpan;
		protected int decimalPoint;
		protected System.Drawing.RectangleF graphRectangle = new RectangleF(0, 0, 0, 0);

		protected bool isHorizontalDirection = true;
		/// <summary>
		/// Set by SuspendPaint and cleared by ResumePaint. This class does not read it.
		/// </summary>
		protected bool isPaintSuspended;
		protected bool reverse;
		#endregion

		#region コンストラクタ
		public Abstract1DChart() 
		{
			// These three styles together give flicker-free double-buffered painting that happens
			// entirely in WM_PAINT.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}
		#endregion

		#region OnPaint
		protected virtual float GetPosition(float coord) 
		{
			// An empty range returns pixel 0 instead of dividing by zero.
			if(this.maximum - this.minimum == 0) return 0;

			float rate;
			// With minimum 0, maximum 100, Left 10 and Width 200, a value of 25 gives rate 0.25
			// and pixel 60. When reversed, the rate is 0.75 and the pixel is 160.
			rate = this.reverse ? (this.maximum - coord) / (this.maximum - this.minimum)
				: (coord - this.minimum) / (this.maximum - this.minimum);

			return this.isHorizontalDirection ? this.graphRectangle.Left + rate * this.graphRectangle.Width
				: this.graphRectangle.Top + rate * this.graphRectangle.Height;
		}

		protected virtual float GetCoord( float position ) 
		{
			// The extent used as the divisor is checked for zero.
			if( (this.isHorizontalDirection ? this.graphRectangle.Width
			                           : this.graphRectangle.Height) == 0 ) return 0;

			float l;
			l = this.isHorizontalDirection ? this.graphRectangle.Width
			                           : this.graphRectangle.Height;

			// The result is measured from minimum, and minimum is not added back. With Left 10,
			// Width 200, minimum 20 and maximum 120, pixel 110 gives 100 / 200 × 100 = 50. The
			// offset uses Left or Right, or Top or Bottom when isHorizontalDirection is false.
			return ((this.reverse ? (this.isHorizontalDirection ? this.graphRectangle.Right : this.graphRectangle.Bottom) - position
			                    : position - (this.isHorizontalDirection ? this.graphRectangle.Left : this.graphRectangle.Top))
					    / l * (this.maximum - this.minimum));
		}

		public virtual void Draw(Graphics g){}
		#endregion

		#region 停止描画
		public void SuspendPaint()
		{
			this.isPaintSuspended = true;
		}
		public void ResumePaint() 
		{
			this.isPaintSuspended = false;
			this.Refresh();
		}
		#endregion

		#region Dispose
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
			}
			base.Dispose( disposing );
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
