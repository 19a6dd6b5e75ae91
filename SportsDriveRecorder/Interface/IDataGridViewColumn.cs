using System.ComponentModel;
using System.Drawing;

namespace SportsDriveRecorder.Interface
{
	/// <summary>
	/// イメージを表示するDataGridView列のインターフェイス。
	/// </summary>
	public interface IDataGridViewColumn
	{
		/// <summary>
		/// 列ヘッダーに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("列ヘッダーに表示されるイメージです。"),
			DefaultValue(null)
		]
		Image ImageHeader {get; set;}

		/// <summary>
		/// セルに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("セルに表示されるイメージです。"),
			DefaultValue(null)
		]
		Image ImageCell {get; set;}

		/// <summary>
		/// 選択された状態でセルに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("選択された状態でセルに表示されるイメージです。"),
			DefaultValue(null)
		]
		Image ImageCellSelected {get; set;}
	}
}
