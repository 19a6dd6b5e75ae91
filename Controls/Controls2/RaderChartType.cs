/*
 * Two display modes; ViolationTable adds rank and comment columns only for Relative.
 */
namespace Controls2
{
	/// <summary>
	/// RaderChartType の概要の説明です。
	/// </summary>
	public enum RaderChartType
	{
		Absolute,
		Relative
	}
}
