namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 対象種別（ファームの向け先）
    /// </summary>
    public enum TargetType
    {
        /// <summary>不明（ファイル名から判別できない）</summary>
        None = -1,
        /// <summary>共通 (ターゲットコード 103)</summary>
        Common = 0,
        /// <summary>業務用12 (ターゲットコード 104)</summary>
        Gyomu12 = 1
    }
}
