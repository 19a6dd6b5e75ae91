/*
 * Runs the main window's lifecycle: startup setup, a first-show prompt, an update notice and
 * shutdown. The constructor creates a named mutex and records the UI culture. frmMain_Load fills
 * empty storage paths with defaults and copies the viewer settings into the setting* fields. It
 * then sets up the meters, chart, map and zoom list, registers for session notifications and
 * starts the version check. frmMain_Shown follows Load, and the version-check callback may arrive
 * at any later time. frmMain_FormClosing writes the setting* fields back to Settings, saves them
 * and deletes the temporary folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        #region 定数

        /// <summary>セッション状態の変更通知(ロック・リモート操作)</summary>
        private const int WM_WTSSESSION_CHANGE = 0x02B1;

        /// <summary>自セッションの通知のみ受け取る</summary>
        private const int NOTIFY_FOR_THIS_SESSION = 0;

        /// <summary>この幅以下の映像(長時間録画)は字幕を小さくする</summary>
        private const int LONG_MODE_IMAGE_WIDTH = 640;

        #endregion

        #region メンバ変数

        /// <summary>設定・バックアップ・クリーンアップの排他</summary>
        private Mutex mutex;

        /// <summary>読み込んだ記録データ</summary>
        private CardData cardData;

        /// <summary>画面モード</summary>
        private CommonConst.DispMode dispMode = CommonConst.DispMode.Init;

        /// <summary>一覧の選択変更イベントを抑止する</summary>
        private bool isLoading;
        private bool tabTmpIsLoading;
        private bool isSelectRowChanging;

        /// <summary>グラフ上でマウスが押されている</summary>
        private bool isMouseDown;
        private CommonConst.PlayStatus tmpPlayStatus;

        /// <summary>全画面ダイアログを閉じてよいか</summary>
        private bool isFullscreenClosing = true;
        private FullscreenDialog dialogFullscreen;

        /// <summary>地図の別ウィンドウ</summary>
        private CustomDialog webMapForm;
        private bool isMapVisible = true;
        private bool isMapZoomAndCenter;

        /// <summary>動画の切り出し</summary>
        private FfmpegUtil ffmpegMovieCut = new FfmpegUtil();

        /// <summary>画面の言語(バックグラウンド処理へ引き継ぐ)</summary>
        private CultureInfo cultureInfo;

        /// <summary>日時の書式</summary>
        private CultureInfo dateTimeCultureInfo = new CultureInfo("en-US");
        private string dateFormat;
        private string tabDateFormat;

        /// <summary>速度の単位</summary>
        private SpeedMeterType speedMeter;

        /// <summary>ビューア設定</summary>
        private int settingLanguage;
        /// <summary>
        /// These five fields are read from Settings in frmMain_Load and written back in
        /// frmMain_FormClosing, so any value changed in them during the session is the one saved on
        /// exit.
        /// </summary>
        private int settingDateFormat;
        private int settingTimeZone;
        private int settingSummerTime;
        private int settingSpeedMeter;

        /// <summary>ビューア設定の変更により再起動する</summary>
        internal bool isRestart;

        /// <summary>イベント一覧の種別表示フォント</summary>
        private Font fontEventDetectType = FontUtil.GetFontEurostileBold(9F);

        /// <summary>バージョンチェック</summary>
        private VersionCheck versionCheck;

        #endregion

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // The mutex is named after the entry assembly's full name, so other processes running
            // the same assembly open the same named lock; false means it is not owned when
            // created.
            mutex = new Mutex(false, Assembly.GetEntryAssembly().FullName);
            cultureInfo = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// 画面ロード:保存された設定を反映する
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Settings.Default is one shared instance, and the changes made below are stored
                // only when Save is called in frmMain_FormClosing.
                Settings settings = Settings.Default;

                // 保存先の初期値
                if (string.IsNullOrEmpty(settings.pathBackup)) settings.pathBackup = CommonConst.DIR_PATH_BACKUP;
                // Each path is replaced only when it is null or empty, so a path the user has set
                // is kept.
                if (string.IsNullOrEmpty(settings.pathFilePC)) settings.pathFilePC = CommonConst.DIR_PATH_FILEPC;
                if (string.IsNullOrEmpty(settings.pathDirSnapShot)) settings.pathDirSnapShot = CommonConst.DIR_PATH_SNAPSHOT;
                if (string.IsNullOrEmpty(settings.pathDirCut)) settings.pathDirCut = CommonConst.DIR_PATH_CUT;
                if (string.IsNullOrEmpty(settings.pathDirGoogleEarth)) settings.pathDirGoogleEarth = CommonConst.DIR_PATH_GOOGLEEARTH;

                // ビューア設定
                settingLanguage = settings.iniLanguage;
                settingDateFormat = settings.iniDateFormat;
                settingTimeZone = settings.iniTimeZone;
                settingSummerTime = settings.iniSummerTime;
                settingSpeedMeter = settings.iniSpeedMeter;

                // The stored integer is cast to DateFormatType and used as the key into two format
                // tables. If this or any later step throws, control jumps to the catch, and the
                // map, zoom list, session registration and version check below are skipped.
                dateFormat = DateFormatTypeUtil.DateTimeFormatDotList[(DateFormatType)settings.iniDateFormat];
                tabDateFormat = DateFormatTypeUtil.DateTimeFormatHyphenList[(DateFormatType)settings.iniDateFormat];

                // 速度メーター(km/h か MPH の一方を表示)
                speedMeter = (SpeedMeterType)settings.iniSpeedMeter;
                // Exactly one analog meter is visible: KMH shows sMeterAnalog, and every other
                // value shows sMeterMPHAnalog.
                sMeterAnalog.Visible = speedMeter == SpeedMeterType.KMH;
                sMeterMPHAnalog.Visible = speedMeter != SpeedMeterType.KMH;

                // 速度・サークルチャートの表示
                btnSpeed.Checked = settings.dispSpeed;
                btnCircleChart.Checked = settings.dispCircleChart;

                // サークルチャートの最大G
                Image imageNormal, imagePush;
                // The button images are chosen for the same stored maximum G that is given to the
                // circle chart, so the button and the chart agree.
                GetMaxGImage(settings.dispMaxG, out imageNormal, out imagePush);
                circleChart.MaxG = settings.dispMaxG;
                btnMaxG.Image = imageNormal;
                btnMaxG.ImagePushed = imagePush;

                // 地図
                webMapControl.SetLanguage(settingLanguage);
                webMapControl.SetCenter(settings.iniMapCenterLat, settings.iniMapCenterLng);
                webMapControl.SetZoom(settings.iniMapZoom);

                // ズーム倍率(×1.0～×5.0)
                DataTable tblZoom = new DataTable();
                // This fills rows 1.0 through 5.0 in steps of 1. With ValueMember set to "Value",
                // the combo's SelectedValue is a double.
                tblZoom.Columns.Add("Value", typeof(double));
                for (int i = 1; i <= 5; i++)
                {
                    tblZoom.Rows.Add((double)i);
                }
                cmbZoom.DataSource = tblZoom;
                cmbZoom.ValueMember = "Value";

                // ボタン制御
                Text = CommonConst.FMT_FORM_TITLE_DEFAULT;
                // These start disabled because cardData is still null at this point.
                btnSave.Enabled = false;
                tsmiSaveAs.Enabled = false;
                tsmiBackupBackup.Enabled = false;
                UpdateTopButtons();

                // セッション変更通知(Windows のみ)
                try
                {
                    // Registration lets this window receive WM_WTSSESSION_CHANGE messages. Its
                    // return value is ignored. Only a missing DLL or entry point is swallowed, so
                    // load continues on systems without wtsapi32.
                    WTSRegisterSessionNotification(Handle, NOTIFY_FOR_THIS_SESSION);
                }
                catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                }

                // バージョンチェック開始
                versionCheck = new VersionCheck();
                // The handler is attached before Start so that completion is not missed.
                versionCheck.DownloadFileCompleted += versionCheck_DownloadFileCompleted;
                versionCheck.Start();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                // On failure the message is logged as a warning, the exception is logged at debug
                // level and the user is shown the message. The form still opens with whatever was
                // set up before the exception.
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 画面表示:初回起動時はビューア設定を表示する
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Shown fires once, after Load, when the form is first displayed. DispViewerSettings
            // runs only when the dispViewerSettings setting is true.
            if (Settings.Default.dispViewerSettings)
            {
                DispViewerSettings();
            }
        }

        /// <summary>
        /// バージョンファイル取得完了:サーバーの方が新しければダウンロードサイトを案内する
        /// </summary>
        private void versionCheck_DownloadFileCompleted(VersionCheck sender)
        {
            // IsNewVersion は自バージョンがサーバー以上(更新不要)のとき true
            if (IsDisposed || sender.IsNewVersion(AppUtil.FileVerInfo))
            {
                // The form may already be disposed when the download finishes. In that case, or
                // when no update is needed, this returns without prompting.
                return;
            }
            if (MessageBox.Show(this, string.Format(Resources.MessageBoxNewVersion, CommonConst.APP_TITLE), Resources.MessageBoxAnnouncementTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // Process.Start hands the site address to the shell, which opens it in the default
                // handler.
                Process.Start(CommonConst.URL_DOWNLOAD_SITE);
            }
        }

        /// <summary>
        /// 画面を閉じる:設定を保存し、一時フォルダを削除する
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 破棄中の一覧の選択解除で再生を始めない
            isLoading = true;
            try
            {
                // versionCheck is null if Load threw before creating it, hence the
                // null-conditional call.
                versionCheck?.Cancel();
                // Playback is stopped before the temporary folder is deleted below.
                playMoviePanel.Stop();
                try
                {
                    // This undoes the registration made in frmMain_Load while Handle is still
                    // valid. Missing-DLL errors are ignored as they were at load.
                    WTSUnRegisterSessionNotification(Handle);
                }
                catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                }

                Settings settings = Settings.Default;
                // Saving this shared instance also stores the default paths filled in during
                // frmMain_Load.
                settings.iniLanguage = settingLanguage;
                settings.iniDateFormat = settingDateFormat;
                settings.iniTimeZone = settingTimeZone;
                settings.iniSummerTime = settingSummerTime;
                settings.iniSpeedMeter = settingSpeedMeter;
                settings.Save();

                // The folder is deleted recursively. A failure here, or in Save above, is only
                // logged. e.Cancel is never set, so the form closes anyway. If Save throws, the
                // deletion is skipped.
                if (Directory.Exists(CommonConst.DIR_PATH_TMP))
                {
                    Directory.Delete(CommonConst.DIR_PATH_TMP, true);
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
            }
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
        }

        private void frmMain_Deactivate(object sender, EventArgs e)
        {
        }
    }
}
