namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 機器区分（オプション 01 09 の値：01 がセパレート、それ以外がオールインワン）
    /// </summary>
    public enum TerminalType
    {
        /// <summary>オールインワン</summary>
        AllInOne = 0,
        /// <summary>セパレート（2画面）</summary>
        Separate = 1
    }
}
