namespace DataLibrary.Map
{
    /// <summary>
    /// 緯度経度を持つもの
    /// </summary>
    public interface ILocation
    {
        /// <summary>経度</summary>
        int Longitude { get; set; }
        /// <summary>緯度</summary>
        int Latitude { get; set; }
    }
}
