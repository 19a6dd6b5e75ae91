/*
 * Drives the main window's snapshot, cut and Google Earth buttons on a freshly written test card
 * and checks the files they produce. Each UI test runs inside Run. It registers one Answer
 * callback that handles every form as it appears: it fills in the export dialogs, types file names
 * into file dialogs, and records the text of any other box in a local list. It then opens a card
 * with OpenCard, clicks tool bar buttons and closes the window. The finished outputs are checked
 * with ffmpeg and ffprobe, pixel counts, and zip and XML parsing. The last three tests call the
 * subtitle, KML and cut-data builders directly, and compare longitudes built with Lon, which
 * rounds to the card's 1/36000-degree steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;

namespace SportsDriveRecorder.Tests.App
{
    // Snapshot, cut and Google Earth export from the tool bar, with a TestCard open and its first trip paused at a
    // position (records every 0.5 s, 139.7° E + 0.0001° a second, 40 km/h + 1 a second); then the rules they rest on.
    public class ExportTests
    {
        /// <summary>
        /// One folder per test class load, made unique by a GUID, created when the type is
        /// initialised. It holds snapshots, cuts, routes and the PNG frames that ffmpeg extracts.
        /// </summary>
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// These are the KML 2.2 namespace and the gx extension namespace. Descendants matches
        /// fully qualified names, so a lookup such as Ns + "coordinates" or Gx + "coord" would find
        /// nothing without them.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.opengis.net/kml/2.2", Gx = "http://www.google.com/kml/ext/2.2";

        /// <summary>Opens a new card and pauses the first trip at <paramref name="ms"/>.</summary>
        private static (frmMain Form, PlayMoviePanel Player) OpenCard(int ms)
        {
            // The settings are reset first because the tests later assert on Settings.Default
            // values written by the export dialogs.
            ResetSettings();
            var form = AppUi.OpenCard();
            var player = Find<PlayMoviePanel>(form, "playMoviePanel");
            // Pump returns whether the condition came true in time. The Assert fails the test if
            // the player never reports IsFilter.
            Assert.True(Pump(() => player.IsFilter));
            player.Play();
            // A condition that is never true makes Pump run the message loop for its full 300 ms,
            // giving playback time to start before Pause.
            Pump(() => false, 300);
            player.Pause();
            // The seek happens after Pause so the position holds. The second 300 ms wait lets the
            // new position be drawn before the test uses it.
            player.Value = ms;
            Pump(() => false, 300);
            return (form, player);
        }

        /// <summary>
        /// BoxText is used for message boxes. For any other form it returns null, and the window
        /// title is used instead.
        /// </summary>
        private static string Text(Form box) => BoxText(box) ?? box.Text;

        /// <summary>The cut button pressed at <paramref name="from"/> and again at <paramref name="to"/>.</summary>
        private static void Cut(frmMain form, PlayMoviePanel player, int from, int to)
        {
            player.Value = from;
            Click(form, "btnCut");
            player.Value = to;
            // Without this wait, the second press could close the range at an end that had not yet
            // caught up with the new position.
            Pump(() => player.SelectEndSumFrameTS == to, 2000); // the range follows the position as the seek bar is drawn
            Click(form, "btnCut");
        }

        /// <summary>
        /// Runs a program without the shell and returns only its standard output. The output is
        /// read to the end before WaitForExit, so a child that fills the pipe cannot block while
        /// the test waits on it.
        /// </summary>
        private static string Exec(string program, string args)
        {
            var p = Process.Start(new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>
        /// ffmpeg seeks to the given second and writes one frame as a PNG. The seconds are
        /// formatted invariantly so a decimal comma never reaches the command line. The caller
        /// disposes the Bitmap; the PNG stays in Dir.
        /// </summary>
        private static Bitmap Frame(string mp4, double seconds)
        {
            string png = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".png");
            Exec("ffmpeg", $"-v error -y -ss {seconds.ToString(CultureInfo.InvariantCulture)} -i \"{mp4}\" -frames:v 1 \"{png}\"");
            return new Bitmap(png);
        }

        /// <summary>
        /// Walks the pixels column by column, x outer and y inner, starting at row fromY. The cut
        /// test zips two same-sized bitmaps, so both must be walked in this same order.
        /// </summary>
        private static IEnumerable<Color> Pixels(Bitmap b, int fromY = 0) =>
            Enumerable.Range(0, b.Width).SelectMany(x => Enumerable.Range(fromY, b.Height - fromY).Select(y => b.GetPixel(x, y)));

        /// <summary>The degrees a TestCard trip is at <paramref name="seconds"/> in, as the card holds them (1/10 arc-second) to 6 decimals.</summary>
        private static string Lon(double seconds, string format = "R") =>
            Math.Round(Math.Round((139.7 + 0.0001 * seconds) * 36000) / 36000, 6).ToString(format, CultureInfo.InvariantCulture);

        [Fact]
        public void SnapshotSavesTheFrameAsJpegWithTheChosenTexts()
        {
            string jpg = Path.Combine(Dir, "snap.jpg");
            var said = new List<string>();
            Size size = Size.Empty;
            int tmpFiles = 0, tmpFilesAfter = -1;
            Run(() =>
            {
                // The picture dialog keeps only speed checked and then presses OK. The file dialog
                // gets the jpg path and is not recorded. Any other form has its text kept and is
                // answered true.
                Answer(f =>
                {
                    if (f is ExportPictureDialog)
                    {
                        Find<CheckBox>(f, "chkDatetime").Checked = false;
                        Find<CheckBox>(f, "chkAcceleration").Checked = false;
                        Find<CheckBox>(f, "chkPoint").Checked = false;
                        return Later(f, "btnOk");
                    }
                    if (TypeFileName(f, jpg)) return false;
                    said.Add(Text(f));
                    return true;
                });
                var (form, player) = OpenCard(1500);
                size = player.OriginalSize;
                // The app's temp folder is counted on both sides of the click. Equal counts show
                // the snapshot left no intermediate file there.
                tmpFiles = Directory.GetFiles(Const.CommonConst.DIR_PATH_TMP).Length;
                Click(form, "btnSnapShot");
                tmpFilesAfter = Directory.GetFiles(Const.CommonConst.DIR_PATH_TMP).Length;
                form.Close();
            });

            // Only the save confirmation is recorded, because the picture dialog and the file
            // dialog are handled before said.Add.
            Assert.Equal(new[] { Resources.MessageBoxSave }, said);
            Assert.Equal(tmpFiles, tmpFilesAfter); // no BMP left behind
            Assert.True(Settings.Default.expDlgSpeed && !Settings.Default.expDlgDatetime);
            // The setting holds the full file path that was typed, not only its folder.
            Assert.Equal(jpg, Settings.Default.pathDirSnapShot);
            using (var image = new Bitmap(jpg))
            {
                // The JPEG is saved at the player's original frame size, not at the size the panel
                // shows.
                Assert.Equal(size, image.Size);
                // the stand-in's frame is plain grey under its position text: the speed is written in white there
                Assert.True(Pixels(image, image.Height / 2).Count(c => c.R > 200 && c.G > 200 && c.B > 200) > 20);
            }
        }

        [Fact]
        public void CutAcrossTwoChaptersExportsAnMp4ThatOpensAgainAsACutVideo()
        {
            string mp4 = Path.Combine(Dir, "cut.mp4"), chapter = null;
            var said = new List<string>();
            bool selecting = true, locked = false;
            VideoInfo video = null;
            Run(() =>
            {
                Answer(f =>
                {
                    if (f is ExportMovieDialog)
                    {
                        Find<CheckBox>(f, "chkSpeed").Checked = false;
                        Find<CheckBox>(f, "chkAcceleration").Checked = false;
                        Find<CheckBox>(f, "chkPoint").Checked = false;
                        return Later(f, "btnOk");
                    }
                    if (f is MovieTypeSelectDialog) return Later(f, "btnPC");
                    if (f is ExportPictureDialog)
                    {
                        // When the cut file is reopened and a snapshot taken, the date/time box is
                        // recorded as both disabled and unchecked.
                        locked = !Find<CheckBox>(f, "chkDatetime").Enabled && !Find<CheckBox>(f, "chkDatetime").Checked;
                        return true;
                    }
                    // The progress dialog is left to finish on its own. The file dialogs, both
                    // save and open, get the cut's path.
                    if (f is TaskProgressDialog || TypeFileName(f, mp4)) return false;
                    said.Add(Text(f));
                    return true;
                });
                var (form, player) = OpenCard(500);
                chapter = player.ChapterDataList[0].PathMp4;
                // With 2 s chapters, the range 500 to 3500 ms crosses from the first chapter (0–2
                // s) into the second (2–4 s), giving 3 s of output.
                Cut(form, player, 500, 3500);
                selecting = player.SelectFrame;

                Click(form, "btnOpenFile"); // File on PC, the cut's name typed in the open dialog
                video = player.ChapterDataList.Single().PathMp4 == mp4 ? player.CurrentPictureData.Video : null;
                player.Pause();
                // This snapshot opens the picture dialog whose date box is read into locked.
                Click(form, "btnSnapShot");
                form.Close();
            });

            Assert.Equal(new[] { Resources.MessageBoxSave }, said);
            Assert.False(selecting);
            Assert.False(Settings.Default.expDlgSpeed);
            // ffprobe prints the container duration. 3500 − 500 ms gives 3 s, with 0.1 s allowed
            // either way.
            Assert.InRange(double.Parse(Exec("ffprobe", $"-v error -show_entries format=duration -of csv=p=0 \"{mp4}\""), CultureInfo.InvariantCulture), 2.9, 3.1);
            // the date and time are burned in: the picture differs from the chapter's at the same moment
            using (Bitmap cut = Frame(mp4, 0.2), source = Frame(chapter, 0.7))
            {
                // 0.2 s into the cut is 0.5 + 0.2 = 0.7 s into the chapter. More than a twentieth
                // of the pixels must differ by over 150 in summed RGB.
                Assert.True(Pixels(cut).Zip(Pixels(source), (a, b) => Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B)).Count(d => d > 150) > cut.Width * cut.Height / 20);
            }
            // opened again: a cut video with the trip's data from 0.5 s to 3.5 s, its texts locked
            Assert.True(video.IsCutVideo && video.IsDatetime && !video.IsSpeed);
            // At 40 km/h plus 1 a second, 0.5 s gives 40.5 and 3.5 s gives 43.5. Truncated by the
            // int cast, that yields 40 through 43.
            Assert.Equal(new[] { 40, 41, 42, 43 }, video.GetCameraFrames(0).Values.Select(v => (int)v.Speed).Distinct());
            Assert.Contains(video.GetCameraFrames(0).Values, v => Math.Abs(v.GValue - 0.316) < 0.001);
            Assert.True(locked);
        }

        [Fact]
        public void GoogleEarthWritesTheTripsRouteAndChaptersAsKmz()
        {
            string kmz = Path.Combine(Dir, "route.kmz");
            var said = new List<string>();
            Run(() =>
            {
                Answer(f =>
                {
                    if (TypeFileName(f, Path.ChangeExtension(kmz, null))) return false; // typed without the extension
                    said.Add(Text(f));
                    // Setting No on the question and returning false lets the box close with that
                    // result, so Google Earth is not started.
                    f.DialogResult = DialogResult.No; // not opened in Google Earth
                    return false;
                });
                var (form, _) = OpenCard(500);
                Click(form, "btnGoogleEarth");
                form.Close();
            });

            Assert.Equal(new[] { Resources.MessageBoxQuestionGE }, said);
            XDocument kml;
            // A KMZ is a zip archive; its single .kml entry is parsed.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(kmz))
            using (var r = zip.Entries.Single(e => e.FullName.EndsWith(".kml")).Open())
                kml = XDocument.Load(r);
            // a placemark at each chapter's start, and the track through every record of the trip
            Assert.Equal(new[] { 0, 2, 4 }.Select(t => $"{Lon(t)},35.68,0"), kml.Descendants(Ns + "Folder").First().Descendants(Ns + "coordinates").Select(c => c.Value));
            // The three 2 s chapters hold 12 records, one every 0.5 s. Record i sits at i/2.0 s;
            // for example, i = 3 gives 1.5 s. Lon(1.5) rounds 139.70015 × 36000 = 5029205.4 to
            // 5029205, which gives 139.700139.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => $"{Lon(i / 2.0)} 35.68 0"), kml.Descendants(Gx + "coord").Select(c => c.Value));
        }

        [Fact]
        public void ExportsRefuseARangeUnderTwoSecondsAndReportAFileThatCannotBeWritten()
        {
            const string bad = "/proc/export"; // no file can be made there
            var said = new List<string>();
            bool selecting = true;
            Run(() =>
            {
                Answer(f =>
                {
                    // OK is pressed on both export dialogs every time they open.
                    if (f is ExportMovieDialog || f is ExportPictureDialog) return Later(f, "btnOk");
                    // The extension typed depends on the open dialog: .jpg while the picture
                    // dialog is open, otherwise .mp4. For Google Earth neither dialog is open, so
                    // .mp4 is typed, yet the reported name ends in .kmz.
                    if (f is TaskProgressDialog || TypeFileName(f, bad + (Application.OpenForms.OfType<ExportPictureDialog>().Any() ? ".jpg" : ".mp4"))) return false;
                    said.Add(Text(f));
                    // After each recorded message, any movie export dialog still open is aborted.
                    // This lets the next step run with no export pending.
                    foreach (var d in Application.OpenForms.OfType<ExportMovieDialog>().ToList())
                        Later(d, "btnAbort"); // the cut is left after the refusal
                    return true;
                });
                var (form, player) = OpenCard(500);
                // 2400 − 500 = 1900 ms, which is under the 2 s minimum, so only the refusal
                // message appears.
                Cut(form, player, 500, 2400);
                selecting = player.SelectFrame;
                Cut(form, player, 500, 3500);
                Click(form, "btnSnapShot");
                Click(form, "btnGoogleEarth");
                form.Close();
            });

            // Even the refused cut leaves the player no longer selecting.
            Assert.False(selecting);
            Assert.Equal(4, said.Count);
            // The refusal message has the 2-second minimum formatted into it.
            Assert.Equal(string.Format(Resources.MessageBoxUnableSaveRange, 2), said[0]);
            Assert.NotEmpty(said[1]); // the cut's error
            Assert.Equal(Resources.MessageBoxFailedToSave, said[2]);
            Assert.Contains(bad + ".kmz", said[3]);
        }

        [Fact]
        public void SubtitleLinesShowEachRecordFromItsMomentToTheNext()
        {
            string[] lines = null;
            Run(() =>
            {
                var (form, player) = OpenCard(0);
                // The private CreateAssSubtitle is reached by reflection, given the second chapter
                // and four flags. It returns the path of the file it wrote, which is read and then
                // deleted here.
                string ass = (string)typeof(frmMain).GetMethod("CreateAssSubtitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { player.ChapterDataList[1], false, true, false, true });
                lines = File.ReadAllLines(ass);
                File.Delete(ass);
                form.Close();
            });

            // The second chapter covers 2.0–4.0 s with records at 2.0, 2.5, 3.0 and 3.5 s. Times
            // are counted from the chapter start, so 2.5 s becomes 0:00:00.50. The speed is 40 +
            // 2.5 = 42.5, truncated to 42.
            Assert.Contains("PlayResX: 160", lines);
            Assert.Contains("PlayResY: 120", lines);
            Assert.Contains(lines, l => l.StartsWith("Style: Default,MS UI Gothic,13,")); // the small font of a narrow picture
            // the second chapter's records, 2.0 s to 3.5 s into the trip; the last one has no next
            Assert.Equal(new[] { "0:00:00.00,0:00:00.50", "0:00:00.50,0:00:01.00", "0:00:01.00,0:00:01.50" }.Zip(new[] { (42, 2.0), (42, 2.5), (43, 3.0) },
                (span, r) => $"Dialogue: 0,{span},Default,,0000,0000,0000,,  Speed：{r.Item1}[km/h]  Latitude：35.680000  Longitude：{Lon(r.Item2, "0.000000")}"),
                lines.Where(l => l.StartsWith("Dialogue:")));
        }

        [Fact]
        public void KmlOfAnEventHasItsPointAndTheWindowsTrackInDegreesWrittenWithAPoint()
        {
            // The thread culture is restored in finally even if a conversion throws, because it is
            // thread-wide state that later code on this thread also sees.
            var culture = Thread.CurrentThread.CurrentCulture;
            using (var card = new CardData(Path.Combine(TestCard.Write(), "MOVE"), false))
            {
                var g = card.MoveProtectList.Single(e => e.Detect == MoveProtectInfo.DetectStatus.G);
                // Gives the chapters holding the G event along with the from and to bounds passed
                // to CreateXmlData.
                card.GetEventChapter(g, out var chapters, out _, out int from, out int to);
                XDocument kml, none;
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR"); // a decimal comma
                    // Both documents are built under fr-FR. Parsing the result and matching
                    // point-decimal strings shows the numbers were written invariantly.
                    kml = XDocument.Parse(KmlUtil.ConvertKml(KmlUtil.CreateXmlData(chapters, from, to, g, "event")));
                    // The null is cast to MoveProtectInfo to select the overload that takes an
                    // event, but with no event.
                    none = XDocument.Parse(KmlUtil.ConvertKml(KmlUtil.CreateXmlData(chapters, from, to, (MoveProtectInfo)null, "event")));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }

                // the G event 1.5 s into the trip, the track through the event's chapters and the view over it
                Assert.Equal(new[] { $"{Lon(1.5)},35.68,0" }, kml.Descendants(Ns + "coordinates").Select(c => c.Value));
                // The track has the same 12 points as the whole trip.
                Assert.Equal(Enumerable.Range(0, 12).Select(i => $"{Lon(i / 2.0)} 35.68 0"), kml.Descendants(Gx + "coord").Select(c => c.Value));
                // 2.75 s lies halfway between the track's first record (0 s) and its last (5.5 s).
                // Lon(2.75) rounds 5029209.9 up to 5029210, which gives 139.700278.
                Assert.Equal(Lon(2.75), kml.Root.Descendants(Ns + "longitude").First().Value);
                // without the event record, the track alone
                Assert.Empty(none.Descendants(Ns + "coordinates"));
                Assert.Equal(12, none.Descendants(Gx + "coord").Count());
            }
        }

        [Fact]
        public void CutDataBoxReadsBackAsACutVideoNumberedOnAcrossItsChapters()
        {
            // A fresh card is written, and the cut file is placed in its root beside MOVE.
            string root = TestCard.Write(), mp4 = Path.Combine(root, "cut.mp4");
            using (var card = new CardData(Path.Combine(root, "MOVE"), false))
            {
                // as the cut does: 0.5 s to the end of the first chapter, then the second up to 1 s; the box as it appends it
                var chapters = card.TripList[0].ChapterDataList;
                var cut = new CutVideoKihonInfo(chapters[0].GetPictureData(true).Video, 500, chapters[0].FrameTimeSpan, 2000, true, false, false, true);
                cut.Add(chapters[1].GetPictureData(true).Video, 1000, 2000);
                DataLib.CardDataBuilder.WriteClip(mp4);
                // The box appended here is an MP4-style box: a 4-byte size, the type "udat", then
                // the settings info and the cut data. The size counts its own 8 header bytes; for
                // example, info of 100 bytes and data of 300 gives 408.
                byte[] data = DataLibrary.Util.CutVideoUtility.WriteBinaryData(cut), info = new SettingInfo().FileInfoData;
                byte[] size = BitConverter.GetBytes((uint)(8 + info.Length + data.Length));
                // BitConverter gives the machine's byte order. Reversing it yields the big-endian
                // size that box headers use, on a little-endian machine.
                Array.Reverse(size);
                using (var f = new FileStream(mp4, FileMode.Append))
                    foreach (byte[] b in new[] { size, System.Text.Encoding.ASCII.GetBytes("udat"), info, data }) f.Write(b, 0, b.Length);
            }

            // Opened as a file on its own, the cut reads as one trip of one chapter.
            using (var opened = new CardData(mp4, false))
            {
                var video = opened.TripList[0].ChapterDataList[0].GetPictureData(true).Video;
                // The cut covers trip time 0.5–2.0 s, then 2.0–3.0 s. At 0.5 s past the start that
                // is 41 km/h, and at 2.5 s, 43 km/h. Below, only the frames whose MovieTimeStamp
                // is a multiple of 500 are kept.
                Assert.True(video.IsCutVideo && video.IsDatetime && !video.IsSpeed && !video.IsAcceleration && video.IsPoint);
                // the records (the frames between repeat them): key, time, speed and place in the cut's movie
                Assert.Equal(new[] { "0 :00 40 0", "500 :01 41 500", "1000 :01 41 1000", "1501 :02 42 1500", "2001 :02 42 2000", "2501 :03 43 2500" },
                    video.GetCameraFrames(0).Where(kv => kv.Value.MovieTimeStamp % 500 == 0).Select(kv => $"{kv.Key} {kv.Value.Time::ss} {kv.Value.Speed} {kv.Value.MovieTimeStamp}"));
            }
        }
    }
}
