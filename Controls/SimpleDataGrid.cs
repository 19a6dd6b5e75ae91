/*
 * Restricts a Windows Forms DataGrid to one selected row at a time. OnMouseDown clears the
 * previously selected row before selecting the clicked one and remembers a row picked by its
 * header. OnMouseMove then ignores left drags that would widen that selection, and ProcessCmdKey
 * swallows the keyboard shortcuts that extend a selection.
 */
using System;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// 単一行選択のための DataGrid
	/// </summary>
	public class SimpleDataGrid : System.Windows.Forms.DataGrid{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// rowSelecting is true only from a row-header mouse-down until the next mouse-down;
		/// lastRowSelected holds the row picked by its header, or -1.
		/// </summary>
		private bool rowSelecting=false;
		private int lastRowSelected=(-1);

		/// <summary>
		/// コントロールの作成
		/// </summary>
		public SimpleDataGrid(){
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing )	{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="pe">描画コンテキスト</param>
		protected override void OnPaint(PaintEventArgs pe){
			base.OnPaint (pe);
		}

		/// <summary>
		/// マウスムーブ処理
		/// </summary>
		/// <param name="e">イベントオブジェクト</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			// 行選択中の左ドラッグでは二行以上を選択させない
			if (!rowSelecting || (e.Button & MouseButtons.Left)!=MouseButtons.Left){
				base.OnMouseMove (e);
			}
		}

		/// <summary>
		/// マウスが押された
		/// </summary>
		/// <param name="e">イベントオブジェクト</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			rowSelecting=false;
			DataGrid.HitTestInfo MouseCell=this.HitTest(e.X,e.Y);
			if (MouseCell.Type==DataGrid.HitTestType.Cell){
				if (lastRowSelected!=-1){
					// The stored index is checked against the current row count because the bound
					// list may have shrunk; when it is out of range, the whole selection is reset
					// instead.
					CurrencyManager cm=(CurrencyManager)this.BindingContext[this.DataSource,this.DataMember];
					if (lastRowSelected<cm.Count){
						UnSelect(lastRowSelected);
					} else {
						ResetSelection();
					}
				}
				lastRowSelected=-1;
				// Base handling runs before Select so the clicked row ends up selected whatever
				// the base click changed.
				base.OnMouseDown (e);
				Select(MouseCell.Row);
				return;
			}
			if (MouseCell.Type==DataGrid.HitTestType.RowHeader){
				if (lastRowSelected!=-1){
					CurrencyManager cm=(CurrencyManager)this.BindingContext[this.DataSource,this.DataMember];
					if (lastRowSelected<cm.Count){
						UnSelect(lastRowSelected);
					} else {
						ResetSelection();
					}
				}
				if ((Control.ModifierKeys & Keys.Shift)==0){
					base.OnMouseDown (e);
				} else {
					// With Shift held, the base handler is skipped and only the current cell
					// moves, so a Shift-click on a header selects that row alone.
					CurrentCell=new DataGridCell(MouseCell.Row,MouseCell.Column);
				}
				Select(MouseCell.Row);
				lastRowSelected=MouseCell.Row;
				rowSelecting=true;
				return;
			}
			base.OnMouseDown (e);
		}

		/// <summary>
		/// キー入力による行うインクリメントをさせない
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Returning true marks the key as handled, so Shift+Up/Down, Ctrl+Shift+Home/End and
			// Ctrl+A never reach the grid; both key-down and key-up messages are filtered.
			if (msg.Msg==WM_KEYDOWN || msg.Msg==WM_KEYUP){
				Keys key=(keyData & Keys.KeyCode);
				if ((keyData & Keys.Shift) == Keys.Shift) {
					if (key==Keys.Up || key==Keys.Down) {
						// 一行以上に拡大は不可。
						return true;
					}
				}
				if ((keyData & Keys.Shift) == Keys.Shift && (keyData & Keys.Control) == Keys.Control){
					if (key==Keys.Home || key==Keys.End){
						// 一行以上に拡大は不可。
						return true;
					}
				}
				if ((keyData & Keys.Control) == Keys.Control){
					if (key==Keys.A){
						// 一行以上に拡大は不可。
						return true;
					}
				}
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
	}
}
