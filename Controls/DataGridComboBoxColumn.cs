/*
 * Lets a DataGrid column be edited through a ComboBox whose items implement IValueNamePair. Each
 * cell displays the Name of the item whose Value matches the stored value. Edit lays the combo
 * over the cell. Once the user commits a selection, Commit writes the chosen item's Value back
 * through the CurrencyManager. Commit also runs when the combo loses focus, and it hides the
 * combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// コンボボックスのDataGridデータ型
	/// </summary>
	public class DataGridComboBoxColumn:DataGridTextBoxColumn{
		//使用するコンボボックス
		private ComboBox comboBox;
		//コンボボックスが編集中かどうか
		private bool editing;
		/// <summary>
		/// Edit saves source and rowNumber so that the Leave handler commits the right row.
		/// </summary>
		private CurrencyManager source;
		private int rowNumber;

		//初期化
		public DataGridComboBoxColumn(ComboBox comboBox){
			this.comboBox = comboBox;
			comboBox.Visible = false;
			//コンボボックスがフォーカスを失った時のイベントハンドラを設定
			comboBox.Leave += new EventHandler(comboBox_Leave);
			//コンボボックスで選択項目が変更された時のイベントハンドラを設定
			comboBox.SelectionChangeCommitted += new EventHandler(comboBox_SelectionChangeCommitted);
		}
		//最小の高さ
		protected override int GetMinimumHeight(){
			// Rows are kept at least as tall as the combo so it fits over the cell.
			return comboBox.PreferredHeight;
		}
		//優先する高さ
		protected override int GetPreferredHeight(Graphics g,object value){
			return comboBox.PreferredHeight;
		}
		//DataGridTableStyleに追加される時や、コレクションの中にある時に呼ばれる
		protected override void SetDataGridInColumn(DataGrid dataGrid){ 
			base.SetDataGridInColumn (dataGrid);
			// The combo must be a child of the grid so that bounds in grid coordinates place it
			// over the cell.
			if(comboBox.Parent == null || comboBox.Parent != dataGrid){
				//コンボボックスの親をDataGridにする
				comboBox.Parent = dataGrid;
			}
		}		
		//コントロールに入力フォーカスが変わる時に呼ばれる
		protected override void ConcedeFocus(){ 
			base.ConcedeFocus();
			//操作不能にした時に、コンボボックスを非表示にしておく
			comboBox.Visible = false;
		}
		//編集開始
		protected override void Edit(CurrencyManager source,
			int rowNum,
			Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible){
			base.Edit(source,
				rowNum,
				bounds,
				readOnly,
				instantText,
				cellIsVisible);
			// The base TextBox still holds the cell text but is hidden, so only the combo shows.
			TextBox.Visible = false;
			rowNumber = rowNum;
			this.source = source;
			comboBox.Bounds = bounds;
			//コンボボックスの配置方法を取得
			comboBox.RightToLeft = this.DataGridTableStyle.DataGrid.RightToLeft;
			//セルが現在表示されていて、読み取り専用でないとき
			if(cellIsVisible == true && readOnly == false && this.ReadOnly == false){
				//コンボボックスを表示
				comboBox.Visible = true;
				//コンボボックスを最前面に移動する
				comboBox.BringToFront();
				//コンボボックスに入力フォーカスを与える
				comboBox.Focus();
				//スクロール時のイベントハンドラを設定
				this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(DataGrid_Scroll);
			}
			// The text is the display name from GetColumnValueAtRow, so the item with exactly that
			// text is selected; if none matches, the index becomes -1 and nothing is selected.
			comboBox.SelectedIndex = comboBox.FindStringExact(TextBox.Text);

		}
		//編集確定
		protected override bool Commit(CurrencyManager dataSource,int rowNum){
			if(comboBox.Focused){
				//コンボボックスが入力フォーカスを得ているとき
				//コンボボックスがフォーカスを持っている状態で値を更新すると
				//値の更新後に2重にCommitが呼び出されることがあるので
				//その都度、編集モードを終了する処理を行う
				this.DataGridTableStyle.DataGrid.Focus();
			}
			//フォーカスを手放す
			ConcedeFocus();
			//編集中なら
			if(editing == true){
				//編集中フラグをオフ
				editing = false;
				//コンボボックスで選択しているアイテムを取得
				IValueNamePair selectedItem = comboBox.SelectedItem as IValueNamePair;
				// A value is written only after a committed selection change, and only when the
				// item is an IValueNamePair; otherwise the row is left unchanged.
				if(selectedItem != null){
					//DataGridの値を更新
					SetColumnValueAtRow(dataSource, rowNum, selectedItem.Value);
				}
				Invalidate();
			}
			//スクロール時のイベントハンドラを無効化
			this.DataGridTableStyle.DataGrid.Scroll -= new EventHandler(DataGrid_Scroll);
			return true;	//編集前または編集後の値が異なるかどうかに基づき、True（異なる場合）または False（異ならない場合）。
		}
		//編集を終了する
		protected override void Abort(int rowNum){
			// Clearing the flag stops a cancelled selection from being written by a later Commit.
			base.Abort(rowNum);
			//編集中フラグをオフ
			editing = false;
		}
		//指定行の値を取得する
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum){
			object value = base.GetColumnValueAtRow (source, rowNum);
			foreach( object o in comboBox.Items){
				IValueNamePair p = o as IValueNamePair;
				if(p != null && p.Value.Equals(value) ){
					//アイテムがIValueNamePairのインスタンスであるかつ
					// アイテムの値の値==与えられた値
					return p.Name;
					//アイテムの値の名称を返す
				}
			}
			return value;
			//該当するアイテムが無かったら、与えられた値を返す
		}
		//コンボボックスの選択アイテムに変化があったとき
		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e){
			//編集中フラグをオン
			editing = true;
			// Telling the grid that editing has started makes it call Commit when the user leaves
			// the cell.
			base.ColumnStartedEditing(sender as Control);
		}
		//コンボボックスがフォーカスを失ったときの動作
		private void comboBox_Leave(object sender, EventArgs e){
			Commit(source,rowNumber);
		}
		//DataGridのスクロール時
		private void DataGrid_Scroll(object sender, EventArgs e){
			// The combo sits at fixed bounds and does not move with the rows, so scrolling hides
			// it.
			comboBox.Visible = false;
		}
	}
}
