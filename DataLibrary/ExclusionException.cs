using System;

namespace DataLibrary
{
	/// <summary>
	/// データベース排除エラー
	/// </summary>
	public class ExclusionException : Exception
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="s"></param>
		public ExclusionException(string s) : base(s) {}
	}
}
