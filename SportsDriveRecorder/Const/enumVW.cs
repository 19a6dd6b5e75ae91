/*
 * The choices of the viewer settings (ViewerSettingDialog). Each value is the Id that the dialog's
 * combo boxes and radio buttons store in its int properties; the date formats are numbered like
 * DataLibrary's DateFormatType, which the same setting indexes.
 */
namespace SportsDriveRecorder.Const
{
    /// <summary>表示言語</summary>
    public enum enumVW_LANG
    {
        LANG_EN = 0,
        LANG_FR = 1,
        LANG_SP = 2
    }

    /// <summary>日時の表示形式</summary>
    public enum enumVW_DATETIMEFORMAT
    {
        DATE_FORMAT_MDY_AMPM = 0,
        DATE_FORMAT_MDY_24H = 1,
        DATE_FORMAT_YMD_AMPM = 2,
        DATE_FORMAT_YMD_24H = 3
    }

    /// <summary>タイムゾーン</summary>
    public enum enumVW_TIMEZONE
    {
        TIMEZONE_NST = 0,
        TIMEZONE_AST = 1,
        TIMEZONE_EST = 2,
        TIMEZONE_CST = 3,
        TIMEZONE_MST = 4,
        TIMEZONE_PST = 5,
        TIMEZONE_AKST = 6,
        TIMEZONE_HAST = 7
    }

    /// <summary>オン・オフ（サマータイム）</summary>
    public enum enumVW_ONOFF
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>速度の単位</summary>
    public enum enumVW_SPEEDMETER
    {
        KMH = 0,
        MPH = 1
    }
}
