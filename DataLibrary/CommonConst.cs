using System;
using System.Data.SqlClient;
using System.Drawing;

using DataLibrary.Db;
using DataLibrary.Db.Types;

namespace DataLibrary
{
    /// <summary>
    /// 共通定数クラス
    /// </summary>
    public class CommonConst
    {
        /// <summary>
        /// ＤＤＬバージョン
        /// </summary>
        public static readonly int[] DDL_VERSION = { 8, 1 }; // First: appver(8), Second: ddlver(1)

        /// <summary>
        /// ＤＤＬバージョン (TRIAS対応)
        /// </summary>
        public static readonly int[] DDL_VERSION_TRIAS = { 8, 2 }; // First: appver(8), Second: ddlver(2)

        /// <summary>
        /// 日付の最小値
        /// </summary>
        public static DateTime DT_MIN_VALUE = new DateTime(1900, 1, 1, 0, 0, 0);

        /// <summary>
        /// 運転再現の最大記録数
        /// </summary>
        public static int TRANSMIT_LIMIT_VIOLATION_COUNT = 1000;

        /// <summary>
        /// 組織階層の最大値
        /// </summary>
        public const int MAX_ORGANIZE_LEVEL = 5;

        /// <summary>
        /// 最上位階層の組織コード
        /// </summary>
        public const string TOP_ORGANIZE_CODE = "00000000";

        /// <summary>
        /// 排気原単位[g/m]
        /// ガソリン軽油LPGの順
        /// </summary>
        public static readonly double[] ExhaustUnit = { 2.3, 2.6, 1.7 };

        /// <summary>
        /// CO2排出係数（ガソリン）
        /// </summary>
        public const double CO2_GASOLINE = 2.3;

        /// <summary>
        /// CO2排出係数（軽油）
        /// </summary>
        public const double CO2_DIESEL = 2.6;

        /// <summary>
        /// CO2排出係数（LPG）
        /// </summary>
        public const double CO2_LPG = 1.7;

        /// <summary>
        /// 運転情報ファイル名接頭辞(09)
        /// </summary>
        public static string DRIVE_INFO_FILENAME_PRE = "Dinf";

		/// <summary>
		/// 運転情報ファイル名接頭辞(12)
		/// </summary>
		public static string DRIVE_INFO_FILENAME_PRE_12 = "DRINF";

		/// <summary>
		/// タコグラフ情報ファイル名接頭辞(12)
		/// </summary>
		public static string TACHOGRAPH_INFO_FILENAME_PRE = "Tinf";

		/// <summary>
		/// 運転情報ファイル名接尾辞
		/// </summary>
		public static string DRIVE_INFO_FILENAME_SUF = ".dat";

        /// <summary>
        /// ファームウェアファイル名接頭辞
        /// </summary>
        public static string FIRMINFO_FILENAME_PRE = "firminfo";

        /// <summary>
        /// ファームログファイル名
        /// </summary>
        public static string DLOG_FILENAME = "DLOG.DAT";

        /// <summary>
        /// ファームウェアファイル名接尾辞
        /// </summary>
        public static string FIRMINFO_FILENAME_SUF = ".dat";

        /// <summary>
        /// イベント動画ファイル名接尾辞
        /// </summary>
        public static string EVT_MOVIE_FILENAME_SUF = ".dat";

        /// <summary>
        /// アップロード候補ファイル名
        /// </summary>
        public static string UPLOADCANDIDATE_FILENAME = "UploadCandidate";

        /// <summary>
        /// 画像データ識別子
        /// </summary>
        public static readonly byte[] IMAGE_DATA_IDENTIFIER = new byte[]
            {
            (byte)0x46,
            (byte)0x55,
            (byte)0x4A,
            (byte)0x49,
            (byte)0x54,
            (byte)0x53,
            (byte)0x55,
            (byte)0x2D,
            (byte)0x54,
            (byte)0x45,
            (byte)0x4E,
            (byte)0x2E,
            (byte)0x00,
            (byte)0x00 };

