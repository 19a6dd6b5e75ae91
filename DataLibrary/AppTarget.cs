namespace DataLibrary
{
    /// <summary>
    /// アプリケーションの対象（FormUtil.AppTarget の型）
    /// </summary>
    public enum AppTarget
    {
        /// <summary>共通（G300, G400）</summary>
        Common = 0,
        /// <summary>業務用12のみ</summary>
        Gyomu12Only = 1
    }
}
