/*
 * Event data of DragControlEventHandler: which threshold line was dragged, a row (horizontal) or a
 * column (vertical) line, and its index in RowDragLines or ColDragLines.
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
		/// 横線（行）なら true、縦線（列）なら false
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
