namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 記録方法（VideoInfo.FromFile が読み込み方を選ぶ）
    /// </summary>
    public enum RecType
    {
        /// <summary>0401 イベント記録 (.DAT)</summary>
        EventRec,
        /// <summary>0401 動画記録 (.DAT)</summary>
        MovieRec,
        /// <summary>動画記録：MP4 (udat ボックス付き) または 0401 動画形式</summary>
        Yohin14Rec,
        /// <summary>チャプター MP4（ビューアの呼び名。Yohin14Rec と同じ読み込み）</summary>
        MOVMangaer = Yohin14Rec
    }
}
