/*
 * Event data of DragControlEventHandler: which threshold line was dragged, one of RowDragLines (a
 * vertical line at an x value) or of ColDragLines (a horizontal line at a y value), and its index.
 */
using System;

namespace Controls
{
	/// <summary>
	/// しきい値ラインのドラッグイベントデータ
	/// </summary>
	public class DragControlEventArgs : EventArgs
	{
		private bool isRowLine;
		private int index;

		public DragControlEventArgs(bool isRowLine, int index)
		{
			this.isRowLine = isRowLine;
			this.index = index;
		}

		/// <summary>
		/// RowDragLines の線（縦線）なら true、ColDragLines の線（横線）なら false
		/// </summary>
		public bool IsRowLine
		{
			get { return isRowLine; }
		}

		/// <summary>
		/// ドラッグしたラインのインデックス
		/// </summary>
		public int Index
		{
			get { return index; }
		}
	}
}
