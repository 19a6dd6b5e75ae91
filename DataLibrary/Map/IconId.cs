namespace DataLibrary.Map
{
    /// <summary>
    /// 進行方向のアイコン（東から反時計回りに 22.5 度ずつの 16 方位）。
    /// 値は地図側の WebMapControl.IconId と同じなので、キャストで渡せる。
    /// </summary>
    public enum IconId
    {
        /// <summary>方向なし</summary>
        None = 1,
        /// <summary>東</summary>
        East = 7,
        /// <summary>東北東</summary>
        NorthEE = 21,
        /// <summary>北東</summary>
        NorthEast = 8,
        /// <summary>北北東</summary>
        NNEast = 20,
        /// <summary>北</summary>
        North = 9,
        /// <summary>北北西</summary>
        NNWest = 27,
        /// <summary>北西</summary>
        NorthWest = 10,
        /// <summary>西北西</summary>
        NorthWW = 26,
        /// <summary>西</summary>
        West = 11,
        /// <summary>西南西</summary>
        SouthWW = 25,
        /// <summary>南西</summary>
        SouthWest = 12,
        /// <summary>南南西</summary>
        SSWest = 24,
        /// <summary>南</summary>
        South = 13,
        /// <summary>南南東</summary>
        SSEast = 23,
        /// <summary>南東</summary>
        SouthEast = 14,
        /// <summary>東南東</summary>
        SouthEE = 22
    }
}
