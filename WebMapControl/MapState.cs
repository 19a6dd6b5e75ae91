namespace WebMapControl
{
    public enum MapState
    {
        /// <summary>
        /// 初期化前
        /// </summary>
        None = 0,
        /// <summary>
        /// 初期化中
        /// </summary>
        Reading = 1,
        /// <summary>
        /// 初期化済み
        /// </summary>
        Run = 2,
    }
}
