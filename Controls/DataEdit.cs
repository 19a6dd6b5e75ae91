/*
 * Defines the ColumnDataTypes codes, numbered from 1, and the delegate signature for handlers
 * receiving DragControlEventArgs.
 */
using System.Windows.Forms;

namespace Controls
{
	public enum ColumnDataTypes
	{
		/// <summary>
		/// 左に0を含み、右にスペースを含むもの
		/// </summary>
		ZeroPaddingString = 1,
		/// <summary>
		/// スペースだけなら true。左にスペースを含み右に0を含んだら false
		/// </summary>
		BlankString = 2,
		NotBlankString = 3,
	}

	public delegate void DragControlEventHandler(object sender, DragControlEventArgs e);
	
}
