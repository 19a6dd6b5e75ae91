/*
 * Event data of ItemClickEventHandler. No control raises it, so it carries nothing.
 */
using System;

namespace Controls
{
	/// <summary>
	/// アイテムクリックのイベントデータ
	/// </summary>
	public class ItemClickEventArgs : EventArgs
	{
	}
}