        /// <summary>
        /// NGデータファイル名
        /// </summary>
        public static string NG_FILENAME = "NGData";

        /// <summary>
        /// NGデータファイル接尾辞
        /// </summary>
        public static string NG_MOVIE_FILENAME_SUF = ".NGD";

        /// <summary>
        /// POS動画ファイル名
        /// </summary>
        public static string POSALARM_FILENAME = "POSALARM.DAT";

        /// <summary>
        /// ファームログファイル名PTN
        /// </summary>
        public static string FIRMLOG_FILENAME_PTN = "Dlog*.dat";

        /// <summary>
        /// 運転情報ファイル名検索パターン
        /// </summary>
        public static string DRIVE_INFO_FILENAME_PTN = DRIVE_INFO_FILENAME_PRE + "*.dat";

		/// <summary>
		/// タコグラフ情報ファイル名検索パターン
		/// </summary>
		public static string TACHOGRAPH_INFO_FILENAME_PTN = TACHOGRAPH_INFO_FILENAME_PRE + "*.dat";

		/// <summary>
		/// 運転Ｂ情報ファイル検索パターン
		/// </summary>
		public static string DRIVE_B_INFO_FILENAME_PTN = "BINF*.dat";

		/// <summary>
		/// ルート案内ファイル名
		/// </summary>
		public static string ROUTE_PLAN_FILENAME = "ROUTE.dat";

        #region ----- 機種・メモリカード・ファイル関連の定数 -----

        /// <summary>業務用09の機種コード</summary>
        public const string GYOUMU_09 = "0103";

        /// <summary>業務用12の機種コード</summary>
        public const string GYOUMU_12 = "0104";

        /// <summary>セキュリティコード対応のソフトバージョン</summary>
        public const int SVER_SINCE_SECURITY_CODE = 1030200;

        /// <summary>空き領域を示す値</summary>
        public const string EMPTY_SPACE = "FF";

        /// <summary>音声なしを示す値</summary>
        public const string EMPTY_VOICE = "80";

        /// <summary>コード1：ファイル</summary>
        public const string CODE1_FILE = "00";

        /// <summary>コード1：特殊</summary>
        public const string CODE1_TOKUSHU = "01";

        /// <summary>コード2：ファイル</summary>
        public const string CODE2_FILE = "01";

        /// <summary>コード2：日付</summary>
        public const string CODE2_DATE = "01";

        /// <summary>コード2：車番</summary>
        public const string CODE2_CARNUM = "03";

        /// <summary>コード2：乗務員</summary>
        public const string CODE2_CREW = "04";

        /// <summary>コード2：直接</summary>
        public const string CODE2_DIRECT = "05";

        /// <summary>コード2：車両管理</summary>
        public const string CODE2_CARMNG = "08";

        /// <summary>コード2：GPS</summary>
        public const string CODE2_GPS = "10";

        /// <summary>コード2：種別</summary>
        public const string CODE2_TYPE = "09";

        /// <summary>"data"を示す値</summary>
        public const string DAT_DATA = "64617461";

        /// <summary>音声の仕向け先</summary>
        public const string VOICE_MUKESAKI = "0103";

        /// <summary>メモリカードの最大数</summary>
        public const int MEMORYCARD_MAX = 10;

        /// <summary>特殊セキュリティコード</summary>
        public const string SECURITY_CODE_SPECIAL = "0000";

        /// <summary>セキュリティコードなし</summary>
        public const string SECURITY_CODE_NOTHING = "FFFF";

        /// <summary>メモリカードのイベントディレクトリ名</summary>
        public const string MEMCARD_EVENT_DIRNAME = "EVT";

        /// <summary>メモリカードのイベントディレクトリ名(12)</summary>
        public const string MEMCARD_EVENT_DIRNAME_12 = "EVNT";

