/*
 * One entry of DrawingUtil.DrawLegendPicturePanel: a 13x13 picture and the legend text beside it.
 */
using System.Drawing;

namespace Controls
{
	/// <summary>
	/// 画像付き凡例のアイテム
	/// </summary>
	public class LegendPictureItem
	{
		/// <summary>
		/// 凡例の文字
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// 凡例の画像
		/// </summary>
		public Image Image { get; set; }
	}
}
