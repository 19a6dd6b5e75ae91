/*
 * Draws one horizontal bar per item, whose length is that item's share of the sum of all item
 * values. The legend is drawn on the left and a whole-number percentage on the right. Painting
 * goes to an offscreen bitmap that is then copied to the screen, and background erasing is
 * disabled because OnPaint covers every pixel. BarChartItemCollection is an ArrayList with a typed
 * indexer. BarChartItem is a Component holding a legend, an integer value and a flag that replaces
 * the percentage with a dash. The chart disposes its items when it is disposed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// BarChart の概要の説明です。
	/// </summary>
	public class BarChart : System.Windows.Forms.Control
	{
		//IContainer のコンポーネントを示すだけのコンテナ、
		//この部分は Visual Studio 2003 では常に表示される、
		private System.ComponentModel.Container components = null;

		/// <summary>
		///  バーの色
		/// </summary>
		private Color barColor;

		private BarChartItemCollection items = new BarChartItemCollection();

		/// <summary>
		///  コンストラクタ
		/// </summary>
		public BarChart()
		{
			//プロジェクト デザイナサポートに必要なメソッド、
			InitializeComponent();

			// The BarColor setter does not invalidate, so a later color change shows only on the
			// next repaint.
			this.BarColor = Color.FromArgb(192, 255, 255);
		}

		#region 構築・廃棄
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();

				// Items are Components, so the chart disposes each one along with itself.
				foreach(BarChartItem item in this.items)
				{
					item.Dispose();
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

		#region 描画
		/// <summary>
		/// OnPaint
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// With no items the control is only cleared.
			if(items.Count == 0) 
			{
				pe.Graphics.Clear(this.BackColor);
				base.OnPaint( pe );
				return;
			}

			Bitmap draw = new Bitmap(this.Width, this.Height);
			Graphics g = Graphics.FromImage(draw);
			Pen pen = new Pen(this.ForeColor);
			Brush fontBrush = new SolidBrush(this.ForeColor);
			Brush barBrush = new SolidBrush(this.BarColor);
			float x = this.Width;
			float lineHeight = this.Font.Height + 4;
			//凡字線は余白を少し入れて"+4"を追加してる。
			float titleWidth = 0;
			int sum = 0;

			// titleWidth becomes the widest legend, and sum totals every value, which is the
			// denominator of each share.
			for(int i = 0; i < items.Count; i++) 
			{
				titleWidth = Math.Max(g.MeasureString(items[i].Legend, Font).Width, titleWidth);
				sum += items[i].Value;
			}
			titleWidth += 2;
			// Room is reserved for the widest percentage, "100%". If the bar would get no width,
			// that room is handed back to the bar, clamped at 0.
			float ratioWidth = g.MeasureString("100%", Font).Width + 2;
			float barWidth = x - titleWidth - ratioWidth;
			if(barWidth <= 0) barWidth = Math.Max(0, barWidth + ratioWidth);

			// Height / items.Count is integer division before the float conversion: 100 px and 3
			// items give 33 px rows, leaving 1 px unused.
			float barY = this.Height / items.Count;

			g.Clear(this.BackColor);
			using(Pen p = new Pen(Color.Black))
			{
				g.DrawLine(p, titleWidth, 0, titleWidth, (barY * items.Count));
			}
			for(int i = 0; i < items.Count; i++) 
			{
				//グラフ表示位置調整
				float fontY = barY * i + (barY  - lineHeight);

				g.DrawString(items[i].Legend, Font, fontBrush, 0, fontY);

				// A zero sum gives every item a ratio of 0 rather than dividing by zero.
				float ratio = (sum != 0 ? (float)items[i].Value / (float)sum : 0);

				float barWidthRatio = barWidth * ratio;

				// The bar is lineHeight - 4 high, the font height, so it lines up with its legend.
				g.FillRectangle(barBrush, titleWidth, fontY, barWidthRatio, lineHeight - 4);

				// Adding 0.005 and truncating rounds to the nearest whole percent: 0.4567 gives 46
				// and 0.3333 gives 33.
				string str = ((int)((ratio + 0.005) * 100)).ToString();
				// OutFlag replaces only the number with a dash; the bar is still drawn at its
				// share.
				str = items[i].OutFlag == true ? "－" : str;

				g.DrawString( str + "%", Font, fontBrush, titleWidth + barWidthRatio + 2, fontY);
			}

			//終了処理
			pe.Graphics.DrawImage(draw, 0, 0);
			g.Dispose();
			draw.Dispose();
			pen.Dispose();
			fontBrush.Dispose();
			barBrush.Dispose();

			base.OnPaint( pe );
		}

		/// <summary>
		/// Left empty because OnPaint fills every pixel itself, so erasing first would only cause
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// OnSizeChanged
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Repaints the whole chart on resize, since row heights and bar widths depend on the
			// size.
			base.OnSizeChanged(e);
			this.Invalidate();
		}
		#endregion

		#region プロパティ 

		/// <summary>
		/// BarColor
		/// </summary>
		public Color BarColor
		{
			get { return this.barColor; }
			set { this.barColor = value; }
		}

		/// <summary>
		/// Items
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarChartItemCollection Items
		{
			get { return this.items; }
			// Replacing the collection invalidates, but adding or removing items through it does
			// not.
			set { this.items = value; this.Invalidate(); }
		}
		#endregion
	}

	/// <summary>
	/// BarChartItemCollection
	/// </summary>
	public class BarChartItemCollection : ArrayList
	{
		/// <summary>
		///  コンストラクタ
		/// </summary>
		public BarChartItemCollection()
		{
		}

		/// <summary>
		/// BarChartItem
		/// </summary>
		public new BarChartItem this[int index]
		{
			get
			{
				// Casts each entry to BarChartItem, so reading an entry of any other type throws
				// InvalidCastException, both here and when OnPaint reads the list.
				return (BarChartItem)base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		/// <summary>
		/// AddRange
		/// </summary>
		/// <param name="items"></param>
		public new void AddRange(BarChartItem[] items)
		{//親クラスを実行しなおすだけ。

			// Accepts only a BarChartItem array and passes it to ArrayList.AddRange.
			base.AddRange(items);
		}
	}

	/// <summary>
	/// BarChartItem
	/// </summary>
	public class BarChartItem : System.ComponentModel.Component
	{
		/// <summary>
		/// Drawn as the row label; OnPaint measures it to size the legend column.
		/// </summary>
		private string legend;
		private int val;
		/// <summary>
		/// Defaults to false, so the percentage is shown unless the flag is set.
		/// </summary>
		private bool outFlag;

		/// <summary>
		///  コンストラクタ
		/// </summary>
		public BarChartItem()
		{
			// An empty legend and a value of 0, so a default item adds nothing to the sum.
			this.legend = "";
			this.val = 0;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BarChartItem(string legend, int val)
		{
			this.legend = legend;
			this.val = val;
		}

		/// <summary>
		/// Legend
		/// </summary>
		public string Legend
		{
			get { return this.legend; }
			set { this.legend = value; }
		}

		/// <summary>
		/// Value
		/// </summary>
		public int Value
		{
			get { return this.val; }
			set { this.val = value; }
		}

		/// <summary>
		/// OutFlag
		/// </summary>
		public bool OutFlag
		{
			get { return this.outFlag; }
			set { this.outFlag = value; }
		}

	}
}