        /// <summary>メモリカードの動画ディレクトリ名</summary>
        public const string MEMCARD_MOVIE_DIRNAME = "MOV";

        /// <summary>メモリカードの動画ディレクトリ名(12)</summary>
        public const string MEMCARD_MOVIE_DIRNAME_12 = "MOVE";

        /// <summary>メモリカードの音声ディレクトリ名</summary>
        public const string MEMCARD_WAVE_DIRNAME = "WAV";

        /// <summary>メモリカードの運転情報ディレクトリ名</summary>
        public const string MEMCARD_DRIVEINFO_DIRNAME = "DINF";

        /// <summary>メモリカードの運転情報ディレクトリ名(12)</summary>
        public const string MEMCARD_DRIVEINFO_DIRNAME_12 = "DRINF";

        /// <summary>メモリカードの設定情報ファイル名検索パターン</summary>
        public const string MEMCARD_DRIVEINFO_SETINF_FILENAME = "SETINF*.DAT";

        /// <summary>メモリカードのタコグラフ情報ディレクトリ名(12)</summary>
        public const string MEMCARD_TINF_DIRNAME_12 = "TINF";

        /// <summary>メモリカードのタコグラフ情報ファイル名(12)</summary>
        public const string MEMCARD_TINF_FILENAME_12 = "TINF01.DAT";

        /// <summary>メモリカードの設定ディレクトリ名</summary>
        public const string MEMCARD_SETTING_DIRNAME = "SET";

        /// <summary>イベントサブディレクトリ名接頭辞 G</summary>
        public const char MEMCARD_EVENT_SUBDIRNAME_PRE_G = 'G';

        /// <summary>イベントサブディレクトリ名接頭辞 S</summary>
        public const char MEMCARD_EVENT_SUBDIRNAME_PRE_S = 'S';

        /// <summary>イベントサブディレクトリ名接頭辞 V</summary>
        public const char MEMCARD_EVENT_SUBDIRNAME_PRE_V = 'V';

        /// <summary>イベントサブディレクトリ名接頭辞 E</summary>
        public const char MEMCARD_EVENT_SUBDIRNAME_PRE_E = 'E';

        /// <summary>音声サブディレクトリ名接頭辞</summary>
        public const char MEMCARD_WAVE_SUBDIRNAME_PRE = 'J';

        /// <summary>サーバ側ディレクトリ名：DInf</summary>
        public const string SERVER_DIRNAME_DINF = "DInf";

        /// <summary>サーバ側ディレクトリ名：運転情報</summary>
        public const string SERVER_DIRNAME_DRIVEINFO = "DriveInfo";

        /// <summary>サーバ側ディレクトリ名：画像</summary>
        public const string SERVER_DIRNAME_PICTURE = "Picture";

        /// <summary>サーバ側ディレクトリ名：音声</summary>
        public const string SERVER_DIRNAME_SOUND = "Sound";

        /// <summary>サーバ側ディレクトリ名：帳票</summary>
        public const string SERVER_DIRNAME_REPORT = "Report";

        /// <summary>サーバ側ディレクトリ名：共有ノート</summary>
        public const string SERVER_DIRNAME_SHAREDNOTE = "SharedNote";

        /// <summary>サーバ側ディレクトリ名：ファームウェア</summary>
        public const string SERVER_DIRNAME_FIRMWARE = "firmware";

        /// <summary>サーバ側ディレクトリ名：案内</summary>
        public const string SERVER_DIRNAME_GUIDANCE = "guidance";

        /// <summary>事故報告書テンプレートファイル名</summary>
        public const string FILENAME_ACCIDENT_TEMPLATE = "自動車事故報告書テンプレート.xls";

        /// <summary>サーバ側自動帳票Excelディレクトリ名</summary>
        public const string SERVER_AUTOREPORT_DIRNAME_EXCEL = "EXCEL";

