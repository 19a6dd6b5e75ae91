/*
 * Shifts card coordinates to the other datum with a linear approximation: each input becomes
 * degrees, is offset by terms in both latitude and longitude, and is rounded back to tenths of a
 * second.
 */
using System;

namespace DataLibrary.MemoryCard
{
    /// <summary>
    /// メモリーカードのデータ変換
    /// </summary>
    public static class MemoryCardUtil
    {
        /// <summary>
        /// カードに書かれた座標（世界測地系、1/10 秒単位）を日本測地系に変換する（近似式）
        /// </summary>
        /// <param name="longitude">経度 [1/10 秒]</param>
        /// <param name="latitude">緯度 [1/10 秒]</param>
        /// <returns>日本測地系の座標 [1/10 秒]</returns>
        public static Location ConvStringCoordW2J(int longitude, int latitude)
        {
            // 36000 tenths of a second make a degree, so 5004000 becomes 139.0.
            double lon = longitude / 36000.0;
            double lat = latitude / 36000.0;
            double lonJ = lon + lat * 0.000046047 + lon * 0.000083049 - 0.010041;
            double latJ = lat + lat * 0.00010696 - lon * 0.000017467 - 0.0046020;
            return new Location((int)Math.Round(lonJ * 36000.0), (int)Math.Round(latJ * 36000.0));
        }
    }
}
