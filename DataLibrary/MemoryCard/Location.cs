/*
 * Stores an integer longitude and latitude pair behind ILocation;
 * MemoryCardUtil.ConvStringCoordW2J returns its converted coordinates in this type, longitude
 * first.
 */
using DataLibrary.Map;

namespace DataLibrary.MemoryCard
{
    /// <summary>
    /// 緯度経度の組
    /// </summary>
    public class Location : ILocation
    {
        public Location(int longitude, int latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        /// <summary>経度</summary>
        public int Longitude { get; set; }

        /// <summary>緯度</summary>
        public int Latitude { get; set; }
    }
}
