/*
 * The total-time captions that DrawingUtil.DrawSubLegendLabel writes under three radar chart
 * axes: idling (code 4), over-long driving (code 6) and over-engine-speed (code 7).
 */
namespace Controls
{
	/// <summary>
	/// エコレーダーチャートの補助凡例（合計時間）
	/// </summary>
	public class EcoRaderChartItem
	{
		/// <summary>
		/// アイドリング合計時間
		/// </summary>
		public string IdlingTotalTime { get; set; }

		/// <summary>
		/// 連続運転超過時間
		/// </summary>
		public string DriveOverTime { get; set; }

		/// <summary>
		/// エンジン回転数超過合計時間
		/// </summary>
		public string OverEngineSpeedTotalTime { get; set; }
	}
}
