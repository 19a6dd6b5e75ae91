namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 違反の種類
    /// </summary>
    public enum ViolationType
    {
        /// <summary>すべての違反（違反なし）</summary>
        All,
        /// <summary>速度超過</summary>
        Overspeed,
        /// <summary>急加速</summary>
        Accel,
        /// <summary>急減速</summary>
        Decel,
        /// <summary>急ハンドル</summary>
        Swerve,
        /// <summary>アイドリング</summary>
        Idling,
        /// <summary>G検知</summary>
        GDetection,
        /// <summary>長時間運転</summary>
        LongRun,
        /// <summary>エンジン回転数超過</summary>
        OverEnginespeed,
        /// <summary>速度変化トリガ</summary>
        VelocityGDetection
    }
}
