/*
 * An ArrayList with a typed indexer and Add/AddRange for ViolationGraphItem. The inherited untyped
 * methods still accept any object, and the typed indexer then throws InvalidCastException when it
 * reads one that is not an item.
 */
using System.Collections;

namespace Controls
{
	/// <summary>
	/// ViolationGraph で表示されるアイテムのコレクション
	/// </summary>
	public class ViolationGraphItemCollection : ArrayList
	{
	#region コンストラクタ
		public ViolationGraphItemCollection()
			: base()
		{
		}
		public new ViolationGraphItem this[int index]
		{
			get{return (ViolationGraphItem)base[index];}
			set{base[index] = value;}
		}
	#endregion

	#region メソッド
		public void Add(ViolationGraphItem item)
		{
			base.Add(item);
		}
		public void AddRange(ViolationGraphItem[] items)
		{
			base.AddRange(items);
		}
	#endregion
	}
}
