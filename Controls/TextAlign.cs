/*
 * Nine text alignment positions, listed row by row from top-left to bottom-right.
 */
namespace Controls
{
	/// <summary>
	/// Summary description for TextAlign.
	/// </summary>
	public enum TextAlign
	{
		TopLeft, TopCenter, TopRight,
			MiddleLeft, MiddleCenter, MiddleRight,
			BottomLeft, BottomCenter, BottomRight
	}
}
