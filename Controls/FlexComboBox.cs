/*
 * Base of the owner-drawn combo boxes (MountDirComboBox). It adds nothing to ComboBox: the
 * subclasses set the drop-down size and draw mode themselves.
 */
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// オーナードローするコンボボックスの基底クラス
	/// </summary>
	public class FlexComboBox : ComboBox
	{
	}
}