        /// <summary>サーバ側エコ安全運転指導書ディレクトリ名</summary>
        public const string SERVER_DIRNAME_ECORANKING_REPORT = "エコ安全運転指導書";

        /// <summary>クライアント側自動帳票ディレクトリ名</summary>
        public const string CLIENT_AUTOREPORT_DIRNAME = "Report";

        /// <summary>クライアント側自動帳票PNGディレクトリ名</summary>
        public const string CLIENT_AUTOREPORT_DIRNAME_PNG = "PNG";

        /// <summary>クライアント側エコ安全運転ディレクトリ名</summary>
        public const string CLIENT_AUTOREPORT_DIRNAME_ECOSAFEDRIVING = "EcoSafeDriving";

        /// <summary>クライアントキャッシュディレクトリ名</summary>
        public const string CLIENT_CACHE_DIRNAME = "ClientCache";

        /// <summary>クライアントキャッシュディレクトリ名：DInf</summary>
        public const string CLIENT_CACHE_DIRNAME_DINF = "DInf";

        /// <summary>クライアントキャッシュディレクトリ名：運転情報</summary>
        public const string CLIENT_CACHE_DIRNAME_DRIVEINFO = "DriveInfo";

        /// <summary>クライアントキャッシュディレクトリ名：画像</summary>
        public const string CLIENT_CACHE_DIRNAME_PICTURE = "Picture";

        /// <summary>クライアントキャッシュディレクトリ名：音声</summary>
        public const string CLIENT_CACHE_DIRNAME_SOUND = "Sound";

        /// <summary>クライアントキャッシュディレクトリ名：ファームウェア</summary>
        public const string CLIENT_CACHE_DIRNAME_FIRMWARE = "firmware";

        /// <summary>クライアントキャッシュディレクトリ名：案内</summary>
        public const string CLIENT_CACHE_DIRNAME_GUIDANCE = "guidance";

        /// <summary>エコ安全運転指導書（数値比較）テンプレートファイル名</summary>
        public const string FILENAME_ECORANKING_NUMERIC_TEMPLATE = "エコ安全運転指導書（数値比較）テンプレート.xlt";

        /// <summary>エコ安全運転指導書（数値比較）ファイル名接頭辞</summary>
        public const string PRE_FILE_NAME_ECORANKING_NUMERIC_REPORT = "エコ安全運転指導書（数値比較）";

        /// <summary>エコ安全運転指導書（グラフ比較）テンプレートファイル名</summary>
        public const string FILENAME_ECORANKING_GRAPH_TEMPLATE = "エコ安全運転指導書（グラフ比較）テンプレート.xlt";

        /// <summary>エコ安全運転指導書（グラフ比較）ファイル名接頭辞</summary>
        public const string PRE_FILE_NAME_ECORANKING_GRAPH_REPORT = "エコ安全運転指導書（グラフ比較）";

        /// <summary>Excelファイル拡張子</summary>
        public const string SUFFIX_EXCEL = ".xls";

        /// <summary>PNGファイル拡張子</summary>
        public const string SUFFIX_PNG = ".png";

        /// <summary>イベント動画ファイル名</summary>
        public const string EVT_FILENAME = "Video.dat";

        /// <summary>トリガー音声ファイル名</summary>
        public const string WAV_FILENAME_TRIGGER = "Voice.dat";

        /// <summary>音声ファイル名1</summary>
        public const string WAV_FILENAME_J2K = "Voice1.dat";

        /// <summary>音声ファイル名2</summary>
        public const string WAV_FILENAME_K2J = "Voice2.dat";

        /// <summary>音声ファイル名3</summary>
        public const string WAV_FILENAME_J = "Voice3.dat";

        /// <summary>案内音声ファイル名</summary>
        public const string WAV_FILENAME_GUIDANCE = "GUIDANCE.DAT";

        /// <summary>セキュリティファイル名</summary>
        public const string SECURITY_FILENAME = "security.dat";

        /// <summary>設定情報ファイル名</summary>
        public const string SETINF_FILENAME = "SETINF.DAT";

