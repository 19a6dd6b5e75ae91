/*
 * Contract for objects that carry a Name together with a read-write Value of any type.
 */
namespace Controls
{
	/// <summary>
	/// Name に Value のセットを保存するためのインターフェースです。単純な文字列よりもリッチな情報がある場合は、文字列ではなく、このインターフェースに準拠したオブジェクトを入れます。
	/// </summary>
	public interface IValueNamePair
	{
		object Value{set;get;}
		string Name{set;get;}
	}
}
