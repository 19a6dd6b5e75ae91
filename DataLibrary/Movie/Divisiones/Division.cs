namespace DataLibrary.Movie.Divisiones
{
    /// <summary>
    /// 常時記録データの区切り（FullTimeDataInfo.DivisionList の要素。メンバーを使う所はない）
    /// </summary>
    public class Division
    {
    }
}
