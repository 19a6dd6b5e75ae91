/*
 * Extends the Windows Forms grid so it paints its own background, cells and column headers, and
 * lays a CustomScrollbar over the built-in vertical scrollbar. Cells and headers use a per-column
 * image when the column implements IDataGridViewColumn, and a gradient otherwise. The two
 * scrollbars are kept in step in both directions: size and value changes of the built-in bar call
 * updateScrollBar to set the overlay's range and position, and the overlay's Scroll event moves
 * FirstDisplayedScrollingRowIndex. beforeRowIndex is written when a row is left, reset to -1 after
 * each data binding, and read by SelectBeforeRow to select that row again. InitializeComponent
 * must create myScrollBar before the constructor and the forwarding properties use it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SportsDriveRecorder.Interface;

namespace SportsDriveRecorder.Controls
{
	/// <summary>
	/// テーブル表示コントロール
	/// </summary>
	public class DataGridView : System.Windows.Forms.DataGridView
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Cell の背景色のグラデーション
		/// </summary>
		private Color cellGradation = Color.Empty;

		/// <summary>
		/// ColumnHeaders の背景色のグラデーション
		/// </summary>
		private Color columnHeadersGradation = Color.Empty;

		/// <summary>
		/// Background の背景色のグラデーション
		/// </summary>
		private Color backgroundGradation = Color.Empty;

		/// <summary>
		/// 行フォーカス移動前の行位置
		/// </summary>
		private int beforeRowIndex = -1;

		/// <summary>
		/// スクロールバー
		/// </summary>
		private CustomScrollbar myScrollBar;


		#region プロパティ

		/// <summary>
		/// Cell の背景色のグラデーション
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("Cell の背景色のグラデーションを示します。")
		,DefaultValue(typeof(Color), "Color.Empty")]
		public Color CellGradation
		{
			get
			{
				return this.cellGradation;
			}
			set
			{
				this.cellGradation = value;
				// Refresh repaints at once so the new colour shows. This colour is read only when
				// painting selected cells that have no column image; Color.Empty makes the ellipse
				// one flat colour.
				this.Refresh();
			}
		}

		/// <summary>
		/// ColumnHeaders の背景色のグラデーション
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("ColumnHeaders の背景色のグラデーションを示します。")
		,DefaultValue(typeof(Color), "Color.Empty")]
		public Color ColumnHeadersGradation
		{
			get
			{
				return this.columnHeadersGradation;
			}
			set
			{
				this.columnHeadersGradation = value;
				// Read only when painting header cells that have no ImageHeader. Empty gives a
				// flat header in the style's BackColor.
				this.Refresh();
			}
		}

		/// <summary>
		/// Background の背景色のグラデーション
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("Background の背景色のグラデーションを示します。")
		,DefaultValue(typeof(Color), "Color.Empty")]
		public Color BackgroundGradation
		{
			get
			{
				return this.backgroundGradation;
			}
			set
			{
				this.backgroundGradation = value;
				// Read by PaintBackground as the right-hand end of its horizontal gradient.
				this.Refresh();
			}
		}

		/// <summary>
		/// スクロールバーの背景色
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("スクロールバーの背景色を示します。")
		,DefaultValue(typeof(Color), "Color.Empty")]
		public Color ChannelColor
		{
			get
			{
				// Stored only on myScrollBar, which InitializeComponent creates in the
				// constructor, so this and the image properties below are usable from construction
				// on.
				return this.myScrollBar.ChannelColor;
			}
			set
			{
				this.myScrollBar.ChannelColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// UpArrow に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("UpArrow に使用する画像を示します。")
		,DefaultValue(false)]
		public Image UpArrowImage
		{
			get
			{
				// Like the other image properties, this only forwards to myScrollBar and keeps no
				// copy in the grid.
				return myScrollBar.UpArrowImage;
			}
			set
			{
				myScrollBar.UpArrowImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// DownArrow に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("DownArrow に使用する画像を示します。")
		,DefaultValue(false)]
		public Image DownArrowImage
		{
			get
			{
				return myScrollBar.DownArrowImage;
			}
			set
			{
				myScrollBar.DownArrowImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// TopThumb に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("TopThumb に使用する画像を示します。")
		,DefaultValue(false)]
		public Image ThumbTopImage
		{
			get
			{
				return myScrollBar.ThumbTopImage;
			}
			set
			{
				myScrollBar.ThumbTopImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// TopThumbSpan に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("TopThumbSpan に使用する画像を示します。")
		,DefaultValue(false)]
		public Image ThumbTopSpanImage
		{
			get
			{
				return myScrollBar.ThumbTopSpanImage;
			}
			set
			{
				myScrollBar.ThumbTopSpanImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// BottomThumb に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("BottomThumb に使用する画像を示します。")
		,DefaultValue(false)]
		public Image ThumbBottomImage
		{
			get
			{
				return myScrollBar.ThumbBottomImage;
			}
			set
			{
				myScrollBar.ThumbBottomImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// BottomThumbSpan に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("BottomThumbSpan に使用する画像を示します。")
		,DefaultValue(false)]
		public Image ThumbBottomSpanImage
		{
			get
			{
				return myScrollBar.ThumbBottomSpanImage;
			}
			set
			{
				myScrollBar.ThumbBottomSpanImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// MiddleThumb に使用する画像
		/// </summary>
		[Browsable(true)
		,Category("QTENカスタム")
		,Description("MiddleThumb に使用する画像を示します。")
		,DefaultValue(false)]
		public Image ThumbMiddleImage
		{
			get
			{
				return myScrollBar.ThumbMiddleImage;
			}
			set
			{
				myScrollBar.ThumbMiddleImage = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// 行フォーカス移動前の行位置
		/// </summary>
		[Browsable(false)
		,Description("行フォーカス移動前の行位置を取得または設定します。")
		,DefaultValue(-1)]
		public int BeforeRowIndex
		{
			get
			{
				return this.beforeRowIndex;
			}
			set
			{
				// No range check here. SelectBeforeRow treats any index outside 0..Rows.Count-1 as
				// nothing to restore and clears the selection.
				this.beforeRowIndex = value;
			}
		}
		#endregion



		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataGridView()
		{
			// Must run first: it creates myScrollBar and wires Scroll, CellPainting and
			// DataBindingComplete, all of which the lines below depend on.
			InitializeComponent();

			// ダブルバッファリングを有効にします
			DoubleBuffered = true;

			// The overlay becomes a child of the grid and is brought to the front, so it covers
			// the built-in bar. The built-in bar still exists and supplies the ValueChanged and
			// SizeChanged events subscribed next.
			myScrollBar.Parent = this;
			myScrollBar.BringToFront();
			VerticalScrollBar.ValueChanged += VerticalScrollBar_ValueChanged;
			VerticalScrollBar.SizeChanged += VerticalScrollBar_SizeChanged;
		}

		#region DataGridView_DataBindingComplete
		/// <summary>
		/// テーブル表示コントロール表示完了
		/// </summary>
		/// <param name="sender">sender オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void DataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// 移動前の行位置の初期化
			this.beforeRowIndex = -1;

			// スクロールバー更新
			updateScrollBar();
		}
		#endregion

		#region DataGridView_CellPainting
		/// <summary>
		/// テーブル表示コントロールセル描画イベント
		/// </summary>
		/// <param name="sender">sender オブジェクト</param>
		/// <param name="e">テーブル表示コントロールイベント引数</param>
		private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// 縦方向のグラデーション
			LinearGradientMode linearGradientMode = LinearGradientMode.Vertical;

			// 既定の左上
			Color color = SystemColors.ActiveBorder;
			
			// 既定の右下
			Color color2 = SystemColors.ActiveBorder;

			// The text rendering hint is set on every paint call. The custom painting below runs
			// only when the Background part is requested; otherwise e.Handled stays false and the
			// grid paints the cell its usual way.
			if (e.Graphics != null)
			{
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			}

			// 背景を描画
			if ((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				// セル部分か
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					// 選択されている
					if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground &&
						(e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
					{
						// 列ごとのセル画像
						Image imageCell = null;
						// Plain columns do not implement IDataGridViewColumn. The as-test leaves
						// imageCell null for them, so painting falls through to the gradient.
						if (this.Columns[e.ColumnIndex] as IDataGridViewColumn != null)
						{
							imageCell = ((IDataGridViewColumn)this.Columns[e.ColumnIndex]).ImageCellSelected;
						}

						if (imageCell != null)
						{
							// The whole source image is stretched to the cell bounds, whatever its
							// own size.
							e.Graphics.DrawImage(
								imageCell,
								e.CellBounds,
								new Rectangle(0, 0, imageCell.Width, imageCell.Height),
								GraphicsUnit.Pixel);
						}
						else
						{
							// 左上
							color = e.CellStyle.SelectionBackColor;

							// 右下は設定で切り替える
							if (this.cellGradation != Color.Empty)
							{
								color2 = this.cellGradation;
							}
							else
							{
								color2 = color;
							}

							// Fills the ellipse inscribed in the cell, with color2 at the centre
							// and the selection colour at the edge; the cell's corners outside the
							// ellipse are not filled by this call. With cellGradation Empty, both
							// colours are SelectionBackColor and the ellipse is solid.
							using (GraphicsPath gp = new GraphicsPath())
							{
								gp.AddEllipse(e.CellBounds);
								using (PathGradientBrush pgb = new PathGradientBrush(gp))
								{
									pgb.SurroundColors = new Color[] { color };
									pgb.CenterColor = color2;
									e.Graphics.FillEllipse(pgb, e.CellBounds);
								}
							}
						}
					}
					else
					{
						// 列ごとのセル画像
						Image imageCell = null;
						if (this.Columns[e.ColumnIndex] as IDataGridViewColumn != null)
						{
							imageCell = ((IDataGridViewColumn)this.Columns[e.ColumnIndex]).ImageCell;
						}

						if (imageCell != null)
						{
							e.Graphics.DrawImage(
								imageCell,
								e.CellBounds,
								new Rectangle(0, 0, imageCell.Width, imageCell.Height),
								GraphicsUnit.Pixel);
						}
						else
						{
							// 左上
							color = e.CellStyle.BackColor;
							
							// 右下
							color2 = e.CellStyle.BackColor;
							
							// Both ends are BackColor, so this brush gives a flat fill; the
							// vertical mode has no visible effect here.
							using (LinearGradientBrush brush = new LinearGradientBrush(
								e.CellBounds,
								color,
								color2,
								linearGradientMode))
							{
								e.Graphics.FillRectangle(brush, e.CellBounds);
							}
						}
					}
				}
				else
				{
					// 列ごとのセル画像
					Image imageCell = null;
					// This branch is reached when the column or row index is negative, i.e. header
					// cells, and it draws the column's ImageHeader if there is one.
					if (e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] as IDataGridViewColumn != null)
					{
						imageCell = ((IDataGridViewColumn)this.Columns[e.ColumnIndex]).ImageHeader;
					}
					if (imageCell != null)
					{
						e.Graphics.DrawImage(
							imageCell,
							e.CellBounds,
							new Rectangle(0, 0, imageCell.Width, imageCell.Height),
							GraphicsUnit.Pixel);
					}
					else
					{
						// ヘッダー部分
						
						// 左上
						color = e.CellStyle.BackColor;

						// 右下は設定で切り替える
						if (this.columnHeadersGradation != Color.Empty)
						{
							color2 = this.columnHeadersGradation;
						}
						else
						{
							color2 = color;
						}

						// Vertical gradient from the header BackColor at the top to
						// columnHeadersGradation at the bottom. For example, with the designer
						// style (47,47,47) and Empty, the header is solid dark grey.
						using (LinearGradientBrush brush = new LinearGradientBrush(
							e.CellBounds,
							color,
							color2,
							linearGradientMode))
						{
							e.Graphics.FillRectangle(brush, e.CellBounds);
						}
					}
				}

				// Background以外を描画
				DataGridViewPaintParts pps = e.PaintParts & ~DataGridViewPaintParts.Background;
				// Asks the grid to draw every requested part except Background (content, borders
				// and the rest) on top of the custom fill. Setting Handled afterwards stops the
				// default painting from covering it.
				e.Paint(e.ClipBounds, pps);

				// これを実行しないと、デフォルトの背景が再描画されて背景イメージが隠れてしまう
				e.Handled = true;
			}
		}
		#endregion

		#region PaintBackground
		/// <summary>
		/// 背景描画
		/// </summary>
		/// <param name="graphics">描画オブジェクト</param>
		/// <param name="clipBounds">クリッピング領域の境界 (スクロールされない列を含むクリッピング領域)</param>
		/// <param name="gridBounds">境界グリッド</param>
		protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
		{
			// Replaces the base background painting entirely. The gradient runs left to right
			// across gridBounds, from BackgroundColor to backgroundGradation, or stays flat when
			// that is Empty.
			Color color = this.BackgroundColor;
			Color color2 = color;

			// 右下は設定で切り替える
			if (this.backgroundGradation != Color.Empty)
			{
				color2 = this.backgroundGradation;
			}

			using (LinearGradientBrush brush = new LinearGradientBrush(
				gridBounds,
				color,
				color2,
				LinearGradientMode.Horizontal))
			{
				graphics.FillRectangle(brush, gridBounds);
			}
		}
		#endregion

		#region myScrollBar_Scroll
		/// <summary>
		/// スクロールイベント
		/// </summary>
		/// <param name="sender">sender オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void myScrollBar_Scroll(object sender, EventArgs e)
		{
			// The assignment needs at least one visible row to scroll to. When the grid does
			// scroll, the built-in bar's ValueChanged calls updateScrollBar, which sets
			// myScrollBar.Value back to the row actually shown first.
			if (Rows.GetRowCount(DataGridViewElementStates.Visible) > 0)
			{
				FirstDisplayedScrollingRowIndex = myScrollBar.Value;
			}
			myScrollBar.Invalidate();
			// Processes pending messages so the grid and the thumb repaint while the user is still
			// dragging.
			Application.DoEvents();
		}
		#endregion

		#region OnSizeChanged
		/// <summary>
		/// サイズ変更
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Resizing the grid is sent through the same handler, so both bars are laid out again
			// even when the built-in bar's size does not change.
			VerticalScrollBar_SizeChanged(this.VerticalScrollBar, e);
		}
		#endregion

		#region VerticalScrollBar_SizeChanged
		/// <summary>
		/// サイズ変更
		/// </summary>
		/// <param name="sender">sender オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void VerticalScrollBar_SizeChanged(object sender, EventArgs e)
		{
			// The order matters: the built-in bar is positioned first, its bounds are then copied
			// to the overlay so it covers the bar exactly, and the range is recomputed last, for
			// the new height.
			SetVerticalScrollBarBounds();

			this.myScrollBar.SetBounds(
				this.VerticalScrollBar.Location.X,
				this.VerticalScrollBar.Location.Y,
				this.VerticalScrollBar.Width, 
				this.VerticalScrollBar.Height);

			updateScrollBar();
		}
		#endregion

		#region VerticalScrollBar_ValueChanged
		/// <summary>
		/// 値変更
		/// </summary>
		/// <param name="sender">sender オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void VerticalScrollBar_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the overlay's thumb in step when the grid scrolls by wheel, keyboard or
			// selection.
			updateScrollBar();
		}
		#endregion

		#region OnRowLeave
		/// <summary>
		/// 行フォーカス非アクティブイベント
		/// </summary>
		/// <param name="e">テーブル表示コントロールセルイベント引数</param>
		protected override void OnRowLeave(DataGridViewCellEventArgs e)
		{
			base.OnRowLeave(e);

			// Records the current row only while some row is selected. If nothing is selected, the
			// earlier value is kept.
			if (this.SelectedRows.Count > 0)
			{
				this.beforeRowIndex = this.CurrentCell.RowIndex;
			}
		}
		#endregion

		#region OnCellFormatting
		/// <summary>
		/// 画像がまだ無いセル(DBNull)は空で描画する(Mono の画像セルは DBNull を書式化できない)
		/// </summary>
		/// <param name="e">セル書式設定イベント引数</param>
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value == DBNull.Value && Columns[e.ColumnIndex] is DataGridViewImageColumn)
			{
				e.Value = null;
				e.FormattingApplied = true;
			}
			base.OnCellFormatting(e);
		}
		#endregion

		#region SelectBeforeRow
		/// <summary>
		/// 前回フォーカス行を選択
		/// </summary>
		public void SelectBeforeRow()
		{
			// Covers -1 after a rebind as well as indexes left stale by a shorter row list. A row
			// that is already selected is left as it is.
			if (0 <= beforeRowIndex && beforeRowIndex < Rows.Count)
			{
				if (this.Rows[beforeRowIndex].Selected == false)
				{
					// The index is copied first because setting CurrentCell can raise OnRowLeave,
					// which may overwrite beforeRowIndex mid-call. Cells[0] requires at least one
					// column.
					int rowIndex = beforeRowIndex;
					this.CurrentCell = this.Rows[rowIndex].Cells[0];
					this.Rows[rowIndex].Selected = true;
				}
			}
			else
			{
				this.ClearSelection();
			}
			// Repaints so the new selection's custom background shows.
			this.Invalidate();
		}
		#endregion

		#region updateScrollBar
		/// <summary>
		/// スクロールバー更新
		/// </summary>
		public void updateScrollBar()
		{
			// The Displayed count includes a partly shown last row. When the displayed rows'
			// height reaches the area below the header, that row is not counted as a full row.
			// Example: Height 200 and header 30 give count 169; 9 displayed rows of 21 give height
			// 189, which is at least 169, so displayRows becomes 8. With 20 visible rows, diffRows
			// is 12, LargeChange is 8 and Maximum is 20.
			int displayRows = base.Rows.GetRowCount(DataGridViewElementStates.Displayed);
			int visibleRows = base.Rows.GetRowCount(DataGridViewElementStates.Visible);
			int height = base.Rows.GetRowsHeight(DataGridViewElementStates.Displayed);
			int count = base.Height - base.ColumnHeadersHeight - 1;
			if (height >= count)
			{
				displayRows--;
			}

			// 表示可能な行数と全行数のかい離を計算する
			int diffRows = visibleRows - displayRows;

			// かい離が取れない場合は、足りない分をGridのみに表示する
			if (diffRows < 0 || displayRows < 0)
			{
				// With no rows or fewer rows than fit, the range falls to Maximum = LargeChange
				// (at least 1) and there is nothing to scroll.
				diffRows = 0;
			}

			// スクロールバー制御
			// 移動量は、表示可能行数（１画面分）
			myScrollBar.LargeChange = Math.Max(1, displayRows);

			//最大値は、かい離分＋移動量で調整する
			myScrollBar.Maximum = diffRows + myScrollBar.LargeChange;

			//現在表示位置
			myScrollBar.Value = Math.Max(0, FirstDisplayedScrollingRowIndex);
		}
		#endregion

		#region SetVerticalScrollBarBounds
		/// <summary>
		/// スクロールバーの位置設定
		/// </summary>
		private void SetVerticalScrollBarBounds()
		{
			// Insets the built-in bar by 1 pixel on the right, top and bottom. Example: a 300x200
			// client area with a 17-wide bar gives x 282, y 1 and height 198.
			this.VerticalScrollBar.SetBounds(
				this.ClientRectangle.Width - this.VerticalScrollBar.Width - 1,
				1,
				this.VerticalScrollBar.Width,
				this.ClientRectangle.Height - 2);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components; base.Dispose then disposes the child
			// controls, including myScrollBar.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.myScrollBar = new SportsDriveRecorder.Controls.CustomScrollbar();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // myScrollBar
            // 
            this.myScrollBar.ChannelColor = System.Drawing.Color.Black;
            this.myScrollBar.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.myScrollBar.LargeChange = 10;
            this.myScrollBar.LeftAndRightBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.myScrollBar.Location = new System.Drawing.Point(0, 0);
            this.myScrollBar.Maximum = 100;
            this.myScrollBar.Minimum = 0;
            this.myScrollBar.MinimumSize = new System.Drawing.Size(15, 92);
            this.myScrollBar.Name = "myScrollBar";
            this.myScrollBar.Size = new System.Drawing.Size(15, 150);
            this.myScrollBar.SmallChange = 1;
            this.myScrollBar.TabIndex = 0;
            this.myScrollBar.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.myScrollBar.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.myScrollBar.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.myScrollBar.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.myScrollBar.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.myScrollBar.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.myScrollBar.Value = 0;
            this.myScrollBar.Scroll += new System.EventHandler(this.myScrollBar_Scroll);
            // 
            // DataGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DefaultCellStyle = dataGridViewCellStyle1;
            this.EnableHeadersVisualStyles = false;
            this.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.MultiSelect = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            this.RowTemplate.Height = 21;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridView_CellPainting);
            this.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridView_DataBindingComplete);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion
	}
}
