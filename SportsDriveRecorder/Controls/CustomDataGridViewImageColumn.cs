/*
 * Extends the image column to implement IDataGridViewColumn by storing header, cell and
 * selected-cell images in plain fields. Nothing here draws them; other code reads the properties.
 * The designer attributes show the three properties in the property grid under one category. The
 * constructor creates a component container, and Dispose releases it before the base column is
 * disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Interface;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 設定の副コントロールに表示されるコントロールクラス。<br/>
    /// </summary>
    public class CustomDataGridViewImageColumn : DataGridViewImageColumn, IDataGridViewColumn
	{

		#region フィールド

		/// <summary>
		/// イメージを保持するためのフィールド
		/// </summary>
		private Image imageHeader = null;

		/// <summary>
		/// イメージを保持するためのフィールド
		/// </summary>
		private Image imageCell = null;

		/// <summary>
		/// イメージを保持するためのフィールド
		/// </summary>
		private Image imageCellSelected = null;

		/// <summary>
		/// 配置コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion フィールド

		#region プロパティ

		/// <summary>
		/// 列ヘッダーに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("列ヘッダーに表示されるイメージです。"),
			DefaultValue(null)
		]
		public Image ImageHeader
		{
			get{ return imageHeader; }
			// The setters store the reference as given and trigger no repaint; the same holds for
			// the other two image properties.
			set{ imageHeader = value; }
		}

		/// <summary>
		/// セルに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("セルに表示されるイメージです。"),
			DefaultValue(null)
		]
		public Image ImageCell
		{
			get{ return imageCell; }
			set{ imageCell = value; }
		}

		/// <summary>
		/// 選択された状態でセルに表示されるイメージを取得および設定します。
		/// </summary>
		[
			Browsable(true),
			Category("QTENカスタム"),
			Description("選択された状態でセルに表示されるイメージです。"),
			DefaultValue(null)
		]
		public Image ImageCellSelected
		{
			get{ return imageCellSelected; }
			set{ imageCellSelected = value; }
		}

		#endregion プロパティ

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomDataGridViewImageColumn()
        {
			// Creates the container that Dispose later releases.
			InitializeComponent();
		}

		/// <summary>
		/// ステートを解放する
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on explicit disposal, not on the finalizer path.
			if( disposing && ( components != null ))
			{
				components.Dispose();
			}
			// Always runs, so the base column cleans up even when no container exists.
			base.Dispose( disposing );
		}

		#endregion コンストラクタ

		#region Private Methods

		/// <summary>
		/// コンポーネント配置読込
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion Private Methods
	}
}
