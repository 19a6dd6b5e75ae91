namespace SportsDriveRecorder.Util
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Kml用のデータクラス
    /// </summary>
    public class XmlData
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// LookAt
        /// </summary>
        public LookAtData LookAt { get; set; }

        /// <summary>
        /// フォルダリスト
        /// </summary>
        public List<FolderData> FolderList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XmlData()
        {
            this.Name = null;
            this.LookAt = null;
            this.FolderList = null;
        }

        /// <summary>
        /// フォルダデータの追加
        /// </summary>
        /// <param name="folderData">フォルダデータ</param>
        public void AddFolder(FolderData folderData)
        {
            if (this.FolderList == null)
            {
                this.FolderList = new List<FolderData>();
            }

            this.FolderList.Add(folderData);
        }
    }

    /// <summary>
    /// LookAtデータクラス
    /// </summary>
    public class LookAtData
    {
        /// <summary>
        /// AltitudeModeStruct
        /// </summary>
        public enum StructAltitudeMode
        {
            /// <summary>
            /// clampToGround
            /// </summary>
            clampToGround,

            /// <summary>
            /// relativeToGround
            /// </summary>
            relativeToGround,

            /// <summary>
            /// absolute
            /// </summary>
            absolute,
        }

        /// <summary>
        /// 期間
        /// </summary>
        public TimeSpanData TimeStan { get; set; }

        /// <summary>
        /// TimeStampデータ
        /// </summary>
        public DateTime? TimeStamp { get; set; }

        /// <summary>
        /// 経度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public double? Altitude { get; set; }

        /// <summary>
        /// 方向
        /// </summary>
        public double? Heading { get; set; }

        /// <summary>
        /// 傾き
        /// </summary>
        public double? Tilt { get; set; }

        /// <summary>
        /// 範囲
        /// </summary>
        public double? Range { get; set; }

        /// <summary>
        /// 高度のモード
        /// </summary>
        public StructAltitudeMode AltitudeMode { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LookAtData()
        {
            this.AltitudeMode = StructAltitudeMode.clampToGround;
            this.TimeStan = null;
            this.TimeStamp = null;
            this.Longitude = null;
            this.Latitude = null;
            this.Altitude = null;
            this.Heading = null;
            this.Tilt = null;
            this.Range = null;
        }
    }

    /// <summary>
    /// FolderDataクラス
    /// </summary>
    public class FolderData
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Placemarkリスト
        /// </summary>
        public List<PlacemarkData> PlacemarkList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FolderData()
        {
            this.Name = null;
            this.PlacemarkList = null;
        }

        /// <summary>
        /// Placemarkデータの追加
        /// </summary>
        /// <param name="placemarkData">Placemarkデータ</param>
        public void AddPlacemarkData(PlacemarkData placemarkData)
        {
            if (this.PlacemarkList == null)
            {
                this.PlacemarkList = new List<PlacemarkData>();
            }

            this.PlacemarkList.Add(placemarkData);
        }
    }

    /// <summary>
    /// PlacemarkDataクラス
    /// </summary>
    public class PlacemarkData
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// StyleUrl
        /// </summary>
        public string StyleUrl { get; set; }

        /// <summary>
        /// トラックデータ
        /// </summary>
        public List<TrackData> TrackList { get; set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 座標情報
        /// </summary>
        public CoordinatesData Coordinates { get; set; }

        /// <summary>
        /// LookAt
        /// </summary>
        public LookAtData LookAt { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlacemarkData()
        {
            this.Name = null;
            this.StyleUrl = null;
            this.TrackList = null;
            this.Description = null;
            this.Coordinates = null;
            this.LookAt = null;
        }

        /// <summary>
        /// トラックデータを追加
        /// </summary>
        /// <param name="trackData">トラックデータ</param>
        public void AddTrackData(TrackData trackData)
        {
            if (this.TrackList == null)
            {
                this.TrackList = new List<TrackData>();
            }

            this.TrackList.Add(trackData);
        }

        /// <summary>
        /// 座標情報をセット
        /// </summary>
        /// <param name="longitude">経度</param>
        /// <param name="latitude">緯度</param>
        /// <param name="altitude">高度</param>
        public void SetCoordinates(double longitude, double latitude, double altitude)
        {
            this.Coordinates = new CoordinatesData(longitude, latitude, altitude);
        }
    }

    /// <summary>
    /// トラックのデータクラス
    /// </summary>
    public class TrackData
    {
        /// <summary>
        /// 時刻
        /// </summary>
        public DateTime When { get; set; }

        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public double Altitude { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrackData()
        {
            this.When = DateTime.MinValue;
            this.Longitude = 0;
            this.Latitude = 0;
            this.Altitude = 0;
        }
    }

    /// <summary>
    /// 期間データクラス
    /// </summary>
    public class TimeSpanData
    {
        /// <summary>
        /// 開始日時
        /// </summary>
        public DateTime? Begin { get; set; }

        /// <summary>
        /// 終了日時
        /// </summary>
        public DateTime? End { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeSpanData()
        {
            Begin = null;
            End = null;
        }
    }

    /// <summary>
    /// 座標情報データクラス
    /// </summary>
    public class CoordinatesData
    {
        /// <summary>
        /// 経度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public double? Altitude { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CoordinatesData()
        {
            Longitude = null;
            Latitude = null;
            Altitude = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="longitude">経度</param>
        /// <param name="latitude">緯度</param>
        /// <param name="altitude">高度</param>
        public CoordinatesData(double longitude, double latitude, double altitude)
        {
            Longitude = longitude;
            Latitude = latitude;
            Altitude = altitude;
        }
    }
}