        /// <summary>動画ファイル名接頭辞</summary>
        public const char MOVIE_FILENAME_PRE = 'M';

        /// <summary>ファームウェアファイル名検索パターン</summary>
        public const string FIRMINFO_FILENAME_PTN = "firminfo*.dat";

        #endregion

        #region ----- デジタコ利用有無の表示名称【G120-WebDB管理シート対応】 -----

        /// <summary>
        /// デジタコ利用有無
        /// </summary>
        public enum DigitachoUse
        {
            /// <summary>0.デジタコを使用しない</summary>
            NotUse = 0,
            /// <summary>1.デジタコを使用する</summary>
            Use = 1,
            /// <summary>2.危険挙動のみデジタコを使用する</summary>
            Only = 2
        }

        #endregion

        /// <summary>
        /// Gセンサの値の最大値
        /// </summary>
        public static float G_VALUE_MAX = 7.999f;

        /// <summary>
        /// Gセンサの値の最小値
        /// </summary>
        public static float G_VALUE_MIN = -7.999f;

        /// <summary>
        /// Ｇセンサの値×１０００
        /// </summary>
        public static float G_VALUE_MUL = 1000;


        /// <summary>
        /// 運転状態フラグー不明ビット
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_UNKNOWN = 0;

        /// <summary>
        /// 運転状態フラグー発進加速ビット
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_STARTACCEL = 1;

        /// <summary>
        /// 運転状態フラグー減速強ビット
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_BRAKE_STRONG = 2;

        /// <summary>
        /// 運転状態フラグー減速弱ビット
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_BRAKE_WEAK = 4;

        /// <summary>
        /// 運転状態フラグービット右ハンドル
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_HANDLE_RIGHT = 8;

        /// <summary>
        /// 運転状態フラグービット左ハンドル
        /// </summary>
        public static ushort OPERATION_CONDITION_MASK_HANDLE_LEFT = 16;

        /// <summary>
        /// D1疲労走行のデフォルトのラベルデータ
        /// </summary>
        public static string D1_LABEL_EMPTY_VALUE = "D1";

        /// <summary>
        /// D2疲労走行のデフォルトのラベルデータ
        /// </summary>
        public static string D2_LABEL_EMPTY_VALUE = "D2";

        /// <summary>
        /// D3運転情報ビットのデフォルトのラベルデータ
        /// </summary>
        public static string D3_LABEL_EMPTY_VALUE = "D3";

        /// <summary>
        /// D4運転情報ビットのデフォルトのラベルデータ
        /// </summary>
        public static string D4_LABEL_EMPTY_VALUE = "D4";

        #region ----- メモリカードサイズ（ローソクデータ） -----

        /// <summary>
        /// サイズ512MB(実際は483M)
        /// </summary>
        public static int SIZE_512MB = 487;

        /// <summary>
        /// サイズ1GB(実際は940M)
        /// </summary>
        public static int SIZE_1GB = 942;

        /// <summary>
        /// サイズ2GB(実際は1912M)
        /// </summary>
        public static int SIZE_2GB = 1914;

        /// <summary>
        /// サイズ4GB(実際は3765M)
        /// </summary>
        public static int SIZE_4GB = 3768;

        /// <summary>
        /// サイズ8GB(実際は7667M)
        /// </summary>
        public static int SIZE_8GB = 7669;

        /// <summary>
        /// サイズ16GB(実際は15418M)
        /// </summary>
        public static int SIZE_16GB = 15441;

        /// <summary>
        /// サイズ32GB(実際は30875M)
        /// </summary>
        public static int SIZE_32GB = 30924;

        #endregion

        #region ----- メモリカードサイズ（ダミーデータ） -----

        /// <summary>
        /// サイズ1GB(実際は940M)　ここに入る値は、この値より大きい　to1945
        /// </summary>
        public static int SIZE_1GB_DUMMY = 502;

