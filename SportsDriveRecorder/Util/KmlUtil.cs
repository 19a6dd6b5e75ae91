/*
 * Builds KML text from recorded drive chapters and packs it into a .kmz file. Each ExportKmz
 * overload first sets the shared date format from settings, then calls the matching CreateXmlData
 * overload to gather folders, placemarks and track points into an XmlData tree. ConvertKml turns
 * that tree into text, and FileUtil writes and archives it inside a temporary map folder before
 * the archive is copied to the target path. The static dateTimeFormat and cultureInfo fields feed
 * every date and number formatting helper, so the format must be set before the XmlData is built.
 * Integer coordinates become degrees through ConvS2D, and frame ranges come from getVideoFrames.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using System.Linq;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// Stateless apart from the static dateTimeFormat field, which each ExportKmz call overwrites;
    /// a call on another thread can change the date text of a document being built.
    /// </summary>
    class KmlUtil
    {
        #region フィールド

        #region Xmlフォーマット

        /// <summary>
        /// Outer KML template filled by string.Format in ConvertKml: {0} document name, {1}
        /// top-level LookAt, {2} the style block, {3} the concatenated folders. It has no other
        /// braces, so adding literal braces here would need doubling to keep the format call from
        /// throwing.
        /// </summary>
        public const string FORMAT_BASE =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<kml xmlns=""http://www.opengis.net/kml/2.2"" xmlns:gx=""http://www.google.com/kml/ext/2.2"" xmlns:kml=""http://www.opengis.net/kml/2.2"" xmlns:atom=""http://www.w3.org/2005/Atom"">
<Document>
<name>{0}</name>
<!-- LookAt -->
{1}
<!-- Style -->
{2}
<!-- Folder -->
{3}
</Document>
</kml>";

        /// <summary>
        /// Inserted verbatim as argument {2} of FORMAT_BASE; since it is an argument and not the
        /// format string, its text needs no brace escaping. Placemarks built in this class
        /// reference only the "track_style" id; the per-heading styles are emitted for the viewer
        /// to use.
        /// </summary>
        public const string FORMAT_STYLE =
@"<Style id=""track_style""><IconStyle><Icon>
<href>http://earth.google.com/images/kml-icons/track-directional/track-0.png</href>
</Icon></IconStyle>
<LineStyle><color>73ff0000</color><width>6</width></LineStyle></Style>
<Style id=""track-none""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-none.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-0""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-0.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-1""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-1.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-2""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-2.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-3""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-3.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-4""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-4.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-5""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-5.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-6""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-6.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-7""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-7.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-8""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-8.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-9""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-9.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-10""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-10.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-11""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-11.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-12""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-12.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-13""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-13.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-14""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-14.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>
<Style id=""track-15""><IconStyle><scale>0.8</scale><heading>0</heading>
<Icon><href>http://earth.google.com/images/kml-icons/track-directional/track-15.png</href></Icon>
<hotSpot x=""0.5"" y=""0.5"" xunits=""fraction"" yunits=""fraction"" />
</IconStyle></Style>";


        #endregion

#endregion

        #region プロパティ

        /// <summary>
        /// データ加工用日付型フォーマット
        /// </summary>
        private static string dateTimeFormat = DateFormatTypeUtil.DateTimeFormatHyphenList[default(DateFormatType)];

        /// <summary>
        /// カルチャー情報
        /// </summary>
        private static CultureInfo cultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// COM ProgID looked up by CheckInstallGEarth; only its registration is checked, no
        /// instance is created.
        /// </summary>
        private const string PROGID_GEARTH = @"GoogleEarth.ApplicationGE";

        #endregion

        #region Pubricメソッド

        /// <summary>
        /// KMZファイルを出力する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="path">出力するファイルパス</param>
        public static void ExportKmz(List<ChapterData> chpList, string path)
        {
            //.date形式を統一しないと正常に変換できないので統一する／日時の間は" "じゃないといけない
            dateTimeFormat = DateFormatTypeUtil.DateTimeFormatHyphenList[(DateFormatType)Settings.Default.iniDateFormat];
            // エクスポート用一時フォルダを作成
            Directory.CreateDirectory(CommonConst.DIR_PATH_MAP);

            // Becomes the KML document name, so "trip.kml" or "trip.mp4" both yield "trip".
            string name = Path.GetFileNameWithoutExtension(path);

            // KMZ（ZIPファイル）用一時ファイル名作成
            string kmlFileName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmm"), "kml");

            // 各種データをXMLフォーマットに変換
            var kml = ConvertKml(CreateXmlData(chpList, name));

            // KMLファイル作成
            string strTmpKmzPath = FileUtil.CreateTempArchiveFile(FileUtil.CreateTempFile(Encoding.UTF8, CommonConst.DIR_PATH_MAP, kml), CommonConst.DIR_PATH_MAP, kmlFileName);

            // ファイル名変更（拡張子を.kmzへ）
            string fileFullPath = Path.ChangeExtension(path, ".kmz");

            // ファイル移動
            DataLibrary.IOUtil.CopyFile(strTmpKmzPath, fileFullPath);

            // mapフォルダ削除
            try
            {
                // Cleanup failure is swallowed so that a locked temp folder does not turn an
                // export that already copied its result into an error; if an earlier step throws,
                // this line is not reached and the folder stays.
                Directory.Delete(CommonConst.DIR_PATH_MAP, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// KMZファイルを出力する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="mpi">衝撃検知時の情報</param>
        /// <param name="path">出力先パス</param>
        public static void ExportKmz(List<ChapterData> chpList, int startSTS, int endSTS, MoveProtectInfo mpi, string path)
        {
            //.date形式を統一しないと正常に変換できないので統一する／日時の間は" "じゃないといけない
            dateTimeFormat = DateFormatTypeUtil.DateTimeFormatHyphenList[(DateFormatType)Settings.Default.iniDateFormat];
            // エクスポート用一時フォルダを作成
            Directory.CreateDirectory(CommonConst.DIR_PATH_MAP);

            // Same pipeline as the chapter-only overload, but the track is cut to the span between
            // startSTS and endSTS and an event placemark from mpi is added.
            string name = Path.GetFileNameWithoutExtension(path);
            // KMZ（ZIPファイル）用一時ファイル名作成
            string kmlFileName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmm"), "kml");
            // 各種データをXMLフォーマットに変換
            var kml = ConvertKml(CreateXmlData(chpList, startSTS, endSTS, mpi, name));

            // KMLファイル作成
            string strTmpKmzPath = FileUtil.CreateTempArchiveFile(FileUtil.CreateTempFile(Encoding.UTF8, CommonConst.DIR_PATH_MAP, kml), CommonConst.DIR_PATH_MAP, kmlFileName);

            // ファイル名変更（拡張子を.kmzへ）
            string fileFullPath = Path.ChangeExtension(path, ".kmz");

            // ファイル移動
            DataLibrary.IOUtil.CopyFile(strTmpKmzPath, fileFullPath);

            // mapフォルダ削除
            try
            {
                // Cleanup errors are ignored for the same reason as in the first overload; the
                // exported .kmz is already in place by now.
                Directory.Delete(CommonConst.DIR_PATH_MAP, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// KMZファイルを出力する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="ampi">アドベンチャーログでGPS情報記録開始時の緯度、経度取得用</param>
        /// <param name="path">出力先パス</param>
        public static void ExportKmz(List<ChapterData> chpList, int startSTS, int endSTS, AdvMoveProtectInfo ampi, string path)
        {
            //.date形式を統一しないと正常に変換できないので統一する／日時の間は" "じゃないといけない
            dateTimeFormat = DateFormatTypeUtil.DateTimeFormatHyphenList[(DateFormatType)Settings.Default.iniDateFormat];
            // エクスポート用一時フォルダを作成
            Directory.CreateDirectory(CommonConst.DIR_PATH_MAP);

            // Same pipeline as the MoveProtectInfo overload, with the start point taken from ampi
            // instead.
            string name = Path.GetFileNameWithoutExtension(path);
            // KMZ（ZIPファイル）用一時ファイル名作成
            string kmlFileName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmm"), "kml");
            // 各種データをXMLフォーマットに変換
            var kml = ConvertKml(CreateXmlData(chpList, startSTS, endSTS, ampi, name));

            // KMLファイル作成
            string strTmpKmzPath = FileUtil.CreateTempArchiveFile(FileUtil.CreateTempFile(Encoding.UTF8, CommonConst.DIR_PATH_MAP, kml), CommonConst.DIR_PATH_MAP, kmlFileName);

            // ファイル名変更（拡張子を.kmzへ）
            string fileFullPath = Path.ChangeExtension(path, ".kmz");

            // ファイル移動
            DataLibrary.IOUtil.CopyFile(strTmpKmzPath, fileFullPath);

            // mapフォルダ削除
            try
            {
                // Cleanup errors are ignored; an earlier exception skips this and leaves the map
                // folder behind.
                Directory.Delete(CommonConst.DIR_PATH_MAP, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// KMLへ変換するためのXmlDataを作成する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="name">名称</param>
        public static XmlData CreateXmlData(List<ChapterData> chpList, string name)
        {
            // Returned as is when there are no chapters; ConvertKml then emits a document with an
            // empty name, no folders and no LookAt.
            XmlData xmlData = new XmlData();

            if (chpList == null || chpList.Count == 0)
            {
                return xmlData;
            }
            xmlData.Name = name;
            // 出発地点（ビデオリスト順の一番最初のビデオの動画開始地点）
            var chpFolder = new FolderData();
            chpFolder.Name = Resources.GEARTH_NAME_CHAPTER;

            // One start-point placemark per chapter, taken from the first camera frame of that
            // chapter's video. First() throws InvalidOperationException if a chapter has no
            // frames.
            foreach (var chp in chpList)
            {
                var picTmp = chp.GetPictureData(true);

                var info = picTmp.Video.GetCameraFrames(0).First().Value;

                var playcemark = CreatePlacemarkData(info.Time, info.Longitude, info.Latitude);
                // CreatePlacemarkData returns null when either coordinate is zero, so chapters
                // without a position fix are left out of the folder.
                if (playcemark != null)
                {
                    chpFolder.AddPlacemarkData(playcemark);
                }
            }
            // The chapter folder is added only when at least one placemark survived, and it is
            // added before the main folder so it appears first in the output.
            if (chpFolder.PlacemarkList != null && chpFolder.PlacemarkList.Count > 0)
            {
                xmlData.AddFolder(chpFolder);
            }

            var mainFolder = new FolderData();
            mainFolder.Name = Resources.GEARTH_NAME_ROOT;

            var placemark = new PlacemarkData();
            placemark.Name = Resources.GEARTH_NAME_MYCAR;
            placemark.StyleUrl = "track_style";
            var descripiton = new StringBuilder();
            descripiton.AppendFormat("{0}<br><br>", Resources.GEARTH_NAME_TRIP);
            // Start time comes from the first frame of the first chapter, and end time (below)
            // from the last frame of the last chapter, so chapters are assumed to be in recording
            // order.
            var s = chpList.First().GetPictureData(true).Video.GetCameraFrames(0).First().Value;
            if (s != null)
            {
                descripiton.AppendFormat(@"記録開始日時<br>{0}<br>", s.Time.ToString(dateTimeFormat, cultureInfo));
            }
            var e = chpList.Last().GetPictureData(true).Video.GetCameraFrames(0).Last().Value;
            if (e != null)
            {
                descripiton.AppendFormat(@"記録終了日時<br>{0}<br>", e.Time.ToString(dateTimeFormat, cultureInfo));
            }
            placemark.Description = descripiton.ToString();

            // Unlike the ranged overloads, every frame of every chapter is used here; there is no
            // start/end cut.
            foreach (var chp in chpList)
            {
                var tmp = getVideoFrames(chp.GetPictureData(true));

                if (tmp != null && tmp.Length != 0)
                {
                    foreach (var info in tmp)
                    {
                        // Frames flagged as disabled carry no usable position and are dropped from
                        // the track.
                        if (!info.Ex.IsFrameEnable)
                        {
                            continue;
                        }
                        // Both coordinates zero is treated as "no fix"; a point with only one zero
                        // coordinate is still kept, which differs from CreatePlacemarkData where
                        // either zero rejects the point.
                        if (info.Longitude == 0 && info.Latitude == 0)
                        {
                            continue;
                        }
                        // Rounded to six decimals; with ConvS2D an input of 1250000 gives 1250000
                        // / 36000 = 34.7222222… and the stored value is 34.722222.
                        double latitude = ConvS2D(info.Latitude, 6);
                        double longitude = ConvS2D(info.Longitude, 6);

                        var track = new TrackData();
                        track.When = info.Time;
                        track.Longitude = longitude;
                        track.Latitude = latitude;
                        placemark.AddTrackData(track);
                    }
                }
            }

            // フォルダにPlacemarkDataを設定
            mainFolder.AddPlacemarkData(placemark);
            // The main folder is always added here, even when no frame passed the filters, in
            // which case its placemark has a description but no track.
            xmlData.AddFolder(mainFolder);

            return xmlData;
        }

        /// <summary>
        /// KMLへ変換するためのXmlDataを作成する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="mpi">衝撃検知時の情報</param>
        /// <param name="name">名称</param>
        public static XmlData CreateXmlData(List<ChapterData> chpList, int startSTS, int endSTS, MoveProtectInfo mpi, string name)
        {
            XmlData xmlData = new XmlData();

            // Null or empty chapter list, or an empty frame range, both return an XmlData with no
            // folders.
            if (chpList != null && chpList.Count > 0)
            {
                xmlData.Name = name;
                // Frames limited to the span from startSTS in the first chapter to endSTS in the
                // last chapter; see getVideoFrames for how the bounds are found.
                var arrayVdata = getVideoFrames(chpList, startSTS, endSTS);
                if (arrayVdata != null && arrayVdata.Length != 0)
                {
                    // 衝撃を検知がある場合は「発生地点」を登録
                    if (mpi != null)
                    {
                        // Event placemark is placed at the detection position with its own LookAt;
                        // it is skipped when either coordinate is zero.
                        PlacemarkData eventPlacemark = CreatePlacemarkData(mpi.DateTime, mpi.Longitude, mpi.Latitude);
                        if (eventPlacemark != null)
                        {
                            var idtFolder = new FolderData();
                            idtFolder.Name = Resources.GEARTH_NAME_EVENT;
                            idtFolder.AddPlacemarkData(eventPlacemark);
                            // Event folder is added before the main folder, so it comes first in
                            // the rendered KML.
                            xmlData.AddFolder(idtFolder);
                        }
                    }

                    var mainFolder = new FolderData();
                    mainFolder.Name = Resources.GEARTH_NAME_ROOT;

                    var placemark = new PlacemarkData();
                    placemark.Name = Resources.GEARTH_NAME_MYCAR;
                    placemark.StyleUrl = "track_style";
                    var descripiton = new StringBuilder();
                    if (mpi != null)
                    {
                        // Any detection status other than SURV is titled as an event; SURV gets
                        // the surveillance title.
                        if (mpi.Detect != MoveProtectInfo.DetectStatus.SURV)
                        {
                            descripiton.AppendFormat("{0}<br><br>", Resources.GEARTH_NAME_EVENT);
                        }
                        else
                        {
                            descripiton.AppendFormat("{0}<br><br>", Resources.GEARTH_NAME_SURVEILLANCE);
                        }
                        // Detection time is rendered with the shared dateTimeFormat and en-US
                        // culture, so it matches the placemark names built by ConvDateToYMDHMS.
                        descripiton.AppendFormat(@"検知日時<br>{0}<br>", mpi.DateTime.ToString(dateTimeFormat, cultureInfo));
                    }
                    // With mpi null the description stays empty, and ConvertKml then omits the
                    // description element entirely.
                    placemark.Description = descripiton.ToString();

                    foreach (var info in arrayVdata)
                    {
                        // Same filters as the chapter overload: disabled frames and frames with
                        // both coordinates zero are not part of the track.
                        if (!info.Ex.IsFrameEnable)
                        {
                            continue;
                        }
                        if (info.Longitude == 0 && info.Latitude == 0)
                        {
                            continue;
                        }
                        double latitude = ConvS2D(info.Latitude, 6);
                        double longitude = ConvS2D(info.Longitude, 6);

                        var track = new TrackData();
                        track.When = info.Time;
                        track.Longitude = longitude;
                        track.Latitude = latitude;
                        placemark.AddTrackData(track);
                    }

                    // フォルダにPlacemarkDataを設定
                    mainFolder.AddPlacemarkData(placemark);
                    // Only reached when the frame range was non-empty, so unlike the chapter
                    // overload this one never emits an empty main folder.
                    xmlData.AddFolder(mainFolder);
                }
            }
            return xmlData;
        }

        /// <summary>
        /// KMLへ変換するためのXmlDataを作成する
        /// </summary>
        /// <param name="chpList">ビデオ情報リスト</param>
        /// <param name="ampi">アドベンチャーログでGPS情報記録開始時の緯度、経度取得用</param>
        /// <param name="name">名称</param>
        public static XmlData CreateXmlData(List<ChapterData> chpList, int startSTS, int endSTS, AdvMoveProtectInfo ampi, string name)
        {
            XmlData xmlData = new XmlData();

            // Null or empty chapter list returns an XmlData with no name and no folders.
            if (chpList != null && chpList.Count > 0)
            {
                xmlData.Name = name;

                var arrayVdata = getVideoFrames(chpList, startSTS, endSTS);
                if (arrayVdata != null && arrayVdata.Length != 0)
                {
                    if (ampi != null)
                    {
                        // Position where the adventure log started recording; shown in the event
                        // folder when both coordinates are non-zero.
                        var eventPlacemark = CreatePlacemarkData(ampi.DateTime, ampi.Longitude, ampi.Latitude);
                        if (eventPlacemark != null)
                        {
                            var idtFolder = new FolderData();
                            idtFolder.Name = Resources.GEARTH_NAME_EVENT;
                            idtFolder.AddPlacemarkData(eventPlacemark);
                            xmlData.AddFolder(idtFolder);
                        }
                    }

                    var mainFolder = new FolderData();
                    mainFolder.Name = Resources.GEARTH_NAME_ROOT;

                    var placemark = new PlacemarkData();
                    placemark.Name = Resources.GEARTH_NAME_MYCAR;
                    placemark.StyleUrl = "track_style";
                    var descripiton = new StringBuilder();
                    // The adventure title is always written, so the description is never empty
                    // even when ampi is null.
                    descripiton.AppendFormat("{0}<br><br>", Resources.GEARTH_NAME_ADVENTURE);
                    if (ampi != null)
                    {
                        descripiton.AppendFormat(@"検知日時<br>{0}<br>", ampi.DateTime.ToString(dateTimeFormat, cultureInfo));
                    }
                    placemark.Description = descripiton.ToString();

                    // Track points use the same filters and six-decimal rounding as the other
                    // overloads.
                    foreach (var info in arrayVdata)
                    {
                        if (!info.Ex.IsFrameEnable)
                        {
                            continue;
                        }
                        if (info.Longitude == 0 && info.Latitude == 0)
                        {
                            continue;
                        }
                        double latitude = ConvS2D(info.Latitude, 6);
                        double longitude = ConvS2D(info.Longitude, 6);

                        var track = new TrackData();
                        track.When = info.Time;
                        track.Longitude = longitude;
                        track.Latitude = latitude;
                        placemark.AddTrackData(track);
                    }

                    // フォルダにPlacemarkDataを設定
                    mainFolder.AddPlacemarkData(placemark);
                    xmlData.AddFolder(mainFolder);
                }
            }
            // XmlData without folders if either the chapter list or the selected frame range was
            // empty.
            return xmlData;
        }

        /// <summary>
        /// PlacemarkDataを作成する
        /// </summary>
        /// <param name="time">日時</param>
        /// <param name="longitude">経度</param>
        /// <param name="latitude">緯度</param>
        /// <returns></returns>
        private static PlacemarkData CreatePlacemarkData(DateTime time, int longitude, int latitude)
        {
            PlacemarkData playcemark = null;

            // Either coordinate being zero rejects the point, so null is returned and callers must
            // skip it.
            if (longitude != 0 && latitude != 0)
            {
                double lat = ConvS2D(latitude, 6);
                double lon = ConvS2D(longitude, 6);
                if (lat != 0 && lon != 0)
                {
                    playcemark = new PlacemarkData();
                    // Name is the formatted time, using whatever dateTimeFormat the last ExportKmz
                    // call set.
                    playcemark.Name = ConvDateToYMDHMS(time);
                    // Altitude is fixed at zero; longitude goes first, matching KML's lon,lat,alt
                    // order used by ConvertKml.
                    playcemark.SetCoordinates(lon, lat, 0);

                    var lookAt = new LookAtData();
                    lookAt.TimeStamp = time;
                    lookAt.Longitude = lon;
                    lookAt.Latitude = lat;
                    lookAt.Altitude = 0;
                    lookAt.Heading = 0;
                    lookAt.Tilt = 0;
                    // Fixed range around the point, unlike the document LookAt whose range
                    // calcLookAt derives from the track extent.
                    lookAt.Range = 1000;

                    playcemark.LookAt = lookAt;
                }
            }
            return playcemark;
        }

        /// <summary>
        /// KMLフォーマットに変換する
        /// </summary>
        /// <param name="xmlData">xsl出力用拡張パラメタ</param>
        public static string ConvertKml(XmlData xmlData)
        {
            // Null input yields an empty string, not a skeleton KML document.
            String kml = string.Empty;
            if (xmlData == null)
            {
                return kml;
            }

            // Slots map to the FORMAT_BASE placeholders; a slot left null, such as [3] with no
            // folders, is rendered as empty text by string.Format.
            string[] pFormat = new string[4];
            // Nameを設定
            pFormat[0] = xmlData.Name;

            // Styleを設定
            pFormat[2] = FORMAT_STYLE;

            if (xmlData.FolderList != null && xmlData.FolderList.Count > 0)
            {
                // Folders
                StringBuilder sbFolders = new StringBuilder();
                // Folders are written in the order they were added, which is why CreateXmlData
                // adds the chapter or event folder before the main one.
                foreach (FolderData folder in xmlData.FolderList)
                {
                    sbFolders.AppendLine("<Folder>");

                    // Folder情報
                    if (!String.IsNullOrEmpty(folder.Name))
                    {
                        sbFolders.AppendFormat("<name>{0}</name>", folder.Name);
                        sbFolders.AppendLine();
                    }

                    // Placemarks
                    if (folder.PlacemarkList != null && folder.PlacemarkList.Count > 0)
                    {
                        foreach (PlacemarkData placemark in folder.PlacemarkList)
                        {
                            sbFolders.AppendLine("<Placemark>");
                            // Empty Snippet with zero lines keeps the viewer from showing the
                            // description text in the list panel.
                            sbFolders.AppendLine("<Snippet maxLines=\"0\"></Snippet>");

                            if (!string.IsNullOrEmpty(placemark.Name))
                            {
                                sbFolders.AppendFormat("<name>{0}</name>", placemark.Name);
                                sbFolders.AppendLine();
                            }
                            if (!string.IsNullOrEmpty(placemark.StyleUrl))
                            {
                                sbFolders.AppendFormat("<styleUrl>{0}</styleUrl>", placemark.StyleUrl);
                                sbFolders.AppendLine();
                            }
                            if (!String.IsNullOrEmpty(placemark.Description))
                            {
                                // Description goes into CDATA so the <br> tags built by
                                // CreateXmlData reach the viewer as HTML instead of breaking the
                                // XML.
                                sbFolders.AppendFormat("<description><![CDATA[{0}]]></description>", placemark.Description);
                                sbFolders.AppendLine();
                            }
                            if (placemark.Coordinates != null)
                            {
                                var coordinates = placemark.Coordinates;
                                // en-US culture forces '.' as the decimal separator; a culture
                                // using ',' would corrupt the comma-separated coordinate triple.
                                sbFolders.AppendFormat(cultureInfo,
                                    "<Point><coordinates>{0},{1},{2}</coordinates></Point>",
                                    coordinates.Longitude, coordinates.Latitude, coordinates.Altitude);
                                sbFolders.AppendLine();
                            }
                            if (placemark.LookAt != null)
                            {
                                string lookAt = createLookAt(placemark.LookAt);
                                sbFolders.AppendLine(lookAt);
                            }
                            if (placemark.TrackList != null && placemark.TrackList.Count > 0)
                            {
                                sbFolders.AppendLine("<gx:Track>");

                                // gx:Track needs all <when> elements followed by all <gx:coord>
                                // elements, so two builders collect them separately and are
                                // appended one after the other.
                                StringBuilder sWhen = new StringBuilder();
                                StringBuilder sCoord = new StringBuilder();

                                foreach (var track in placemark.TrackList)
                                {

                                    // Times are converted to UTC text; a point at 12:00 local time
                                    // in a UTC+9 zone is written with hour 03.
                                    sWhen.AppendFormat("<when>{0}</when>", ConvDate2XmlYMD(track.When));
                                    sWhen.AppendLine();

                                    // Space-separated lon lat alt, again with en-US culture so the
                                    // numbers always use a '.' separator.
                                    sCoord.AppendFormat(cultureInfo,
                                        "<gx:coord>{0} {1} {2}</gx:coord>",
                                        track.Longitude, track.Latitude, track.Altitude);
                                    sCoord.AppendLine();
                                }

                                // TrimEnd drops the trailing newline from the last entry because
                                // AppendLine adds its own.
                                sbFolders.AppendLine(sWhen.ToString().TrimEnd());
                                sbFolders.AppendLine(sCoord.ToString().TrimEnd());

                                sbFolders.AppendLine("</gx:Track>");

                                // Xml用LookAtがが未設定の場合は、軌跡情報から設定
                                if (xmlData.LookAt == null)
                                {
                                    // Only the first placemark with a track sets the document
                                    // view, because later ones see a non-null LookAt; this writes
                                    // back into the caller's XmlData, so a second call keeps the
                                    // first result.
                                    xmlData.LookAt = calcLookAt(placemark.TrackList);
                                }
                            }

                            sbFolders.AppendLine("</Placemark>");
                        }
                    }

                    sbFolders.AppendLine("</Folder>");
                }

                // TrimEnd removes the final newline so the closing tag in FORMAT_BASE follows
                // directly.
                pFormat[3] = sbFolders.ToString().TrimEnd();
            }

            // Set after the folder loop on purpose: the LookAt may have just been derived from a
            // track inside that loop. A null LookAt gives an empty string.
            pFormat[1] = createLookAt(xmlData.LookAt);

            kml = string.Format(FORMAT_BASE, pFormat);

            return kml;
        }

        /// <summary>
        /// 秒を度へ変換する。
        /// </summary>
        /// <param name="target">秒</param>
        /// <param name="digit">丸め処理</param>
        /// <returns>度</returns>
        public static double ConvS2D(int target, int digit)
        {
            // Rounds to the given number of decimals with midpoint away from zero, so halves round
            // away from zero for both signs. Example with digit 6: 1250000 / 36000 = 34.7222222… →
            // 34.722222; a negative input like -1250000 gives -34.722222.
            return Math.Round(
                    (double)target / 36000,
                    digit, System.MidpointRounding.AwayFromZero
                );
        }

        /// <summary>
        /// DateTime型をXMLの時刻（日付）フォーマットに変換
        /// </summary>
        /// <param name="dt">DateTime型の日時</param>
        /// <returns>XMLフォーマット</returns>
        public static string ConvDate2XmlYMD(DateTime dt)
        {
            // ToUniversalTime treats an Unspecified-kind value as local time before converting;
            // 'T' and 'Z' are not format specifiers here and appear as literal characters.
            return dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        /// <summary>
        /// DateTime?型をXMLの時刻（日付）フォーマットに変換
        /// </summary>
        /// <param name="dt">DateTime型の日時</param>
        /// <returns>XMLフォーマット</returns>
        public static string ConvDate2XmlYMD(DateTime? dt)
        {
            // A null value gives an empty string instead of throwing, so createLookAt can pass
            // nullable fields straight through.
            string convDate = string.Empty;

            if (dt.HasValue)
            {
                convDate = ConvDate2XmlYMD(dt.Value);
            }

            return convDate;
        }

        /// <summary>
        /// DateTime型をyyyy/MM/dd HH:mm:ss に変換
        /// </summary>
        /// <param name="dt">DateTime型の日時</param>
        /// <returns>フォーマット</returns>
        public static string ConvDateToYMDHMS(DateTime dt)
        {
            // Output depends on the static dateTimeFormat, which ExportKmz replaces from settings;
            // before any export it is the format for the default DateFormatType.
            return dt.ToString(dateTimeFormat, cultureInfo);
        }

        /// <summary>
        /// DateTime?型をyyyy/MM/dd HH:mm:ssに変換
        /// </summary>
        /// <param name="dt">DateTime型の日時</param>
        /// <returns>XMLフォーマット</returns>
        public static string ConvDateToYMDHMS(DateTime? dt)
        {
            // Null yields an empty string.
            string convDate = string.Empty;

            if (dt.HasValue)
            {
                convDate = ConvDateToYMDHMS(dt.Value);
            }

            return convDate;
        }

        /// <summary>
        /// Google Earthがインストールされているかどうかをチェックする
        /// </summary>
        /// <returns>
        /// > true:インストールされている
        /// > false:インストールされていない
        /// </returns>
        public static bool CheckInstallGEarth()
        {
            // Returns null when the ProgID is not registered, which is the whole test; nothing is
            // started or loaded.
            Type typeGEarth = Type.GetTypeFromProgID(PROGID_GEARTH);

            return (typeGEarth != null);
        }

        public static VideoFrame[] getVideoFrames(PictureData picture)
        {
            VideoFrame[] videoFrames = null;
            // Null picture, null video or no frames all give null, not an empty array; callers
            // check both.
            if (picture != null && picture.Video != null)
            {
                SortedDictionary<int, VideoFrame> frames = picture.Video.GetCameraFrames(0);
                if (frames != null && frames.Count > 0)
                {
                    // Frame conversion is delegated to VideoInfo.ConvertDictionary on a fresh
                    // instance.
                    videoFrames = (new VideoInfo()).ConvertDictionary(frames);
                }
            }
            return videoFrames;
        }

        /// <summary>
        /// ビデオ情報リストから出力用のカメラ映像情報を取得する
        /// </summary>
        /// <param name="chpList">ビデオ情報</param>
        /// <param name="startSTS">スタート地点</param>
        /// <param name="endSTS">終了地点</param>
        /// <returns></returns>
        public static VideoFrame[] getVideoFrames(List<ChapterData> chpList, int startSTS, int endSTS)
        {
            // Collects frames from every chapter in list order; the start and end bounds cut only
            // the first and the last chapter.
            List<VideoFrame> allframes = new List<VideoFrame>();
            int frameS;
            int frameE;
            int startIndex;
            // Turns the overall positions startSTS and endSTS into a chapter index and a frame key
            // within that chapter; only the frame keys are used by the loop below.
            PictureDataUtil.GetPictureIndex(chpList, startSTS, out startIndex, out frameS);
            int endIndex;
            PictureDataUtil.GetPictureIndex(chpList, endSTS, out endIndex, out frameE);

            for (int chapNo = 0; chapNo < chpList.Count; chapNo++)
            {
                var picture = chpList[chapNo].GetPictureData(true);
                if (picture == null)
                {
                    // A chapter without picture data ends collection, so later chapters are
                    // skipped, not just this one.
                    break;
                }
                SortedDictionary<int, VideoFrame> frames = picture.Video.GetCameraFrames(0);
                if (frames != null && frames.Count > 0)
                {
                    int start = 0;
                    int end = frames.Count;
                    if (chapNo == 0)
                    {
                        // Finds the last enabled frame whose key is at or before frameS; with keys
                        // 0,10,20,30 all enabled and frameS 15, this is index 1 (key 10). No match
                        // gives -1, clamped to 0.
                        int tmpS = Array.FindLastIndex(frames.ToArray(), info => { return info.Key <= frameS && info.Value.Ex.IsFrameEnable; });
                        start = Math.Max(0, tmpS);
                    }
                    if (chapNo == chpList.Count - 1)
                    {
                        // Same search against frameE; with the keys above and frameE 25 it finds
                        // index 2, and end becomes 3, so keys 10 and 20 are copied. No match gives
                        // end 1, keeping only the first frame.
                        int tmpE = Array.FindLastIndex(frames.ToArray(), info => { return info.Key <= frameE && info.Value.Ex.IsFrameEnable; });
                        end = Math.Max(0, tmpE) + 1;
                    }
                    // When the list has one chapter, both bounds apply to it; end must not be
                    // below start, or the array size is negative and the allocation throws.
                    var framestmps = new VideoFrame[end - start];
                    // Indexes line up because a SortedDictionary yields both its pairs and its
                    // Values in ascending key order.
                    Array.Copy(frames.Values.ToArray(), start, framestmps, 0, end - start);
                    allframes.AddRange(framestmps);
                }
            }
            // Never null: an empty list returns an empty array.
            return allframes.ToArray();
        }

        /// <summary>
        /// LookAt情報用の拡大縮小率を求める
        /// </summary>
        /// <param name="trackList">軌跡情報リスト</param>
        /// <returns></returns>
        private static LookAtData calcLookAt(List<TrackData> trackList)
        {
            // Extremes start at the opposite limits so the first track point replaces all four
            // values.
            double north = -90.0;	// 北
            double south = 90.0;	// 南
            double east = -180.0;	// 東
            double west = 180.0;	// 西

            LookAtData lookAt = new LookAtData();

            // An empty or null list returns a LookAtData with nothing set; ConvertKml only calls
            // this with a non-empty track.
            if (trackList != null && trackList.Count > 0)
            {
                foreach (var info in trackList)
                {
                    if (north < info.Latitude)
                    {
                        north = info.Latitude;
                    }
                    if (south > info.Latitude)
                    {
                        south = info.Latitude;
                    }
                    if (east < info.Longitude)
                    {
                        east = info.Longitude;
                    }
                    if (west > info.Longitude)
                    {
                        west = info.Longitude;
                    }
                }

                TimeSpanData timeSpan = new TimeSpanData();
                // Time span assumes the track is in time order, taking the first and last points
                // as begin and end.
                timeSpan.Begin = trackList[0].When;
                timeSpan.End = trackList[trackList.Count - 1].When;
                lookAt.TimeStan = timeSpan;

                double x = east - west;
                double y = north - south;

                double d1 = y * 170000;
                // The east-west extent is scaled by the cosine of the middle latitude. Example:
                // north 35.1, south 35.0, east 139.2, west 139.0 gives y 0.1, x 0.2, d1 17000, d2
                // ≈ 0.2 × cos(35.05°) × 110000 ≈ 18010.
                double d2 = x * Math.Cos(Math.Abs(south + (y / 2)) / 180 * Math.PI) * 110000;

                lookAt.Longitude = west + x / 2;
                lookAt.Latitude = south + y / 2;
                // The larger of the two extents becomes the range, so in the example above the
                // view is centered at 139.1, 35.05 with a range of about 18010; a single-point
                // track gives range 0.
                lookAt.Range = (d1 > d2) ? d1 : d2;
                lookAt.Altitude = 0;
                lookAt.Heading = 0;
                lookAt.Tilt = 0;
            }

            return lookAt;
        }

        /// <summary>
        /// LookAt情報のkml形式文字列を作成する
        /// </summary>
        /// <param name="lookAtData">LookAt情報</param>
        /// <returns></returns>
        private static string createLookAt(LookAtData lookAtData)
        {
            // A null LookAt yields an empty string, which leaves the {1} slot of FORMAT_BASE
            // blank.
            if (lookAtData == null)
            {
                return string.Empty;
            }

            var sbLookAt = new StringBuilder();
            sbLookAt.AppendLine("<LookAt>");

            // タイムスタンプ
            if (lookAtData.TimeStamp != null)
            {
                // Point-in-time stamp, used by the fixed-range LookAt that CreatePlacemarkData
                // builds.
                sbLookAt.AppendFormat("<gx:TimeStamp><when>{0}</when></gx:TimeStamp>", ConvDate2XmlYMD(lookAtData.TimeStamp));
                sbLookAt.AppendLine();
            }

            // タイムスパン
            if (lookAtData.TimeStan != null)
            {
                var timeSpan = lookAtData.TimeStan;
                // Span is written only when both ends are present; calcLookAt fills both from the
                // first and last track points.
                if (timeSpan.Begin != null && timeSpan.End != null)
                {
                    sbLookAt.AppendFormat("<gx:TimeSpan><begin>{0}</begin><end>{1}</end></gx:TimeSpan>", ConvDate2XmlYMD(timeSpan.Begin), ConvDate2XmlYMD(timeSpan.End));
                    sbLookAt.AppendLine();
                }
            }

            // 経度
            if (lookAtData.Longitude != null)
            {
                // Every numeric field is formatted with en-US so the decimal separator is always
                // '.'.
                sbLookAt.AppendFormat(cultureInfo, "<longitude>{0}</longitude>", lookAtData.Longitude);
                sbLookAt.AppendLine();
            }

            // 緯度
            if (lookAtData.Latitude != null)
            {
                sbLookAt.AppendFormat(cultureInfo, "<latitude>{0}</latitude>", lookAtData.Latitude);
                sbLookAt.AppendLine();
            }

            // 高度
            if (lookAtData.Altitude != null)
            {
                sbLookAt.AppendFormat(cultureInfo, "<altitude>{0}</altitude>", lookAtData.Altitude);
                sbLookAt.AppendLine();
            }

            // Heading
            if (lookAtData.Heading != null)
            {
                sbLookAt.AppendFormat(cultureInfo, "<heading>{0}</heading>", lookAtData.Heading);
                sbLookAt.AppendLine();
            }

            // Tilt
            if (lookAtData.Tilt != null)
            {
                sbLookAt.AppendFormat(cultureInfo, "<tilt>{0}</tilt>", lookAtData.Tilt);
                sbLookAt.AppendLine();
            }

            // 拡大縮小率
            if (lookAtData.Range != null)
            {
                // Range is written as computed, with no rounding, so the value from calcLookAt may
                // carry many decimals.
                sbLookAt.AppendFormat(cultureInfo, "<range>{0}</range>", lookAtData.Range);
                sbLookAt.AppendLine();
            }

            // 高度
            sbLookAt.AppendFormat("<altitudeMode>{0}</altitudeMode>", lookAtData.AltitudeMode.ToString());
            sbLookAt.AppendLine();

            sbLookAt.AppendLine("</LookAt>");

            // TrimEnd removes the final newline because callers add their own with AppendLine or
            // the template's line breaks.
            return sbLookAt.ToString().TrimEnd();
        }

        #endregion
    }
}
