/*
 * Holds one row of a rectangular graph: the text to draw, a start and end time, and the brush to
 * paint it with; the second constructor sets all four at once.
 */
using System;
using System.Drawing;

namespace Controls
{
	/// <summary>
	/// 矩形グラフの各行を設定するクラスです
	/// </summary>
	public class RectangularGraphColumnItem
	{
		public System.DateTime	StartDate;
		public System.DateTime	EndDate;
		public string			DrawString = string.Empty;
		public Brush			brush = Brushes.Black;

		public RectangularGraphColumnItem()
		{
		}

		public RectangularGraphColumnItem(string DrawString, DateTime st, DateTime end, Brush bs)
		{
			this.DrawString=DrawString;
			this.StartDate=st;
			this.EndDate=end;
			this.brush=bs;
		}
	}
}