        /// <summary>
        /// サイズ2GB(実際は1912M)　ここに入る値は、この値より大きい　to3878
        /// </summary>
        public static int SIZE_2GB_DUMMY = 1474;

        /// <summary>
        /// サイズ4GB(実際は3765M)　ここに入る値は、この値より大きい　to7546
        /// </summary>
        public static int SIZE_4GB_DUMMY = 3328;

        /// <summary>
        /// サイズ8GB(実際は7667M)　ここに入る値は、この値より大きい　to15444
        /// </summary>
        public static int SIZE_8GB_DUMMY = 7168;

        /// <summary>
        /// サイズ16GB(実際は15418M)　ここに入る値は、この値より大きい　to30962
        /// </summary>
        public static int SIZE_16GB_DUMMY = 15001;

        /// <summary>
        /// サイズ32GB(実際は30875M)　ここに入る値は、この値より大きい　to62140
        /// </summary>
        public static int SIZE_32GB_DUMMY = 30484;

        #endregion

        #region ----- メモリカードサイズG400（ダミーデータ） -----

        /// <summary>
        /// サイズ1024MB(実際は940M)
        /// </summary>
        public static int SIZE_1GB_DUMMY_G400 = 100;

        /// <summary>
        /// サイズ2048MB(実際は1912M)
        /// </summary>
        public static int SIZE_2GB_DUMMY_G400 = 400;

        /// <summary>
        /// サイズ4096MB(実際は3765M)
        /// </summary>
        public static int SIZE_4GB_DUMMY_G400 = 2000;

        /// <summary>
        /// サイズ8192MB(実際は7667M)
        /// </summary>
        public static int SIZE_8GB_DUMMY_G400 = 4000;

        /// <summary>
        /// サイズ16384MB(実際は15418M)
        /// </summary>
        public static int SIZE_16GB_DUMMY_G400 = 8000;

        /// <summary>
        /// サイズ32768MB(実際は30875M)
        /// </summary>
        public static int SIZE_32GB_DUMMY_G400 = 16000;

        #endregion

        /// <summary>
        /// ログインのユーザー権限　閲覧のみ
        /// </summary>
        public static string LOGIN_USER_AUTHORITY_READ = "乗務員モード（画像参照制限あり）";

        /// <summary>
        /// ログインのユーザー権限　閲覧のみ（ドライバのみ）
        /// </summary>
        public static string LOGIN_USER_AUTHORITY_DRIVER_READ = "乗務員モード";

        /// <summary>
        /// ログインのユーザー権限　閲覧編集
        /// </summary>
        public static string LOGIN_USER_AUTHORITY_READWRITE = "管理者モード（画像参照制限あり）";

        /// <summary>
        /// ログインのユーザー権限　閲覧編集（画像参照制限あり）
        /// </summary>
        public static string LOGIN_USER_AUTHORITY_READWRITE_READ = "管理者モード";

        /// <summary>
        /// ログインのユーザー権限　システム管理者
        /// </summary>
        public static string LOGIN_USER_AUTHORITY_SYSTEM = "システム管理者モード";

        /// <summary>
        /// メニュー　メモリカードリーダー
        /// </summary>
        public static string MENU_READMEMORY = "メモリカード読み込み";

        /// <summary>
        /// メニュー　メモリカードメニュー
        /// </summary>
        public static string MENU_MEMORYCARD = "メモリカードメニュー";

        /// <summary>
        /// メニュー　画像解析メニュー
        /// </summary>
        public static string MENU_PICTURE_ANALIZE = "画像解析メニュー";

        /// <summary>
        /// メニュー　エコ安全運転
        /// </summary>
        public static string MENU_ECO = "エコ安全運転支援メニュー";

        /// <summary>
        /// メニュー　運行管理
        /// </summary>
        public static string MENU_DRIVING_CONTROL = "運行管理支援メニュー";

