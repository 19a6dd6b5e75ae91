namespace WebMapControl
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public class MapConst
    {
        //HTMLに対する変数

        public static readonly string DEFAULT_ZOOM = "15";
    }
}
