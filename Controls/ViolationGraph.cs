/*
 * A horizontal bar chart of violation counts. Each item gets one row with its legend, its
 * percentage of the total, and a bar whose length is that share of the free width.
 * InitializeComponent creates the seven default items. The static DrawViolationGraph needs only a
 * Graphics, a font, a size and the items, so it can draw onto any surface.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// 違反統計グラフ
	/// </summary>
	public class ViolationGraph : Control
	{
		#region メンバ変数
	
		private System.ComponentModel.Container components = null;
		private Controls.ViolationGraphItem ViolationGraphItem1;
		private Controls.ViolationGraphItem ViolationGraphItem2;
		private Controls.ViolationGraphItem ViolationGraphItem3;
		private Controls.ViolationGraphItem ViolationGraphItem4;
		private Controls.ViolationGraphItem ViolationGraphItem5;
		private Controls.ViolationGraphItem ViolationGraphItem6;
		private Controls.ViolationGraphItem ViolationGraphItem7;
		/// <summary>
		/// The Items setter replaces this collection wholesale; the seven defaults are added in
		/// InitializeComponent.
		/// </summary>
		private ViolationGraphItemCollection items = new ViolationGraphItemCollection();
		#endregion
		public ViolationGraph()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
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
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.ViolationGraphItem1 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem2 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem3 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem4 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem5 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem6 = new Controls.ViolationGraphItem();
			this.ViolationGraphItem7 = new Controls.ViolationGraphItem();
			// 
			// ViolationGraphItem1
			// 
			this.ViolationGraphItem1.Value = 0;
			this.ViolationGraphItem1.Color = System.Drawing.Color.Red;
			this.ViolationGraphItem1.Legend = "速度超過";
			// 
			// ViolationGraphItem2
			// 
			this.ViolationGraphItem2.Value = 0;
			this.ViolationGraphItem2.Color = System.Drawing.Color.Orange;
			this.ViolationGraphItem2.Legend = "急加速";
			// 
			// ViolationGraphItem3
			// 
			this.ViolationGraphItem3.Value = 0;
			this.ViolationGraphItem3.Color = System.Drawing.Color.Yellow;
			this.ViolationGraphItem3.Legend = "急減速";
			// 
			// ViolationGraphItem4
			// 
			this.ViolationGraphItem4.Value = 0;
			this.ViolationGraphItem4.Color = System.Drawing.Color.Green;
			this.ViolationGraphItem4.Legend = "急ハンドル";
			// 
			// ViolationGraphItem5
			// 
			this.ViolationGraphItem5.Value = 0;
			this.ViolationGraphItem5.Color = System.Drawing.Color.PaleGreen;
			this.ViolationGraphItem5.Legend = "アイドリング";
			// 
			// ViolationGraphItem6
			// 
			this.ViolationGraphItem6.Value = 0;
			this.ViolationGraphItem6.Color = System.Drawing.Color.Blue;
			this.ViolationGraphItem6.Legend = "長時間運転";
			// 
			// ViolationGraphItem7
			// 
			this.ViolationGraphItem7.Value = 0;
			this.ViolationGraphItem7.Color = System.Drawing.Color.Aquamarine;
			this.ViolationGraphItem7.Legend = "エンジン回転数超過";
			this.items.AddRange(new ViolationGraphItem[] {
															 this.ViolationGraphItem1,
															 this.ViolationGraphItem2,
															 this.ViolationGraphItem3,
															 this.ViolationGraphItem4,
															 this.ViolationGraphItem5,
															 this.ViolationGraphItem6,
															 this.ViolationGraphItem7});

		}
		#endregion
		#region プロパティ
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ViolationGraphItemCollection Items
		{
			get{return items;}
			set
			{
				items = value;
				Invalidate();
			}
		}
		#endregion
		protected override void OnPaint(PaintEventArgs pe)
		{
			DrawViolationGraph(pe.Graphics, Font, Width, Height, items);
			base.OnPaint(pe);
		}
		public static void DrawViolationGraph(Graphics g, Font font, float w, float h, ViolationGraphItemCollection items)
		{
			if(items.Count == 0)
			{
				return;
			}
			const float BAR_WIDTH = 2;
			Brush brushText = new SolidBrush(Color.Black);

			// The row text height includes 4 px of spacing; bars are drawn 4 px shorter than this.
			float fh = font.Height + 4;
			float maxLegendWidth = 0;
			int sumViolation = 0;
			for(int i = 0; i < items.Count; i++)
			{
				maxLegendWidth	= Math.Max(g.MeasureString(items[i].Legend, font).Width, maxLegendWidth);
				// The total includes excluded items, so an excluded count still lowers the other
				// items' shares.
				sumViolation	+= items[i].Value;
			}
			maxLegendWidth	+= 2;

			
			float w2	= g.MeasureString("[ 100%]", font).Width + 2;
			// The bar area is what remains after the legend column, the percent column and 2 px.
			// If nothing remains, the percent column's width is given back to the bars, with a
			// floor of 0.
			float maxBarWidth	= w - maxLegendWidth - w2 - 2;
			if(maxBarWidth <= 0)
			{
				maxBarWidth = Math.Max(0, maxBarWidth + w2);
			}
			// Rows split the height evenly, and each row's text sits at its bottom: y = h2 * i +
			// (h2 - fh).
			float h2	= (float)h / (float)items.Count;

			using(Pen pen = new Pen(Color.Black, BAR_WIDTH))
			{
				float x = maxLegendWidth + w2;
				g.DrawLine(pen, x, 0, x, h);
			}
			//ヒストグラム描画
			for(int i = 0; i < items.Count; i++)
			{
				float y = h2 * i + (h2 - fh);
				g.DrawString(items[i].Legend, font, brushText, 0, y);
				// The share falls back to 0 when the total is zero; for example, values 3 and 1
				// give 0.75 and 0.25.
				float m = ((sumViolation != 0)?(float)items[i].Value / (float)sumViolation:(float)0);
				float w1 = maxBarWidth * m;
				if(!items[i].Exclude)
				{
					using(Brush brush = new SolidBrush(items[i].Color))
					{
						g.FillRectangle(brush, maxLegendWidth + w2 + BAR_WIDTH - 1, y, w1, fh - 4);
						g.DrawRectangle(Pens.Gray, maxLegendWidth + w2 + BAR_WIDTH - 1, y, w1, fh - 4);
					}
					// Adding 0.005 and then truncating rounds to a whole percent; for example, m =
					// 0.6667 gives 67. The number is padded to 4 characters so the columns line
					// up.
					g.DrawString(string.Format("[{0}%]", ((int)((m + 0.005)*100)).ToString().PadLeft(4, ' ')), font, brushText, maxLegendWidth + 2, y);
				}
				else
				{
					// Excluded items show a dash and no bar.
					g.DrawString(string.Format("[{0}%]", "   -"), font, brushText, maxLegendWidth + 2, y);
				}

			}
			brushText.Dispose();
		}
		/// <summary>
		/// Draws the text with its left edge at x1, centred vertically between y1 and y2.
		/// </summary>
		private static void DrawRight(Graphics g, float x1, float y1, float x2, float y2, string value, Font font, Brush brush)
		{
			SizeF sz = g.MeasureString(value, font);
			float x = x1;
			float y = (y1 + y2) / 2 - sz.Height / 2;
			g.DrawString(value, font, brush, x, y);
		}
	}
}
