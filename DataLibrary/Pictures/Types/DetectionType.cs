namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 検知の種類
    /// </summary>
    public enum DetectionType
    {
        /// <summary>すべて</summary>
        All,
        /// <summary>なし（不明な検知種類）</summary>
        None,
        /// <summary>Gセンサー</summary>
        GSensor,
        /// <summary>常時記録（動画）</summary>
        Movie,
        /// <summary>外部スイッチ</summary>
        ExtSW,
        /// <summary>緊急スイッチ</summary>
        UrgencySW,
        /// <summary>D1 入力</summary>
        D1,
        /// <summary>D2 入力</summary>
        D2,
        /// <summary>D3 入力</summary>
        D3,
        /// <summary>D4 入力</summary>
        D4,
        /// <summary>速度変化トリガ</summary>
        SpeedTrigger,
        /// <summary>外部トリガ</summary>
        ExtTrigger
    }
}
