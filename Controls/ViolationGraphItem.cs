/*
 * One bar of the violation chart: legend text, count, fill colour and an Exclude flag. The
 * properties only store values, so the owning ViolationGraph does not repaint until it is
 * invalidated.
 */
using System.ComponentModel;
using System.Drawing;

namespace Controls
{
	/// <summary>
	/// 違反統計グラフのアイテム
	/// </summary>
	public class ViolationGraphItem : Component
	{
		#region メンバ変数
		private string legend;
		private int val;
		private Color color = Color.Red;
		/// <summary>
		/// When true, the row shows a dash with no bar, but Value still counts toward the total.
		/// </summary>
		private bool exclude;
		#endregion

		#region コンストラクタ
		public ViolationGraphItem()
		{
			this.legend	= "";
			this.val	= 0;
			this.color	= Color.Red;
			this.exclude = false;
		}

		public ViolationGraphItem(string legend, int val, Color color)
		{
			this.legend	= legend;
			this.val	= val;
			this.color	= color;
			this.exclude = false;
		}
		public ViolationGraphItem(string legend, int val, Color color, bool exclude)
		{
			this.legend	= legend;
			this.val	= val;
			this.color	= color;
			this.exclude = exclude;
		}


		#endregion
	#region プロパティ
		public string Legend
		{
			get{return legend;}
			set{legend = value;}
		}
		public int Value
		{
			get{return val;}
			set{val = value;}
		}
		public Color Color
		{
			get{return color;}
			set{color = value;}
		}
		public bool Exclude
		{
			get{return exclude;}
			set{exclude = value;}
		}
	#endregion
	}
}