        /// <summary>
        /// メニュー　システム管理
        /// </summary>
        public static string MENU_SYSTEM = "システム管理メニュー";

        /// <summary>
        /// メニュー　管理メニュー
        /// </summary>
        public static string MENU_MANAGE = "管理メニュー";

        /// <summary>
        /// メニュー　デジタコ利用者ソフトウェア
        /// </summary>
        public static string MENU_DIGITACHO = "デジタコ利用者ソフトウェア";

        /// <summary>
        /// メニュー　運転日報作成メニュー
        /// </summary>
        public static string MENU_DAILY_REPORT = "運転日報作成メニュー";

        /// <summary>
        /// メニュー　マイノート
        /// </summary>
        public static string MENU_MYNOTE = "マイノート";

        /// <summary>
        /// メニュー　ログアウト
        /// </summary>
        public static string MENU_LOGOUT = "ログアウト";

        /// <summary>
        /// メニュー　ログイン
        /// </summary>
        public static string MENU_LOGIN = "ログイン";

        #region ----- 燃料改善のDB格納の定数 -----

        /// <summary>
        /// 燃料改善_DB格納用ガソリン
        /// </summary>
        public static string FUELNAME_GASOLINE = "ガソリン";

        /// <summary>
        /// 燃料改善_DB格納用軽油
        /// </summary>
        public static string FUELNAME_DIESEL = "軽油";

        /// <summary>
        /// 燃料改善_DB格納用LPG
        /// </summary>
        public static string FUELNAME_LPG = "LPG";

        /// <summary>
        /// 燃料改善_DB格納用ガソリンの番号
        /// </summary>
        public static int FUELNO_GASOLINE = 0;

        /// <summary>
        /// 燃料改善_DB格納用軽油の番号
        /// </summary>
        public static int FUELNO_DIESEL = 1;

        /// <summary>
        /// 燃料改善_DB格納用LPGの番号
        /// </summary>
        public static int FUELNO_LPG = 2;

        #endregion

        /// <summary>
        /// デフォルトのログインコード
        /// </summary>
        public static string DEFAULT_LOGINCODE = "00000000";

        #region ----- エコ利用有無の表示名称【G120-WebDB管理シート対応】 -----

        /// <summary>
        /// エコ利用有無
        /// </summary>
        public enum DailyReportUse
        {
            /// <summary>0.日報機能を使用しない</summary>
            NotUse = 0,
            /// <summary>1.日報機能を使用する</summary>
            Use = 1
        }

        #endregion

        #region 定数（G580で追加）

        /// <summary>
        /// RPMの最大値
        /// </summary>
        public const int MAX_ENGINE_SPEED = 10000;

        /// <summary>
        /// 除外違反No.
        /// </summary>
        public const int EXCLUDE_VIOLATION_NO = 7;

        /// <summary>
        /// 道路情報コメント種別No.
        /// </summary>
        public const int COMMENT_KIND_NO = 8;

        /// <summary>
        /// JSON形式のルート案内結果ファイルを書き出す先のディレクトリ名
        /// </summary>
        public const string TRIASOUTPUT_DIRNAME_BASE = "TRIAS";

        #endregion

        #region ----- エコ安全運転指導書の定数 -----

        /// <summary>年度種別：今年度</summary>
        public const int FISCAL_YEARS_TYPE_NOW = 0;

        /// <summary>年度種別：前年度</summary>
        public const int FISCAL_YEARS_TYPE_PRE = 1;

        /// <summary>数値比較の表題：加点方式</summary>
        public const string ECORANKING_NUMERIC_TITLE1 = "＜総合＞エコ・安全運転指導書：加点方式";

        /// <summary>数値比較の表題：減点方式（単位距離当り）</summary>
        public const string ECORANKING_NUMERIC_TITLE2 = "＜総合＞エコ・安全運転指導書：減点方式（単位距離当り）";

