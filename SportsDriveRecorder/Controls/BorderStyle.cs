/*
 * Defines border line styles with explicit integer values 0 through 5.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SportsDriveRecorder.Controls
{
	/// <summary>ボーダースタイルの列挙子の定義</summary>
	public enum BorderStyle
	{   /// <summary>なし</summary>
		/// <summary>
		/// None is 0, the default for an unset field.
		/// </summary>
		None = 0,
		/// <summary>実線</summary>
		Solid = 1,
		/// <summary>破線</summary>
		Dash = 2,
		/// <summary>破線(ドット)</summary>
		Dot = 3,
		/// <summary>一点鎖線</summary>
		DashDot = 4,
		/// <summary>二点鎖線</summary>
		DashDotDot = 5
	}
}
