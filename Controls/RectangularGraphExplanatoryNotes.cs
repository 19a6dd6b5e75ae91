/*
 * Holds one legend entry for the rectangular graph: the text to show and the brush it is drawn
 * with, both settable at construction.
 */
using System.Drawing;

namespace Controls
{
	/// <summary>
	/// 説明文の要素を設定する構造体クラス
	/// </summary>
	public class RectangularGraphExplanatoryNotes
	{
		public string		DrawString  = string.Empty;
		public Brush		brush = Brushes.Black;

		public RectangularGraphExplanatoryNotes()
		{
		}

		public RectangularGraphExplanatoryNotes(string DrawString, Brush brush)
		{
			this.DrawString = DrawString;
			this.brush = brush;
		}
	}
}