        /// <summary>数値比較の表題：減点方式（単位時間当り）</summary>
        public const string ECORANKING_NUMERIC_TITLE3 = "＜総合＞エコ・安全運転指導書：減点方式（単位時間当り）";

        /// <summary>グラフ比較の表題：加点方式</summary>
        public const string ECORANKING_GRAPH_TITLE1 = "＜総合＞エコ・安全運転指導書：加点方式";

        /// <summary>グラフ比較の表題：減点方式（単位距離当り）</summary>
        public const string ECORANKING_GRAPH_TITLE2 = "＜総合＞エコ・安全運転指導書：減点方式（単位距離当り）";

        /// <summary>グラフ比較の表題：減点方式（単位時間当り）</summary>
        public const string ECORANKING_GRAPH_TITLE3 = "＜総合＞エコ・安全運転指導書：減点方式（単位時間当り）";

        /// <summary>ランク毎の最高点</summary>
        public static readonly float[] MAX_MARK = { 100f, 89f, 79f, 59f, 39f };

        /// <summary>ランク毎の表示色</summary>
        public static readonly Color[] COLOR_RANK =
            {
            Color.FromArgb(200, 200, 255),
            Color.FromArgb(200, 255, 200),
            Color.FromArgb(255, 255, 200),
            Color.FromArgb(255, 228, 200),
            Color.FromArgb(255, 200, 200) };

        /// <summary>
        /// エコ安全運転指導書の期間種別
        /// </summary>
        public enum EcoRankingExcel_PeriodType
        {
            /// <summary>日</summary>
            Day = 0,
            /// <summary>月</summary>
            Month = 1,
            /// <summary>年</summary>
            Year = 2
        }

        #endregion

        #region ----- 録画モード・外部ツールの定数 -----

        /// <summary>録画モード（高画質）のフレームレート</summary>
        public const float REC_MODE_FPS_HQ = 28f;

        /// <summary>録画モード（標準）のフレームレート</summary>
        public const float REC_MODE_FPS_NOMAL = 28f;

        /// <summary>録画モード（長時間）のフレームレート</summary>
        public const float REC_MODE_FPS_LONG_REC = 28f;

        /// <summary>テーブル再計算ツールの実行ファイル名</summary>
        public static string RECALCULATETABLEEXE = "RecalculateTable.exe";

        /// <summary>ffmpegの実行ファイル名</summary>
        public static string FFMPEGEXE = "ffmpeg.exe";

        /// <summary>AAC音声ファイル名</summary>
        public static string AACSOUND_FILE = "sound.dat";

        /// <summary>WAV音声ファイル名</summary>
        public static string WAVSOUND_FILE = "sound.wav";

        /// <summary>チャンネル1一時ファイル名</summary>
        public static string CHANNEL1_TMP_FILE = "channel1.dat";

        /// <summary>チャンネル2一時ファイル名</summary>
        public static string CHANNEL2_TMP_FILE = "channel2.dat";

        /// <summary>チャンネル1のMP4ファイル名</summary>
        public static string CHANNEL1_MP4_FILE = "channel1.mp4";

        /// <summary>チャンネル2のMP4ファイル名</summary>
        public static string CHANNEL2_MP4_FILE = "channel2.mp4";

        /// <summary>
        /// 録画モード
        /// </summary>
        public enum RecMode
        {
            /// <summary>高画質</summary>
            HighQuality = 0,
            /// <summary>標準</summary>
            Nomal = 1,
            /// <summary>長時間</summary>
            LongRec = 2
        }

        #endregion

        /// <summary>
        /// 対象種別
        /// </summary>
        public enum TargetType
        {
            /// <summary>共通</summary>
            Common = 0,
            /// <summary>業務用12</summary>
            Gyomu12 = 1
        }

        /// <summary>
        /// 動作形態
        /// </summary>
        public enum Types
        {
            /// <summary>ネットワーク</summary>
            Network = 0,
            /// <summary>スタンドアロン</summary>
            Standalone = 1
        }
    }
}
