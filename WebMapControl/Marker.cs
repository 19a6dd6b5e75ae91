/*
 * Declares two int-backed enums, one giving icon numbers for compass directions and one naming
 * kinds of marker.
 */
namespace WebMapControl
{
    /// <summary>
    /// The values do not follow bearing order: N is 9, NNE is 20 and NE is 8. An icon cannot be
    /// computed by arithmetic on the direction.
    /// </summary>
    public enum IconId :  int
    {
        NONE = 1,
        N    = 9,
        NNE  = 20,
        NE   = 8,
        ENE  = 21,
        E    = 7,
        ESE  = 22,
        SE   = 14,
        SSE  = 23,
        S    = 13,
        SSW  = 24,
        SW   = 12,
        WSW  = 25,
        W    = 11,
        WNW  = 26,
        NW   = 10,
        NNW  = 27,
    };

    public enum MarkerType : int
    {
        /// <summary>
        /// 標準マーカ
        /// </summary>
        NORMAL = 1,
        /// <summary>
        /// 見つけたマーカ
        /// </summary>
        EVENT = 2,
        /// <summary>
        /// 監視中マーカ
        /// </summary>
        SURVEILLANCE = 3,
        /// <summary>
        /// 冒険マーカ
        /// </summary>
        ADVENTURE = 4,
    }
}
