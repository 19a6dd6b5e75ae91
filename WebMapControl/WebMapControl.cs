/*
 * Hosts a WebView2 map page and drives it by calling JavaScript functions, while keeping copies of
 * the car position, route points, markers and view settings. On load it checks for the WebView2
 * runtime, offers to run the installer when it is absent, then creates the browser environment.
 * The page answers with web messages. A start-up result sets the state and, on success, replays
 * stored view settings, any deferred route and markers, and the car. Any other message is taken as
 * a marker id and raised as MarkerClick. Every script call is skipped while the state is None or
 * the browser core is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace WebMapControl
{
    // 実装コントロール
    [ComVisible(true)]
    public class WebMapControl : UserControl
    {
        // ユーザイベント
        #region EventHandler
        /// <summary>
        /// クリック時のコード
        /// </summary>
        /// <param name="sender">送信者 オブジェクト</param>
        /// <param name="e">イベント データ</param>
        public delegate void MarkerClickHandler(object sender, MapEventArgs e);
        /// <summary>
        /// 隠すボタンが押された時のコードを保持するイベント ハンドラ
        /// </summary>
        /// <param name="sender">送信者 オブジェクト</param>
        /// <param name="e">イベント データ</param>
        public delegate void HideClickHandler(object sender, EventArgs e);
        /// <summary>
        /// ポップアップボタンが押された時のコードを保持するイベント ハンドラ
        /// </summary>
        /// <param name="sender">送信者 オブジェクト</param>
        /// <param name="e">イベント データ</param>
        public delegate void PopupClickHandler(object sender, EventArgs e);

        /// <summary>
        /// マーカーがクリックされた場合に発生するイベントです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("マーカーがクリックされた場合に発生するイベントです。")]
        public event MarkerClickHandler MarkerClick;

        /// <summary>
        /// 非表示ボタンがクリックされた場合に発生するイベントです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("非表示ボタンがクリックされた場合に発生するイベントです。")]
        public event HideClickHandler HideClick;

        /// <summary>
        /// ポップアップボタンがクリックされた場合に発生するイベントです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("ポップアップボタンがクリックされた場合に発生するイベントです。")]
        public event PopupClickHandler PopupClick;
        #endregion EventHandler



        #region プロパティ

        /// <summary>
        /// 現在の地図の状態を取得する。
        /// </summary>
        /// <returns>状態enum</returns>
        public MapState CurrentMapState
        {
            get
            {
                // Only OnHtmlInitialize sets this to Run or None, and Reload sets it to Reading
                // for a time.
                return currentMapState;
            }
        }

        /// <summary>
        /// 現在地点
        /// </summary>
        private readonly MapPoint currentPoint = new MapPoint();

        /// <summary>
        /// 最終ポイント
        /// </summary>
        private readonly MapPoint lastPolyPoint = new MapPoint();

        /// <summary>
        /// ポリライン座標
        /// </summary>
        private readonly List<MapPoint> polyList = new List<MapPoint>();
	
        /// <summary>
        /// マーカー一覧
        /// </summary>
        private readonly OrderedDictionary markerList = new OrderedDictionary();



        /// <summary>
        /// 地図初期表示時のCenterLat
        /// </summary>
        private decimal? iniCenterLat;

        /// <summary>
        /// 地図初期表示時のCenterLng
        /// </summary>
        private decimal? iniCenterLng;

        /// <summary>
        /// 地図初期表示時のMapTypeId
        /// </summary>
        private string iniMapTypeId;

        /// <summary>
        /// 地図初期表示時のZoom
        /// </summary>
        private int? iniZoom;

        /// <summary>
        /// 地図初期表示時のDispBalloon
        /// </summary>
        private bool? iniDispBalloon;

        /// <summary>
        /// 地図初期表示時のLanguageCode
        /// </summary>
        private int? iniLanguage;

        /// <summary>
        /// ブラウザ初期化完了フラグ
        /// </summary>
        private bool flgInit;

        /// <summary>
        /// ブラウザ初期化完了時描画用フラグ
        /// </summary>
        private bool flgPoly;

        /// <summary>
        /// ブラウザ初期化完了時描画用フラグ
        /// </summary>
        private bool flgMarker;

        /// <summary>
        /// 現在の地図の状態
        /// </summary>
        private MapState currentMapState = MapState.None;
        
        /// <summary>
        ///  Webブラウザランタイムの情報
        /// </summary>
        private string RuntimeInfo = null;


        /// <summary>
        /// Microsoft.Web.WebView2.Browserコンポーネント
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;


        /// <summary>
        /// コントロール描画のURL
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [DefaultValue(@"Resource\index.html")]
        [Description("コントロールに表示されるURLのリソースパスです。")]
        public string UrlFilePath
        {
            get { return urlFilePath; }
            set { urlFilePath = value; }
        }
        /// <summary>
        /// The default matches the DefaultValue attribute, so the designer does not serialise the
        /// property unless it is changed.
        /// </summary>
        private string urlFilePath = @"Resource\index.html";

        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public WebMapControl()
        {
            // Creates webView and wires its Load and WebMessageReceived events, so it must run
            // before anything touches webView.
            InitializeComponent();
            webView.NavigationCompleted += webView_NavigationCompleted;
         }

        private void webView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            //Webview2再描画対策
            //ReSourceを親ディレクトリにあるものを参照させる
            string url = @"file://" + Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + @"\ResTempl\index.html";
            webView.Source = new Uri(url);
            // Asks the DevTools protocol to clear the HTTP cache, so later loads fetch the page
            // files anew instead of from cache.
            webView.CoreWebView2.CallDevToolsProtocolMethodAsync("Network.clearBrowserCache", "{}");
        }

        /// <summary>
        /// 例外処理イベント
        /// </summary>
        /// <param name="sender">送信者 オブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled suppresses the default script-error report for the HTML
            // element.
            e.Handled = true;
        }
        #endregion

        /// <summary>
        ///  runtimeの配置パス
        /// </summary>
        public static readonly string RUNTIME_PATH = Path.GetDirectoryName(Application.ExecutablePath) + @"\MicrosoftEdgeWebview2Setup.exe";

        //ランタイム関連
        /// <summary>
        /// コントロール読込完了イベント
        /// </summary>
        /// <param name="sender">送信者 オブジェクト</param>
        /// <param name="e">イベント データ</param>
        private async void WebMapControl_Load(object sender, EventArgs e)
        {
            // GetAvailableBrowserVersionString throws when no WebView2 runtime is installed, so
            // the catch block is the runtime-missing path; any other failure there also lands in
            // it.
            try
            {
                RuntimeInfo = global::Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch
            {
                // Yes runs the installer and then continues to environment creation. No abandons
                // loading, which leaves the browser core null, so every later invokeScript returns
                // null.
                if (MessageBox.Show(global::WebMapControl.Properties.Resources.MsgBoxWebView2Rutime, global::WebMapControl.Properties.Resources.MsgBoxWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The installer at RUNTIME_PATH, in the host executable's folder, is started
                    // with the /install switch.
                    string arg = String.Format("/install");
                    // Blocks the UI thread until the installer process exits, so the window does
                    // not respond during installation.
                    StartComandline(RUNTIME_PATH, arg);
                }
                else
                {
                    return;
                }
            }


            // A fixed folder under the user's local application data holds the browser's cache and
            // profile. It persists across runs, and every instance of this control uses the same
            // folder.
            string userDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DR_Viewer_I16";
            // Passing null as the browser folder makes WebView2 use the installed runtime.
            var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
            // After this await, the control's CoreWebView2 is created and bound to the
            // environment.
            await webView.EnsureCoreWebView2Async(env);
            if (webView.CoreWebView2 != null)
            {
                // This is the first navigation, to a blank page that needs no network. Its
                // completion fires webView_NavigationCompleted, which switches to the local
                // ResTempl page.
                webView.Source = new Uri("about:blank");
            }
        }

        #region JS関数(Webから呼ばれる)
        /// <summary>
        /// JSから呼ばれるコールバック関数(起動完了用)
        /// </summary>
        /// <param name="ret"></param>
        public void OnHtmlInitialize(string ret)
        {
            bool initRes = false;
            // Only text that bool.TryParse reads as true (any casing) counts as success.
            // Unparsable text is treated like false.
            if (bool.TryParse(ret, out initRes) && initRes == true)
            {
                // Run must be set before MapUpdate, because invokeScript does nothing while the
                // state is None.
                currentMapState = MapState.Run;
                MapUpdate();
            }
            else
            {
                // On failure the map stays inert: with state None every script call returns null
                // and nothing is replayed.
                currentMapState = MapState.None;
            }
        }

        /// <summary>
        /// JSから呼ばれるコールバック関数(クリック用)
        /// </summary>
        public void OnClick(string id)
        {
            // Ids not in markerList are ignored, so a web message that is not a stored marker id
            // raises no event.
            if (markerList.Contains(id))
            {
                var data = ((MapPoint)markerList[id]);
                // NORMAL markers are reported with their trip and chapter positions, and all other
                // types with their event position. The positions that do not apply arrive as -1 in
                // MapEventArgs.
                if (data.Marker == MarkerType.NORMAL)
                {
                    MarkerClick?.Invoke(this, new MapEventArgs(id, data.Marker, data.TripIndex, data.ChapterIndex));
                }
                else
                {
                    MarkerClick?.Invoke(this, new MapEventArgs(id, data.Marker, data.EventIndex));
                }
            }
        }

        /// <summary>
        /// JSから呼ばれるコールバック関数(非表示ボタン用)
        /// </summary>
        public void OnHideClick()
        {
            HideClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// JSから呼ばれるコールバック関数(ポップアップボタン用)
        /// </summary>
        public void OnPopupClick()
        {
            PopupClick(this, EventArgs.Empty);
        }

        #endregion

        #region 地図操作
        /// <summary>
        /// 地図表示をリロードする。
        /// </summary>
        public void Reload()
        {
            // Without a network connection the call does nothing: no view is saved and the browser
            // is not refreshed.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                // The previous state is kept so it can be restored if reading the current view
                // throws.
                MapState currentState = currentMapState;
                // Reading is not None, so invokeScript still sends scripts while the view is being
                // read.
                currentMapState = MapState.Reading;
                try
                {
                    // ズーム用にしばらく留置する。
                    decimal? tempLat = GetCenterLat();
                    decimal? tempLng = GetCenterLng();
                    // The center is stored only when both coordinates parse, so a half-read center
                    // never replaces the previous one.
                    if (tempLat.HasValue && tempLng.HasValue)
                    {
                        iniCenterLat = tempLat.Value;
                        iniCenterLng = tempLng.Value;
                    }
                    // The map type is stored without a check. Init later ignores it if it is null
                    // or empty.
                    iniMapTypeId = GetMapTypeId();
                    int? tempZoom = GetZoom();
                    // Zoom and balloon are overwritten only when a value was read; otherwise the
                    // last stored setting is kept.
                    if (tempZoom.HasValue)
                    {
                        iniZoom = tempZoom.Value;
                    }
                    bool? tempDisp = GetDispBalloon();
                    if (tempDisp.HasValue)
                    {
                        iniDispBalloon = tempDisp.Value;
                    }
                }
                catch
                {
                    // On any failure the saved state is restored. On success the state stays
                    // Reading until the page reports start-up again.
                    currentMapState = currentState;
                }
                // Clearing flgInit makes the next MapUpdate run Init, which reapplies the stored
                // center, type, zoom, balloon and language. The reloaded page is empty, so the
                // stored route and markers are drawn again too.
                flgInit = false;
                flgPoly = polyList.Count > 0;
                flgMarker = markerList.Count > 0;

                webView.Reload();
            }
        }

        /// <summary>
        /// カスタムコントロールの表示を削除する
        /// </summary>
        public void RemoveCustomControl()
        {
            invokeScript("removeCustomControl");
        }

        /// <summary>
        /// カスタムコントロールの表示を行う
        /// </summary>
        public void SetCustomControl()
        {
            invokeScript("setCustomControl");
        }
        #endregion

        #region 走行状態
        /// <summary>
        /// ポリライン用の座標追加
        /// </summary>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        public void AddPolyPoint(double lat, double lng)
        {
            // A point is dropped only when both coordinates are exactly 0. A point with just one
            // zero coordinate is kept.
            if (lat != 0 || lng != 0)
            {
                if (polyList.Count > 0)
                {
                    MapPoint data = polyList.Last();
                    // A repeat of the last point is dropped: adding (35.1, 139.2) twice in a row
                    // keeps one copy.
                    if (lat == data.Lat && lng == data.Lng)
                    {
                        return;
                    }
                }
                // A return to the point before last is also dropped. With [A, B], adding A or B
                // leaves the list unchanged, which stops A-B-A back-and-forth.
                if(polyList.Count > 1)
                {
                    MapPoint data = polyList[polyList.Count - 2];
                    if (lat == data.Lat && lng == data.Lng)
                    {
                        return;
                    }
                }
                // Points are only stored here; nothing reaches the map until DrawPolyline sends
                // them.
                polyList.Add(new MapPoint(lat, lng));
            }
        }

        /// <summary>
        /// 座標をすべて削除する
        /// </summary>
        public void RemovePolyPointAll()
        {
            // The page is told first and then the local list is cleared. If the page is not ready,
            // the script is skipped but the list is still emptied.
            invokeScript("removePolyPointAll");
            polyList.Clear();
        }

        /// <summary>
        ///ポリラインの描画を行う
        /// </summary>
        public void DrawPolyline()
        {
            // Before page start-up completes, the request is only recorded in flgPoly, and
            // MapUpdate replays it.
            if (flgInit)
            {
                // Every stored point is sent as its own addPolyPoint call, and then drawPolyline
                // is called once. With 500 points that makes 501 script calls.
                foreach (var item in polyList)
                {
                    invokeScript("addPolyPoint", item.Lat, item.Lng);
                }
                invokeScript("drawPolyline");
            }
            else
            {
                // MapUpdate replays it once and clears flgPoly.
                flgPoly = true;
            }
        }

        /// <summary>
        /// ポリラインを削除する
        /// </summary>
        public void RemovePolyLine()
        {
            // Unlike ClearPolyLine, this also empties the local point list, so a following
            // DrawPolyline sends only drawPolyline.
            invokeScript("removePolyLine");
            polyList.Clear();
        }

        /// <summary>
        /// ポリラインをクリアする
        /// </summary>
        public void ClearPolyLine()
        {
            // Only the page is told. The local points are kept, so DrawPolyline can send them
            // again.
            invokeScript("clearPolyLine");
        }

        /// <summary>
        /// ポリラインを表示する。
        /// </summary>
        public void ShowPolyLine()
        {
            invokeScript("showPolyLine");
        }

        /// <summary>
        /// 現在地の描画を行う
        /// </summary>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        /// <param name="iconId">IconId（iconId.0：通常、iconId.1：停車中、iconId.2：停止ボタン押下中、iconId.3：案内中</param>
        /// <param name="isGps">true：GPS　false：地図</param>
        public void DrawMyCar(double lat, double lng, IconId iconId, bool isGps)
        {
            // The script runs only when position, icon or GPS mode differs from the last point
            // cached. Calling twice with (35.0, 139.0, same icon, true) sends one script.
            if (lat != currentPoint.Lat || lng != currentPoint.Lng || iconId != currentPoint.Icon || isGps != currentPoint.IsGps)
            {
                invokeScript("drawMyCar", lat, lng, iconId, isGps);
                // The cache is updated even when the script was skipped because the page was not
                // ready. MapUpdate later redraws the car from it.
                currentPoint.SetPoint(lat, lng, iconId, isGps);
            }
        }

        /// <summary>
        /// 現在地を削除する
        /// </summary>
        public void RemoveMyCar()
        {
            invokeScript("removeMyCar");
            // Resetting to the default point makes MapUpdate skip redrawing the car and
            // re-centering.
            currentPoint.ClearPoint();
        }
        #endregion

        #region マーカー操作
        /// <summary>
        /// マーカーの描画を行う。
        /// </summary>
        public void DrawMarker()
        {
            if (flgInit)
            {
                // OrderedDictionary keeps insertion order, so markers reach the page in the order
                // they were added.
                foreach (DictionaryEntry data in markerList)
                {
                    MapPoint marker = (MapPoint)data.Value;
                    // Each marker is sent as addMarker(id, lat, lng, msg, type). The extension
                    // JSON-serialises every argument.
                    invokeScript("addMarker", data.Key, marker.Lat, marker.Lng, marker.Msg, marker.Marker);
                }
            }
            else
            {
                // As with flgPoly, the request waits for start-up to complete and is replayed
                // once.
                flgMarker = true;
            }
        }

        /// <summary>
        /// マーカーの追加
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        /// <param name="msg">メッセージ装飾</param>
        /// <param name="marker">マーカーの種類</param>
        /// <param name="eventIndex">マーカー用イベント配列番号</param>
        public void AddMarker(string id, double lat, double lng, string msg, MarkerType marker, int eventIndex)
        {
            // Markers are only stored until DrawMarker sends them. OrderedDictionary.Add throws
            // ArgumentException for an id already present, so ids must be unique. This overload
            // leaves the trip and chapter positions at -1.
            markerList.Add(id, new MapPoint(lat, lng, msg, marker, eventIndex));
        }

        /// <summary>
        /// マーカーの追加
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        /// <param name="msg">メッセージ装飾</param>
        /// <param name="marker">マーカーの種類</param>
        /// <param name="tripIndex">マーカー用トリップ配列番号</param>
        /// <param name="chapterIndex">マーカー用チャプター配列番号</param>
        public void AddMarker(string id, double lat, double lng, string msg, MarkerType marker, int tripIndex, int chapterIndex)
        {
            // The same storage rules apply. This overload records trip and chapter positions and
            // leaves the event position at -1.
            markerList.Add(id, new MapPoint(lat, lng, msg, marker, tripIndex, chapterIndex));
        }

        /// <summary>
        /// 指定したIdのマーカーの削除
        /// </summary>
        /// <param name="id">削除対象のID</param>
        public void RemoveMarker(string id)
        {
            // The page is told before the local entry is removed. Removing an id that is not
            // stored changes nothing locally.
            invokeScript("removeMarker", new object[] { id });
            markerList.Remove(id);
        }

        /// <summary>
        /// 指定した種類のマーカーの削除
        /// </summary>
        public void RemoveMarker(MarkerType marker)
        {
            // Selects the keys of every stored marker whose type equals the given one. The query
            // runs only when enumerated.
            IEnumerable<object> list = markerList.OfType<DictionaryEntry>().Select(entry => new
            {
                entry,
                tmp = (MapPoint)entry.Value
            }).Where(data => data.tmp.Marker.Equals(marker)).Select(data => data.entry.Key);

            // ToList collects the keys first, because removing entries while enumerating the
            // OrderedDictionary would throw.
            foreach (string key in list.ToList())
            {
                // Each matching marker is removed from the page and then locally, one script call
                // per marker.
                invokeScript("removeMarker", new object[] { key });
                markerList.Remove(key);
            }
        }

        /// <summary>
        /// 全てのマーカーの削除
        /// </summary>
        public void RemoveMarkerAll()
        {
            // Clears the page and the local list, so a later DrawMarker has nothing to send.
            invokeScript("removeMarkerAll");
            markerList.Clear();
        }

        /// <summary>
        /// 指定したIDのマーカーを非表示にする
        /// </summary>
        /// <param name="id">非表示にする対象のID</param>
        public void ClearMarker(string id)
        {
            // Hiding affects only the page. The marker stays stored, and DrawMarker still sends it
            // again.
            invokeScript("clearMarker", new object[] { id });
        }

        /// <summary>
        /// 全てのマーカーを非表示にする
        /// </summary>
        public void ClearMarkerAll()
        {
            invokeScript("clearMarkerAll");
        }

        /// <summary>
        /// 指定したIDのマーカーを表示する
        /// </summary>
        /// <param name="id">表示する対象のID</param>
        public void ShowMarker(string id)
        {
            invokeScript("showMarker", new object[] { id });
        }

        /// <summary>
        /// 全てのマーカーを表示する
        /// </summary>
        public void ShowMarkerAll()
        {
            invokeScript("showMarkerAll");
        }

        /// <summary>
        /// 指定したIDのマーカーのポップアップを非表示にする
        /// </summary>
        /// <param name="id">非表示にする対象のID</param>
        public void ClearInfoBox(string id)
        {
            // Only the page changes; no pop-up state is kept in this class.
            invokeScript("clearInfoBox", new object[] { id });
        }

        /// <summary>
        /// 全てのマーカーのポップアップを非表示にする
        /// </summary>
        public void ClearInfoBoxAll()
        {
            invokeScript("clearInfoBoxAll");
        }

        /// <summary>
        /// 指定したIDのマーカーのポップアップを表示する
        /// </summary>
        /// <param name="id">表示する対象のID</param>
        public void ShowInfoBox(string id)
        {
            invokeScript("showInfoBox", new object[] { id });
        }

        /// <summary>
        /// 全てのマーカーのポップアップを表示する
        /// </summary>
        public void ShowInfoBoxAll()
        {
            invokeScript("showInfoBoxAll");
        }
        #endregion
        
        #region 表示領域設定
        /// <summary>
        /// 表示領域の中心位置を指定した経緯度にする。
        /// </summary>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        public void MovePosition(double lat, double lng)
        {
            // Moves the view only. Unlike SetCenter, it leaves the stored center that Init
            // reapplies unchanged.
            invokeScript("movePosition", lat, lng);
        }

        /// <summary>
        /// 表示領域の中心位置をイベント座標に移動させる
        /// </summary>
        /// <param name="id">イベントID</param>
        public void MoveEventPosition(string id)
        {
            // The id is passed as-is, and the page resolves it to a position.
            invokeScript("moveEventPosition", id);
        }
        
        /// <summary>
        /// アクティブマーカー変更(クリックされたアイコンに変更)
        /// </summary>
        /// <param name="id">対象のHTMLのID値</param>
        public void ChangeActiveMarker(string id)
        {
            invokeScript("changeActiveMarker", id);
        }
        #endregion
       
        #region 地図情報取得/設定
        /// <summary>
        /// 地図の中央位置(CenterLat)を取得する
        /// </summary>
        /// <returns>地図の中央位置(CenterLat)。(取得できなかった場合はnull)</returns>
        public decimal? GetCenterLat()
        {
            decimal? geoData = null;
            // When the page is not usable, invokeScriptResult returns null and this method returns
            // null. Otherwise the text form of the page's answer is parsed.
            object cPos = invokeScriptResult("getCenterLat");
            decimal data;
            // Parsing uses the current culture's number format. Text that does not parse gives
            // null.
            if (!(cPos is null) && decimal.TryParse(cPos.ToString(), out data))
            {
                geoData = data;
            }
            return geoData;
        }

        /// <summary>
        /// 地図の中央位置(CenterLng)を取得する
        /// </summary>
        /// <returns>地図の中央位置(CenterLng)。(取得できなかった場合はnull)</returns>
        public decimal? GetCenterLng()
        {
            decimal? geoData = null;
            object cPos = invokeScriptResult("getCenterLng");
            decimal data;
            // Same rules as GetCenterLat, applied to longitude.
            if (!(cPos is null) && decimal.TryParse(cPos.ToString(), out data))
            {
                geoData = data;
            }
            return geoData;
        }

        /// <summary>
        /// 地図の中央位置を変更する
        /// </summary>
        /// <param name="centerLat">変更する緯度</param>
        /// <param name="centerLng">変更する経度</param>
        public void SetCenter(string centerLat, string centerLng)
        {
            decimal newLat;
            decimal newLng;
            // Both strings must parse in the current culture. If either fails, nothing is sent and
            // the stored center stays.
            if (decimal.TryParse(centerLat, out newLat) && decimal.TryParse(centerLng, out newLng))
            {
                SetCenter(newLat, newLng);
            }
        }

        /// <summary>
        /// 地図の中央位置を変更する
        /// </summary>
        /// <param name="centerLat">変更する緯度</param>
        /// <param name="centerLng">変更する経度</param>
        public void SetCenter(decimal centerLat, decimal centerLng)
        {
            // The values are sent as JSON numbers and also stored, so Init reapplies this center
            // after the page starts again.
            invokeScript("setCenter", centerLat, centerLng);
            iniCenterLat = centerLat;
            iniCenterLng = centerLng;
        }

        /// <summary>
        /// 地図の表示タイプ(MapTypeId)を取得する
        /// </summary>
        /// <returns>2D地図(ロードマップ、航空写真)、ストリートビュー(標準、交通機関)
        /// , 地図切り替え(ロードマップ、航空写真、標準、交通機関)</returns>
        public string GetMapTypeId()
        {
            return invokeScriptResult("getMapTypeId");
        }

        /// <summary>
        /// 地図の表示タイプ(MapTypeId)を変更する
        /// </summary>
        /// <param name="mapTypeId">2D地図(ロードマップ、航空写真)、ストリートビュー(標準、交通機関)
        /// , 地図切り替え(ロードマップ、航空写真、標準、交通機関)</param>
        public void SetMapTypeId(string mapTypeId)
        {
            // A null or empty type is ignored entirely, so it never overwrites the stored type.
            if (string.IsNullOrEmpty(mapTypeId))
            {
                return;
            }
            invokeScript("setMapTypeId", mapTypeId);
            iniMapTypeId = mapTypeId;
        }

        /// <summary>
        /// ズーム倍率を取得する
        /// </summary>
        /// <returns>ズーム倍率。(取得できなかった場合はnull)</returns>
        public int? GetZoom()
        {
            int? result = null;
            object cPos = invokeScriptResult("getZoom");
            int data;
            // As with the center getters, a null or non-integer result gives null. A fractional
            // text such as "12.5" also gives null, because int.TryParse rejects it.
            if (!(cPos is null) && int.TryParse(cPos.ToString(), out data))
            {
                result = data;
            }
            return result;
        }

        /// <summary>
        /// ズーム倍率を変更する
        /// </summary>
        /// <param name="zoom">変更する倍率</param>
        public void SetZoom(string zoom)
        {
            // A zoom string that is not a whole number is ignored.
            if (int.TryParse(zoom, out int newZoom))
            {
                SetZoom(newZoom);
            }
        }

        /// <summary>
        /// ズーム倍率を変更する
        /// </summary>
        /// <param name="zoom">変更する倍率</param>
        public void SetZoom(int zoom)
        {
            invokeScript("setZoom", zoom);
            // Stored so that Init restores it after a reload.
            iniZoom = zoom;
        }

        /// <summary>
        /// 倍率と表示先のスタック情報を初期化する
        /// </summary>
        public void ClearZoomAndCenter()
        {
            // Clears the page's saved view and the stored center and zoom, so Init no longer
            // reapplies them. Map type, balloon and language stay stored.
            invokeScript("clearZoomAndCenter");
            iniCenterLat = null;
            iniCenterLng = null;
            iniZoom = null;
        }        

        /// <summary>
        /// 吹き出し表示を取得する
        /// </summary>
        /// <returns>吹き出し表示が設定されているか</returns>
        public bool? GetDispBalloon()
        {
            bool? result = null;
            object cPos = invokeScriptResult("getDispBalloon");
            // bool.TryParse accepts only true or false (any casing); anything else gives null.
            if (!(cPos is null) && bool.TryParse(cPos.ToString(), out bool data))
            {
                result = data;
            }
            return result;
        }

        /// <summary>
        /// 吹き出し表示を設定する
        /// </summary>
        /// <param name="isCheck">吹き出し表示の設定</param>
        public void SetDispBalloon(bool isCheck)
        {
            invokeScript("setDispBalloon", isCheck);
            // Stored like zoom, so Init reapplies it.
            iniDispBalloon = isCheck;
        }

        /// <summary>
        /// 地図の表示言語を設定する
        /// </summary>
        public void SetLanguage(int language)
        {
            invokeScript("setLanguage", language);
            // Only this setter stores the language; Reload never reads it back from the page.
            iniLanguage = language;
        }
        
        /// <summary>
        ///地図のバージョンを取得する
        /// </summary>
        /// <returns>地図のバージョン</returns>
        public string GetMapVer()
        {
            return invokeScriptResult("getMapVer");
        }
        #endregion

        #region 内部関数
        /// <summary>
        /// 地図起動完了
        /// 地図更新
        /// </summary>
        private void MapUpdate()
        {
            // Init runs once per page start-up. Reload clears flgInit to force it to run again.
            if (!flgInit)
            {
                Init();
                // flgInit is set after Init, so DrawPolyline and DrawMarker below send their data
                // instead of deferring it again.
                flgInit = true;
            }

            if (flgPoly)
            {
                // Replays a polyline requested before start-up. The marker block below does the
                // same for markers.
                DrawPolyline();
                flgPoly = false;
            }

            if (flgMarker)
            {
                DrawMarker();
                flgMarker = false;
            }

            // 描画初期位置の設定
            if (!currentPoint.Equals(new MapPoint()))
            {
                // Runs when the cached car differs from the default point in lat, lng, icon or GPS
                // mode. That is after a DrawMyCar with no later RemoveMyCar. A car drawn at (0, 0)
                // with IconId.NONE and GPS off counts as unset.
                invokeScript("drawMyCar", currentPoint.Lat, currentPoint.Lng, currentPoint.Icon, currentPoint.IsGps);
                // SetCenter also stores this center, so it replaces any center kept by Reload for
                // the next Init.
                SetCenter((decimal)currentPoint.Lat, (decimal)currentPoint.Lng);
            }
        }

        /// <summary>
        /// 地図初期化
        /// </summary>
        private void Init()
        {
            // Only stored settings are sent. A control whose setters were never called applies
            // nothing here.
            if (iniCenterLat != null && iniCenterLng != null)
            {
                // Direct script calls are used rather than the public setters, so the stored
                // values are not written again.
                invokeScript("setCenter", iniCenterLat.Value, iniCenterLng.Value);
            }
            if (!string.IsNullOrEmpty(iniMapTypeId))
            {
                invokeScript("setMapTypeId", iniMapTypeId);
            }
            if (iniZoom != null)
            {
                invokeScript("setZoom", iniZoom.Value);
            }
            if (iniDispBalloon != null)
            {
                invokeScript("setDispBalloon", iniDispBalloon.Value);
            }
            if (iniLanguage != null)
            {
                invokeScript("setLanguage", iniLanguage.Value);
            }
        }
    
        /// <summary>
        /// Webのスクリプト実行関数
        /// </summary>
        /// <param name="scriptName">スクリプト関数名</param>
        /// <param name="args">引数</param>
        /// <returns></returns>
        private object invokeScript(string scriptName, params object[] args)
        {
            // Scripts are skipped until the browser core exists and while the state is None.
            // Reading and Run both let them through.
            if (webView.CoreWebView2 == null || currentMapState == MapState.None)
            {
                return null;
            }
            // The call is started on the page, and the task from ExecuteScriptFunctionAsync is
            // what this method returns.
            return webView.ExecuteScriptFunctionAsync(scriptName, args);
        }

        /// <summary>
        /// Webのスクリプト関数の戻り値を取得する
        /// </summary>
        /// <param name="scriptName">スクリプト関数名</param>
        /// <returns>戻り値の文字列(取得できなかった場合はnull)</returns>
        private string invokeScriptResult(string scriptName)
        {
            if (!(invokeScript(scriptName) is Task<string> task))
            {
                return null;
            }
            // The script's result arrives through the message loop, so the loop keeps running
            // while waiting.
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }
            // The result is JSON: a number, boolean or string gives its text in the current
            // culture, as the getters parse it, and null gives null.
            return task.Status == TaskStatus.RanToCompletion ? JsonConvert.DeserializeObject(task.Result)?.ToString() : null;
        }
        #endregion

        #region コマンド実行
        /// <summary>
        /// コマンドの発行
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="arg"></param>
        private void StartComandline(string filename, string arg)
        {
            var psInfo = new ProcessStartInfo();
            psInfo.FileName = filename;
            psInfo.Arguments = arg;
            psInfo.CreateNoWindow = true;
            // With no shell and no window, the file is started directly as a process.
            psInfo.UseShellExecute = false;

            // prc refers to the installer only while it runs and is set back to null after it
            // exits.
            prc = Process.Start(psInfo);
            prc.WaitForExit();
            prc = null;
        }
        #endregion
        
        /// <summary>
        /// プロセスハンドル
        /// </summary>
        private Process prc;

        /// <summary>
        /// WindowsFormsのデザイナー変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Webからのメッセージ受信イベント
        /// </summary>
        private void webView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // Only string messages are read. Two fixed words report start-up, and any other text
            // is treated as a marker id.
            string result = e.TryGetWebMessageAsString();
            switch (result)
            {
                // KidouOK and KidouNG are forwarded as "true" and "false", so OnHtmlInitialize's
                // parse sets the state.
                case "KidouOK":
                    OnHtmlInitialize("true");
                    break;
                case "KidouNG":
                    OnHtmlInitialize("false");
                    break;
                default:
                    // Any other text is looked up as a marker id; OnClick ignores ids that are not
                    // stored.
                    OnClick(result);
                    break;
            }
        }

        /// <summary>
        /// 地図上の座標情報を表すクラス
        /// </summary>
        private class MapPoint
        {
            /// <summary>
            /// パラメータなしのコンストラクタ
            /// </summary>
            public MapPoint() : this (0, 0, IconId.NONE, false,  String.Empty, MarkerType.NORMAL, -1, -1, -1)
            {
            }

            /// <summary>
            /// パラメータ2つコンストラクタ
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            public MapPoint(double lat, double lng) : this(lat, lng, IconId.NONE, false, string.Empty, MarkerType.NORMAL, -1, -1, -1)
            {
            }

            /// <summary>
            /// パラメータ4つコンストラクタ
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="iconId">現在地用アイコン</param>
            /// <param name="isGps">現在地用gps</param>
            public MapPoint(double lat, double lng, IconId iconId, bool isGps) : this(lat, lng, iconId, isGps, string.Empty, MarkerType.NORMAL,-1, -1, -1)
            {
            }

            /// <summary>
            /// パラメータ4つコンストラクタ
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="msg">鍵かっこ</param>
            /// <param name="marker">マーカーの種類</param>
            public MapPoint(double lat, double lng, string msg, MarkerType marker) : this(lat, lng, IconId.NONE, false, msg, marker, -1, -1, -1)
            {
            }

            /// <summary>
            /// パラメータ6つコンストラクタ
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="msg">鍵かっこ</param>
            /// <param name="marker">マーカーの種類</param>
            /// <param name="tripIndex">マーカー対象のg-forceマーカー配列位置</param>
            /// <param name="chapterIndex">マーカー対象のg-forceシーン配列位置</param>
            public MapPoint(double lat, double lng, string msg, MarkerType marker, int tripIndex, int chapterIndex) : this(lat, lng, IconId.NONE, false, msg, marker, tripIndex, chapterIndex, -1)
            {
            }

            /// <summary>
            /// パラメータ5つコンストラクタ
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="msg">鍵かっこ</param>
            /// <param name="marker">マーカーの種類</param>
            /// <param name="eventIndex">該当するイベント配列位置</param>
            public MapPoint(double lat, double lng, string msg, MarkerType marker, int eventIndex) : this(lat, lng, IconId.NONE, false, msg, marker, -1, -1, eventIndex)
            {
            }

            /// <summary>
            /// パラメータを初期化
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="iconId">現在地用アイコン</param>
            /// <param name="isGps">現在地用gps</param>
            /// <param name="msg">鍵かっこ</param>
            /// <param name="marker">マーカーの種類</param>
            /// <param name="tripIndex">該当するg-forceマーカー配列位置</param>
            /// <param name="chapterIndex">該当するg-forceシーン配列位置</param>
            /// <param name="eventIndex">該当するイベント配列位置</param>
            public MapPoint(double lat, double lng, IconId iconId, bool isGps, string msg, MarkerType marker, int tripIndex, int chapterIndex, int eventIndex)
            {
                // All other constructors chain here. A value of -1 marks an index that does not
                // apply, and IconId.NONE with isGps false marks a point that is not the car.
                this.Lat = lat;
                this.Lng = lng;
                this.Icon = iconId;
                this.IsGps = isGps;
                this.Msg = msg;
                this.Marker = marker;
                this.TripIndex = tripIndex;
                this.ChapterIndex = chapterIndex;
                this.EventIndex = eventIndex;
            }

            /// <summary>
            /// 緯度
            /// </summary>
            public double Lat { get; set; }

            /// <summary>
            /// 経度
            /// </summary>
            public double Lng { get; set; }

            /// <summary>
            /// 現在地用アイコン
            /// </summary>
            public IconId Icon { get; set; }

            /// <summary>
            /// 現在地用gps
            /// </summary>
            public bool IsGps { get; set; }

            /// <summary>
            /// 鍵かっこ
            /// </summary>
            public string Msg { get; set; }

            /// <summary>
            /// マーカーの種類
            /// </summary>
            public MarkerType Marker { get; set; }

            /// <summary>
            /// 該当するg-forceマーカー配列位置
            /// </summary>
            public int TripIndex { get; set; }

            /// <summary>
            /// 該当するg-forceシーン配列位置
            /// </summary>
            public int ChapterIndex { get; set; }

            /// <summary>
            /// 該当するイベント配列位置
            /// </summary>
            public int EventIndex { get; set; }

            /// <summary>
            /// Point情報を指定する。
            /// </summary>
            /// <param name="lat">緯度</param>
            /// <param name="lng">経度</param>
            /// <param name="iconId">現在地用アイコン</param>
            /// <param name="isGps">現在地用gps</param>
            public void SetPoint(double lat, double lng, IconId iconId, bool isGps)
            {
                // Only the car fields change; the message, marker type and indexes stay as they
                // are.
                this.Lat = lat;
                this.Lng = lng;
                this.Icon = iconId;
                this.IsGps = isGps;
            }

            /// <summary>
            /// Point情報をクリアする。
            /// </summary>
            public void ClearPoint()
            {
                // Restores exactly the values of the parameterless constructor, so the point then
                // equals new MapPoint().
                this.Lat = 0;
                this.Lng = 0;
                this.Icon = IconId.NONE;
                this.IsGps = false;
                this.Msg = string.Empty;
                this.Marker = MarkerType.NORMAL;
                this.TripIndex = -1;
                this.ChapterIndex = -1;
                this.EventIndex = -1;
            }

            /// <summary>
            /// 2つのポイントが等しいかどうかを判断する。(緯度、経度、アイコン、GPSモード)
            /// </summary>
            /// <param name="obj">比較対象のポイント</param>
            /// <returns>等しい(true)</returns>
            public override bool Equals(object obj)
            {
                // Check for null and compare run-time types.
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                MapPoint p = (MapPoint)obj;
                // Only position, icon and GPS mode are compared. Message, marker type and indexes
                // are ignored, and MapUpdate relies on this to detect an unset car.
                return (this.Lat == p.Lat) && (this.Lng == p.Lng) && (this.Icon == p.Icon) && (this.IsGps == p.IsGps);
            }

            /// <summary>
            /// ハッシュコード
            /// </summary>
            /// <returns>ハッシュコード</returns>
            public override int GetHashCode()
            {
                unchecked
                {
                    // Combines the same four fields that Equals compares, so equal points always
                    // get equal hashes.
                    return Lat.GetHashCode() ^ Lng.GetHashCode() ^ Icon.GetHashCode() ^ IsGps.GetHashCode();
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls such as webView are
            // disposed by the base UserControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)webView).BeginInit();
            SuspendLayout();
            // 
            // webView
            // 
            webView.CreationProperties = null;
            webView.DefaultBackgroundColor = System.Drawing.Color.White;
            webView.Dock = DockStyle.Fill;
            webView.Location = new System.Drawing.Point(0, 0);
            webView.Name = "webView";
            webView.Size = new System.Drawing.Size(216, 158);
            webView.TabIndex = 0;
            webView.ZoomFactor = 1D;
            webView.NavigationCompleted += webView_NavigationCompleted;
            webView.WebMessageReceived += webView_WebMessageReceived;
            // 
            // WebMapControl
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(webView);
            Name = "WebMapControl";
            Size = new System.Drawing.Size(216, 158);
            Load += WebMapControl_Load;
            ((System.ComponentModel.ISupportInitialize)webView).EndInit();
            ResumeLayout(false);
        }
        #endregion コンポーネント デザイナーで生成されたコード
    }
}
