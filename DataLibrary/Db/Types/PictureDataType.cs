namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 読み込む画像データの範囲
    /// </summary>
    public enum PictureDataType
    {
        /// <summary>すべての画像データを読み込む</summary>
        All,
        /// <summary>サムネイル（最初の画像）だけを読み込む</summary>
        Thumbnail,
        /// <summary>画像データを読まず、フレーム情報だけを読み込む</summary>
        Classify
    }
}
