/*
 * Holds the application-wide constants: version-check and download URLs, device types, recording
 * spans, cut-length limits, window title formats, playback enums, working folders, data file names
 * and file name patterns. The static readonly fields are set once, in declaration order, the first
 * time the class is used. As a result, DIR_PATH_TMP must stay declared above the thumb, font and
 * map paths built from it. URL_VER_CHECK is a property, so it reads the setting again on every
 * access.
 */
using System;
using System.IO;

using System.Reflection;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Const
{
    public class CommonConst
    {
        /*@バージョンチェックURL*/
        public static string URL_VER_CHECK => Properties.Settings.Default.urlVerCheck;
        /// <summary>
        /// Read once from the resources at type initialization, unlike URL_VER_CHECK.
        /// </summary>
        public static readonly string URL_DOWNLOAD_SITE = Properties.Resources.URL_DOWNLOAD_SITE;

        /*@ファイルバージョン*/
        public static readonly string DEFAULT_FILE_VERSION = ResTemplId.FILE_VERSION;

        /*@デバイスの種別*/
        public static readonly int DEVICETYPE_ALLINONE = 0;

        /// <summary>
        /// Device types are plain ints, so callers compare them against 0 and 1 directly.
        /// </summary>
        public static readonly int DEVICETYPE_SEPARATE = 1;

        /*@moveフォルダ内のファイルで最低ファイルサイズ*/
        public static readonly int MOVE_FILE_SIZE = 36;

        /*@動画再生時間*/
        public static readonly int REC_SPAN_HIGH_QUALITY = 40000;

        public static readonly int REC_SPAN_NOMAL = 52000;

        /// <summary>
        /// The three recording spans rise from 40000 through 52000 to 79000.
        /// </summary>
        public static readonly int REC_SPAN_LONG = 79000;

        /// <summary>
        /// 切り出し最低時間
        /// </summary>
        public static readonly int MIN_CUTMOVIE = 2000;

        /// <summary>
        /// 切り出し最大時間
        /// </summary>
        public static readonly int MAX_CUTMOVIE = 1800000;

        /*@アプリ名*/
        public static readonly string APP_TITLE = "DR_Viewer_I16";

        /*@アプリタイトルフォーマット*/
        public static readonly string FMT_FORM_TITLE_DEFAULT = APP_TITLE;
        /// <summary>
        /// The doubled braces in the interpolated string leave a literal {0} for a later
        /// string.Format call; for example, formatting with "a.mp4" gives "&lt;TitleAlways&gt;
        /// a.mp4 - DR_Viewer_I16".
        /// </summary>
        public static readonly string FMT_FORM_TITLE_MOVIE =
            $"{Properties.Resources.TitleAlways} {{0}} - {FMT_FORM_TITLE_DEFAULT}";
        /// <summary>
        /// Same shape as the movie title, with the event prefix.
        /// </summary>
        public static readonly string FMT_FORM_TITLE_EVENT =
            $"{Properties.Resources.TitleEvent} {{0}} - {FMT_FORM_TITLE_DEFAULT}";

        /// <summary>
        /// Init is 0, so an unassigned DispMode field reads as Init.
        /// </summary>
        public enum DispMode
        {
            Init,	   // 未初期化
            Separate,  // 分離
            AllInOne   // 集約
        }
        /// <summary>
        /// NotReady is 0, the default for an unassigned PlayStatus.
        /// </summary>
        public enum PlayStatus
        {
            NotReady,  // 未再生
            Play,      // 再生中
            Pause,     // 一時停止中
            Stop       // 停止中
        }

        public enum PlayType
        {
            /// <summary>
            /// イベント再生
            /// </summary>
            Event,
            /// <summary>
            /// 常時録画再生
            /// </summary>
            Movie,
            /// <summary>
            /// 防犯録画再生
            /// </summary>
            Surveillance,
            /// <summary>
            /// 冒険ビデオ再生
            /// </summary>
            Adventure
        }

        /*@ディレクトリパス*/
        public static readonly string DIR_PATH_APP = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        /// <summary>
        /// Derives the Videos folder by replacing every case-sensitive "Pictures" in the My
        /// Pictures path; a path without that text is left unchanged.
        /// </summary>
        public static readonly string DIR_PATH_FILEPC = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).Replace("Pictures", "Videos");
        /// <summary>
        /// The temp folder is created as a side effect of first touching this class.
        /// </summary>
        public static readonly string DIR_PATH_TMP = FileUtil.CreateTempFolder();
        /// <summary>
        /// GetRandomFileName gives each run a different subfolder name under the temp folder; font
        /// and map paths below are built the same way.
        /// </summary>
        public static readonly string DIR_PATH_THUMB = FileUtil.CombinePath(DIR_PATH_TMP, Path.GetRandomFileName());
        public static readonly string DIR_PATH_FONT = FileUtil.CombinePath(DIR_PATH_TMP, Path.GetRandomFileName());
        public static readonly string DIR_PATH_MAP = FileUtil.CombinePath(DIR_PATH_TMP, Path.GetRandomFileName());
        /// <summary>
        /// Same Pictures-to-Videos derivation as DIR_PATH_FILEPC.
        /// </summary>
        public static readonly string DIR_PATH_BACKUP = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).Replace("Pictures", "Videos");
        public static readonly string DIR_PATH_SNAPSHOT = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        public static readonly string DIR_PATH_CUT = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).Replace("Pictures", "Videos");
        public static readonly string DIR_PATH_GOOGLEEARTH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Subfolder name on the card.
        /// </summary>
        public static readonly string DIR_PATH_CARD_SUBDIR = "MOVE";
        public static readonly string DIR_PATH_COMPANY_NAME = "Ten";

        /// <summary>
        /// 再生ラベルに"データなし"を設定する文字列
        /// </summary>
        public static readonly string DATETIME_LABEL_NODATA = "----/--/-- --:--";

        /*@ファイル名*/
        public static readonly string FILE_NAME_VREC = "VREC_MOV_MNG.DAT";
        public static readonly string FILE_NAME_PRCT = "MOV_PRCT.DAT";
        public static readonly string FILE_NAME_ADVP = "ADV_PRCT.DAT";
        public static readonly string FILE_NAME_SETTING_WRITE = "GROUP.DAT";
        /// <summary>
        /// 32768 bytes, that is 32 KiB.
        /// </summary>
        public static readonly int FILE_SIZE_SETTING_WRITE = 32768;
        public static readonly string FILE_NAME_SETTING_READ = "SETINF.DAT";
        /// <summary>
        /// Wildcard pattern for directory enumeration, not a regex.
        /// </summary>
        public static readonly string PATTERN_MOVE = @"*.MP4";
        /// <summary>
        /// Matches optional leading backslashes, "move" plus digits, a backslash and word
        /// characters; [.mp4] matches one character from that set, not the literal extension.
        /// </summary>
        public static readonly string PATTERN_MOVE_REGEX_DIR = @"^[\\]*move[0-9]+\\\w+[.mp4]";
        /// <summary>
        /// Matches "m", then 16 digits, then one character from the set, as in
        /// "m0000000000000001.mp4".
        /// </summary>
        public static readonly string PATTERN_MOVE_REGEX_FILE = @"m[0-9]{16}[.mp4]";
        /// <summary>
        /// Matches 12 digits, an underscore, 4 digits and one character from the set, as in
        /// "000000000000_0001.mp4".
        /// </summary>
        public static readonly string PATTERN_MOVE_REGEX_FILE2 = @"[0-9]{12}_[0-9]{4}[.mp4]";
        /// <summary>
        /// Unanchored, so it finds any run of 16 digits inside a longer name.
        /// </summary>
        public static readonly string PATTERN_MOVE_REGEX_INFO = @"[0-9]{16}";

        /// <summary>
        /// イベント再生 前      時間
        /// </summary>
        public static readonly int EVENT_TIME_SPAN_FRONT = 12 * 1000;
        /// <summary>
        /// イベント再生 後      時間
        /// </summary>
        public static readonly int EVENT_TIME_SPAN_BACK = 8 * 1000;
        /// <summary>
        /// 防犯再生   あと　  時間
        /// </summary>
        public static readonly int SURV_TIME_SPAN_BACK = 60 * 1000;

        /// <summary>
        /// アセンブリ情報のタイトルのみ取得
        /// </summary>
        public static AssemblyTitleAttribute asmttl =
            (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));

    }
}
