namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 違反の種類（値は DrawingUtil.DrawSubLegendLabel の違反コードと同じ：4 アイドリング、6 長時間運転、7 エンジン回転数超過）
    /// </summary>
    public enum ViolationType
    {
        /// <summary>すべての違反（特定の違反なし）</summary>
        All = -1,
        /// <summary>速度超過</summary>
        Overspeed = 0,
        /// <summary>急加速</summary>
        Accel = 1,
        /// <summary>急減速</summary>
        Decel = 2,
        /// <summary>急ハンドル</summary>
        Swerve = 3,
        /// <summary>アイドリング</summary>
        Idling = 4,
        /// <summary>G検知</summary>
        GDetection = 5,
        /// <summary>長時間運転</summary>
        LongRun = 6,
        /// <summary>エンジン回転数超過</summary>
        OverEnginespeed = 7,
        /// <summary>速度変化トリガ</summary>
        VelocityGDetection = 8
    }
}
