/*
 * Delegate signature for handlers receiving a sender and ItemClickEventArgs.
 */
namespace Controls
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
