namespace DataLibrary.MemoryCard.Types
{
    /// <summary>
    /// カードに書かれた検知・違反の種類（BCD を 10 進にした値）。
    /// D2 = 34 は PictureData の D2 緊急スイッチ判定と同じ値。
    /// </summary>
    public enum DriveInfoType : byte
    {
        /// <summary>G検知</summary>
        GDetection = 1,
        /// <summary>速度変化G検知</summary>
        VelocityGDetection = 2,
        /// <summary>外部トリガ</summary>
        ExternalTrigger = 3,
        /// <summary>常時記録（動画）</summary>
        Movie = 10,
        /// <summary>速度超過開始</summary>
        OverspeedStart = 21,
        /// <summary>速度超過終了</summary>
        OverspeedEnd = 22,
        /// <summary>急加速</summary>
        Accel = 23,
        /// <summary>急減速</summary>
        Decel = 24,
        /// <summary>急ハンドル</summary>
        Swerve = 25,
        /// <summary>トリガスイッチ</summary>
        TriggerSwitch = 31,
        /// <summary>緊急スイッチ</summary>
        Urgency = 32,
        /// <summary>D1 入力</summary>
        D1 = 33,
        /// <summary>D2 入力</summary>
        D2 = 34,
        /// <summary>D3 入力</summary>
        D3 = 35,
        /// <summary>D4 入力</summary>
        D4 = 36
    }
}
