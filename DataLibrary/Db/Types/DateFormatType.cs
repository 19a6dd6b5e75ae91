using System.Collections.Generic;

namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 日時の表示形式（設定 iniDateFormat の値）
    /// </summary>
    public enum DateFormatType
    {
        /// <summary>MM DD YYYY hh:mm:ss am/pm</summary>
        MDY_AMPM = 0,
        /// <summary>MM DD YYYY HH:mm:ss</summary>
        MDY_24H = 1,
        /// <summary>YYYY MM DD hh:mm:ss am/pm</summary>
        YMD_AMPM = 2,
        /// <summary>YYYY MM DD HH:mm:ss</summary>
        YMD_24H = 3,
        /// <summary>時刻のみ HH:mm:ss（設定を読む前の既定）</summary>
        HHmmss = 4
    }

    /// <summary>
    /// 日時の表示形式ごとの書式文字列
    /// </summary>
    public static class DateFormatTypeUtil
    {
        /// <summary>日付を「.」で区切った日時の書式</summary>
        public static readonly Dictionary<DateFormatType, string> DateTimeFormatDotList = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.MDY_AMPM, "MM.dd.yyyy hh:mm:ss tt" },
            { DateFormatType.MDY_24H, "MM.dd.yyyy HH:mm:ss" },
            { DateFormatType.YMD_AMPM, "yyyy.MM.dd hh:mm:ss tt" },
            { DateFormatType.YMD_24H, "yyyy.MM.dd HH:mm:ss" },
        };

        /// <summary>日付を「-」で区切った日時の書式</summary>
        public static readonly Dictionary<DateFormatType, string> DateTimeFormatHyphenList = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.MDY_AMPM, "MM-dd-yyyy hh:mm:ss tt" },
            { DateFormatType.MDY_24H, "MM-dd-yyyy HH:mm:ss" },
            { DateFormatType.YMD_AMPM, "yyyy-MM-dd hh:mm:ss tt" },
            { DateFormatType.YMD_24H, "yyyy-MM-dd HH:mm:ss" },
        };

        /// <summary>時刻の書式</summary>
        public static readonly Dictionary<DateFormatType, string> TimeFormatList = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.MDY_AMPM, "hh:mm:ss tt" },
            { DateFormatType.MDY_24H, "HH:mm:ss" },
            { DateFormatType.YMD_AMPM, "hh:mm:ss tt" },
            { DateFormatType.YMD_24H, "HH:mm:ss" },
            { DateFormatType.HHmmss, "HH:mm:ss" },
        };

        /// <summary>データがないときの表示</summary>
        public static readonly Dictionary<DateFormatType, string> NoDataDateFormatList = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.MDY_AMPM, "--.--.---- --:--:-- --" },
            { DateFormatType.MDY_24H, "--.--.---- --:--:--" },
            { DateFormatType.YMD_AMPM, "----.--.-- --:--:-- --" },
            { DateFormatType.YMD_24H, "----.--.-- --:--:--" },
        };
    }
}
