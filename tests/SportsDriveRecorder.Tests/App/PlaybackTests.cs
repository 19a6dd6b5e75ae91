/*
 * Exercises playback in the main window on the test card. It covers choosing rows in the trip,
 * chapter, event and surveillance lists, and the player's console buttons and sliders. It also
 * covers seeking on the line chart, the stopwatch, zoom, full screen, and the digital speed
 * meters. Each test resets settings, opens a card through OpenCard and moves the player with
 * PlayTo. It then reads private fields of controls through Find and ends with Done, which closes
 * the window and fails if a message box was caught. Expected positions come from PictureDataUtil
 * over the player's own chapter list. Pixel checks sample rendered bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using DirectShowLib;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;
using Grid = System.Windows.Forms.DataGridView;
using Tabs = System.Windows.Forms.TabControl;
using M = SportsDriveRecorder.Tests.Controls.Mouse;

namespace SportsDriveRecorder.Tests.App
{
    // Playing what the lists hold (TestCard: trips of 3 and 2 chapters of 2 s, frames every 500 ms at
    // 40 km/h and up, clips of 10 fps) and the player's console, charts, meters and tools around it.
    public class PlaybackTests
    {
        /// <summary>
        /// OpenCard sets this and Done reads it within the same test. Each test replaces it, so
        /// nothing carries over between tests.
        /// </summary>
        private static List<Form> Boxes;

        // Opens a card; message boxes, which none of these jobs should raise, are closed and kept in Boxes.
        private static frmMain OpenCard(out PlayMoviePanel player, bool closeBoxes = true)
        {
            // With closeBoxes false there is no handler and the list is empty. The test then
            // answers its own forms, and Done's check passes trivially.
            Boxes = closeBoxes ? Answer(f => BoxText(f) != null) : new List<Form>();
            var form = AppUi.OpenCard();
            player = Find<PlayMoviePanel>(form, "playMoviePanel");
            return form;
        }

        private static void Done(frmMain form)
        {
            form.Close();
            // Done fails if any form with box text was caught while the test ran.
            Assert.DoesNotContain(Boxes, f => BoxText(f) != null);
        }

        // A row chosen as a click chooses it: the first visible cell becomes current.
        private static void Select(object form, string grid, int row)
        {
            var g = Find<Grid>(form, grid);
            // DataGridView refuses a cell in a hidden column as CurrentCell, so the first visible
            // one is taken.
            g.CurrentCell = g.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        private static void PlayTo(PlayMoviePanel player, int ms)
        {
            Click(player, "btnMoviePlay");
            // The pause is clicked after the wait ends, so Value may pass ms by a little.
            Assert.True(Pump(() => player.Value >= ms));
            Click(player, "btnMoviePause");
        }

        /// <summary>
        /// Looks up the record at the player's summed position across all its chapters.
        /// </summary>
        private static VideoFrame Frame(PlayMoviePanel p) => PictureDataUtil.GetCameraFrame(p.ChapterDataList, p.Value);

        /// <summary>
        /// The player's active filter object, read from a private field of PlayMovieControl.
        /// </summary>
        private static object Filter(PlayMoviePanel p) => Find<object>(Find<PlayMovieControl>(p, "playMovie"), "activeMf");

        /// <summary>
        /// Samples the centre pixel; the image must be a Bitmap.
        /// </summary>
        private static Color Pixel(Image image) => ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);

        [Fact]
        public void SelectingATripOrChapterRowPlaysItFromItsStartWithChartsMetersAndDateInStep()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                Select(form, "dgvRec", 1);
                Assert.Equal(2, player.ChapterDataList.Count);
                Assert.Equal("m" + TestCard.Name(1, 0) + ".MP4", Path.GetFileName(player.CurrentChapterData.PathMp4));
                Assert.Equal(0, player.Value);

                // 2500 ms lies past the first chapter's 2000 ms, so playback is in chapter index
                // 1.
                PlayTo(player, 2500);
                var frame = Frame(player);
                Assert.Equal(1, player.CurrentIndex);
                // Both charts' private position fields and the meter's speed must match the player
                // at the same moment.
                Assert.Equal(player.Value, Find<int>(Find<LineChart>(form, "lineChart"), "value"));
                Assert.Equal(player.Value, Find<int>(Find<CircleChart>(form, "circleChart"), "markerValue"));
                Assert.Equal(frame.Speed, Find<double>(Find<Control>(form, "sMeterDigital"), "realSpeed"));
                // The date label uses the format chosen in settings, rendered with en-US names.
                Assert.Equal(frame.Time.ToString(DateFormatTypeUtil.DateTimeFormatDotList[(DateFormatType)Settings.Default.iniDateFormat],
                    new System.Globalization.CultureInfo("en-US")), Find<Control>(form, "lblDateTime").Text);
                // The GPS icon is compared with the "on" picture by its centre pixel.
                using (var on = Resources.parts_gps_on) Assert.Equal(Pixel(on), Pixel(Find<PictureBox>(form, "pctGps").Image));

                Find<Tabs>(form, "tabControl").SelectedIndex = 1;
                Select(form, "dgvChapter", 1);
                Assert.Equal(1, player.CurrentIndex);
                // Chapter row 1 seeks to the summed start of chapter 1, frame 0, which is 2000 ms
                // for 2 s chapters.
                Assert.Equal(PictureDataUtil.GetSumFrameTimeSpan(player.ChapterDataList, 1, 0), player.Value);
                Done(form);
            });
        }

        [Fact]
        public void SelectingAnEventOrSurveillanceRowPlaysItsWindow()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                Select(form, "dgvRec", 1);                                             // the chapter list: trip 2
                var tabs = Find<Tabs>(form, "tabControl");
                tabs.SelectedIndex = 2;
                Select(form, "dgvEvent", 0);
                Assert.Equal(Const.CommonConst.PlayType.Event, player.PlayType);
                // An event starts playing at the lower end of its window.
                Assert.Equal(player.MinValue, player.Value);
                Assert.Equal("- 01.5", Find<Control>(player, "lblDiffSec").Text);       // the G event 1.5 s on
                PlayTo(player, 2500);                                                  // into trip 1's second chapter
                Assert.Equal(0, Find<Grid>(form, "dgvChapter").CurrentRow.Index);      // not trip 2's

                tabs.SelectedIndex = 3;
                Select(form, "dgvSurveillance", 0);
                Assert.Equal(Const.CommonConst.PlayType.Surveillance, player.PlayType);
                // A surveillance row starts at its offset into the clip.
                Assert.Equal(TestCard.SurvOffsetMs, player.Value);

                tabs.SelectedIndex = 0;                                               // the trip played first, again
                Select(form, "dgvRec", 0);
                Assert.Equal(Const.CommonConst.PlayType.Movie, player.PlayType);
                Done(form);
            });
        }

        [Fact]
        public void ConsoleButtonsPlayPauseStopStepChangeChapterAndTripAndSeek()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                PlayTo(player, 500);
                Assert.Equal(Const.CommonConst.PlayStatus.Pause, player.PlayStatus);

                // a frame step moves one frame time (1/10 s) plus 100 ms
                int at = player.Value;
                var step = Find<Control>(player, "btnMovieKomaGo");
                step.Focus();
                // The step buttons are driven by mouse down and up on a focused control, not by
                // Click. With at = 500, one step forward gives 700, and one back returns to 500.
                M.Down(step, 1, 1);
                M.Up(step, 1, 1);
                Assert.Equal(at + 200, player.Value);
                step = Find<Control>(player, "btnMovieKomaBack");
                step.Focus();
                M.Down(step, 1, 1);
                M.Up(step, 1, 1);
                Assert.Equal(at, player.Value);

                // Forward jumps to the next chapter's start; Rewind returns to chapter 0.
                Click(player, "btnMovieForward");
                Assert.Equal(1, player.CurrentIndex);
                Assert.Equal(PictureDataUtil.GetSumFrameTimeSpan(player.ChapterDataList, 1, 0), player.Value);
                Click(player, "btnMovieRewind");
                Assert.Equal(0, player.CurrentIndex);

                // 4500 ms lies in the third chapter, which runs 4000–6000 ms, so CurrentIndex
                // becomes 2.
                Find<PlayTrackBar>(player, "trcPlayMovie").Value = 4500;               // the seek bar
                Assert.Equal(2, player.CurrentIndex);
                Assert.Equal(4500, player.Value);
                Click(player, "btnMovieStop");
                Assert.Equal(Const.CommonConst.PlayStatus.Stop, player.PlayStatus);

                // last/first: the next and the previous trip (not the event list) while a trip plays
                Click(player, "btnMovieLast");
                Assert.Equal(Const.CommonConst.PlayType.Movie, player.PlayType);
                // The second trip has two chapters and the first has three, so the counts show
                // which trip was loaded.
                Assert.Equal(2, player.ChapterDataList.Count);
                Click(player, "btnMovieFirst");
                Assert.Equal(3, player.ChapterDataList.Count);
                Done(form);
            });
        }

        [Fact]
        public void SpeedVolumeAndBrightnessSlidersReachThePicture()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                var movie = Find<PlayMovieControl>(player, "playMovie");
                Find<ImageTrackBar>(player, "trcVolume").Value = 8;
                Assert.InRange(movie.Volume, -2999, -1);                              // 0 loudest, -3000 softest
                Click(player, "btnVolume");                                           // mute
                // Mute sets the volume to −10000, below the slider's softest value.
                Assert.Equal(-10000, movie.Volume);

                Find<ImageTrackBar>(player, "trcPlaySpeed").Value = 2;
                Assert.Equal("x2", Find<Control>(player, "lblPlaySpeedRate").Text);
                Click(player, "btnMoviePlay");
                Pump(() => false, 1000);
                Assert.InRange(player.Value, 1200, 2600);                             // about 2 s of the trip in 1 s
                Click(player, "btnMoviePause");

                // Both images are taken while paused at the same frame, so only the gamma change
                // separates them.
                using (var before = player.GetCurrentOrgImage())
                {
                    Find<ImageTrackBar>(player, "trcGamma").Value = 3.0M;
                    using (var after = player.GetCurrentOrgImage())
                        Assert.True(Pixel(after).GetBrightness() > Pixel(before).GetBrightness());
                }
                Done(form);
            });
        }

        [Fact]
        public void ClickingAndDraggingOnTheLineChartSeeks()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                PlayTo(player, 200);
                var chart = Find<LineChart>(form, "lineChart");
                var area = Find<RectangleF>(chart, "chart");
                // 5 px below the top of the plot area, so the press lands inside it.
                int y = (int)area.Y + 5;
                M.Down(chart, (int)(area.X + area.Width / 2), y);
                // The press seeks through GetLocationToX, but the release after a drag seeks
                // through GetLocationToXMarume. Each assertion uses the matching conversion.
                Assert.Equal(chart.GetLocationToX(new Point((int)(area.X + area.Width / 2), y)), player.Value);
                M.Move(chart, (int)(area.X + area.Width * 3 / 4), y);
                M.Up(chart, (int)(area.X + area.Width * 3 / 4), y);
                Assert.Equal(chart.GetLocationToXMarume(new Point((int)(area.X + area.Width * 3 / 4), y)), player.Value);
                Assert.Equal(Const.CommonConst.PlayStatus.Pause, player.PlayStatus);
                Done(form);
            });
        }

        [Fact]
        public void StopwatchMarksItsLapsOnTheSeekBarAndAsksOnceBeforeANewRowDropsThem()
        {
            Run(() =>
            {
                ResetSettings();
                // Boxes are not auto-closed here because this test answers the trip-change
                // question itself.
                var form = OpenCard(out var player, false);
                PlayTo(player, 200);
                Click(form, "btnStopWatch");
                var watch = Find<Dialogs.StopWatchDialog>(form, "stopWatchDialog");
                Assert.True(watch.Visible);
                // The stopwatch starts near 200 ms, records a lap near 700 ms and stops near 1200
                // ms, leaving one lap.
                Click(watch, "btnStrStp");
                PlayTo(player, 700);
                Click(watch, "btnRapRst");
                PlayTo(player, 1200);
                Click(watch, "btnStrStp");
                var bar = Find<PlayTrackBar>(player, "trcPlayMovie");
                // The seek bar holds its own copy of the stopwatch status, and the same lap list
                // the window holds.
                Assert.Equal(Dialogs.StopWatchStatus.Stop, Find<Dialogs.StopWatchStatus>(bar, "swStatus"));
                Assert.Equal(watch.LapSumFrameTimeSpanList, Find<List<int>>(bar, "swLapSumFrameTSList"));
                Assert.Single(watch.LapSumFrameTimeSpanList);

                var answer = DialogResult.Cancel;
                var asked = new List<Form>();
                // Every form except the stopwatch window is recorded and given the current answer.
                // Returning false leaves the form to close with that result.
                Answer(f =>
                {
                    if (f == watch) return false;
                    asked.Add(f);
                    f.DialogResult = answer;
                    return false;
                });
                // The question is answered Cancel, so the first trip and its lap stay.
                Select(form, "dgvRec", 1);
                Pump(() => false, 300);
                Assert.Single(asked);
                Assert.Equal(3, player.ChapterDataList.Count);                          // kept
                Assert.Single(watch.LapSumFrameTimeSpanList);

                // The question is answered OK, so the second trip loads and the stopwatch returns
                // to Ready. asked reaching 2 shows one question per row change.
                answer = DialogResult.OK;
                Select(form, "dgvRec", 1);
                Pump(() => false, 300);
                Assert.Equal(2, asked.Count);
                Assert.Equal(2, player.ChapterDataList.Count);
                Assert.Equal(Dialogs.StopWatchStatus.Ready, watch.Status);
                Done(form);
            });
        }

        [Fact]
        public void StoppingThePlayerStopsTheStopwatchAtThatMomentAlsoWhileItsWindowIsClosed()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player, false);
                PlayTo(player, 200);
                Click(form, "btnStopWatch");
                var watch = Find<Dialogs.StopWatchDialog>(form, "stopWatchDialog");
                Click(watch, "btnStrStp");
                PlayTo(player, 700);
                int at = player.Value;
                watch.Hide(); // as closing it does
                Click(player, "btnMovieStop");
                Assert.Equal(Dialogs.StopWatchStatus.Stop, watch.Status);
                // The stop time is the player's position at the moment Stop was pressed.
                Assert.Equal(at, watch.StopSumFrameTimeSpan);
                Done(form);
            });
        }

        [Fact]
        public void ZoomEnlargesThePictureAroundTheClickedPointAndASecondClickResetsIt()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                PlayTo(player, 200);
                Find<ComboBox>(form, "cmbZoom").SelectedIndex = 2;                     // x3
                Assert.True(Find<PictureToggleButton>(form, "btnZoom").Checked);
                var picture = Find<Control>(Find<PlayMovieControl>(player, "playMovie"), "pnlMovie");
                // The VMR-9 windowless control is read from the active filter's private vmr9
                // field.
                var renderer = (IVMRWindowlessControl9)Find<object>(Filter(player), "vmr9");
                var source = new DsRect();

                M.ClickAt(picture, picture.Width / 2, picture.Height / 2);
                renderer.GetVideoPosition(source, null);
                // At x3 the source rectangle becomes 160/3 by 120/3, which is 53 by 40 with
                // integer division. Clicking the centre keeps (80, 60) inside it.
                Assert.Equal(new Size(160 / 3, 120 / 3), source.ToRectangle().Size);
                Assert.True(source.ToRectangle().Contains(80, 60));

                M.ClickAt(picture, picture.Width / 2, picture.Height / 2);
                renderer.GetVideoPosition(source, null);
                // The second click restores the full 160×120 source and unchecks the zoom button.
                Assert.Equal(new Rectangle(0, 0, 160, 120), source.ToRectangle());
                Assert.False(Find<PictureToggleButton>(form, "btnZoom").Checked);
                Done(form);
            });
        }

        [Fact]
        public void FullScreenTakesThePlayerIntoItsWindowAndGivesItBack()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                PlayTo(player, 200);
                var panel = Find<Control>(form, "pnlPlayMoviePanel");
                Control shownIn = null;
                Answer(f =>
                {
                    // When the full-screen window shows, the panel's parent is recorded. The
                    // second press is queued with BeginInvoke, so it runs once that window is up.
                    shownIn = panel.Parent;
                    f.BeginInvoke(new Action(() => Click(form, "btnFullScreen")));
                    return false;
                });
                Click(form, "btnFullScreen");
                Assert.IsType<Dialogs.FullscreenDialog>(shownIn);
                Assert.Same(Find<Control>(form, "pnlCenter"), panel.Parent);
                // Back in the main window, the panel sits above the bottom panel.
                Assert.True(panel.Bottom <= Find<Control>(form, "pnlBottom").Top);
                Done(form);
            });
        }

        [Fact]
        public void SpeedIsShownInMphWhenTheViewerIsSetSo()
        {
            Run(() =>
            {
                ResetSettings();
                // The unit is set before the card opens, so the MPH meter is the one that gets
                // fed.
                Settings.Default.iniSpeedMeter = (int)SpeedMeterType.MPH;
                var form = OpenCard(out var player);
                PlayTo(player, 1000);
                Assert.Equal(Frame(player).SpeedMPH, Find<double>(Find<Control>(form, "sMeterMPHDigital"), "realSpeed"));
                // For a non-zero speed, the mph value is below the km/h value.
                Assert.True(Frame(player).SpeedMPH < Frame(player).Speed);
                Done(form);
            });
        }

        [Fact]
        public void DigitalMetersShowTheSpeedAgainWhenGpsReturnsAtTheSameSpeed()
        {
            Run(() =>
            {
                var kmh = new SMeterDigital();
                var mph = new SMeterMPHDigital();
                foreach (var (meter, set) in new (Control, Action<VideoFrame, bool>)[] { (kmh, kmh.SetContents), (mph, mph.SetContents) })
                {
                    meter.Size = new Size(120, 40);
                    set(new VideoFrame { Speed = 0, GPS = true }, false);
                    using (var zero = new Bitmap(120, 40))
                    using (var shown = new Bitmap(120, 40))
                    {
                        meter.DrawToBitmap(zero, new Rectangle(0, 0, 120, 40));
                        Func<bool> showsZero = () =>
                        {
                            meter.DrawToBitmap(shown, new Rectangle(0, 0, 120, 40));
                            return Enumerable.Range(0, 120 * 40).All(i => zero.GetPixel(i % 120, i / 120) == shown.GetPixel(i % 120, i / 120));
                        };
                        set(new VideoFrame { Speed = 0, GPS = false }, false);
                        // Losing GPS must change the picture away from the reference.
                        Assert.False(showsZero());
                        set(new VideoFrame { Speed = 0, GPS = true }, true);
                        // GPS returns at the same speed of 0, with true as the second argument, so
                        // the meter must redraw to exactly the reference.
                        Assert.True(showsZero(), meter.GetType().Name + " still shows the hyphen");
                    }
                    meter.Dispose();
                }
            });
        }

        [Fact]
        public void TheLineChartMarksTheGEventOnlyWhileAnEventPlays()
        {
            Run(() =>
            {
                ResetSettings();
                var form = OpenCard(out var player);
                var chart = Find<LineChart>(form, "lineChart");
                Func<int, Color> lineAt = ms =>
                {
                    // Takes the chart's x for ms, and a y halfway between the heights of its
                    // maximum and minimum.
                    var top = chart.GetLocation(ms, chart.Maximum);
                    var bottom = chart.GetLocation(ms, chart.Minimum);
                    using (var image = new Bitmap(chart.Width, chart.Height))
                    using (var g = Graphics.FromImage(image))
                    {
                        // OnPaint is called directly into an off-screen bitmap, so the check needs
                        // no visible window.
                        M.Call(chart, "OnPaint", new PaintEventArgs(g, chart.ClientRectangle));
                        return image.GetPixel((int)top.X, (int)((top.Y + bottom.Y) / 2));
                    }
                };
                PlayTo(player, 1000);
                // At 0 ms during a trip there is no red mark.
                Assert.NotEqual(Color.Red.ToArgb(), lineAt(0).ToArgb());                 // a trip has no event
                Find<Tabs>(form, "tabControl").SelectedIndex = 2;
                Select(form, "dgvEvent", 0);
                // Once the event row plays, the line at its G offset is drawn red.
                Assert.Equal(Color.Red.ToArgb(), lineAt(TestCard.GOffsetMs).ToArgb());
                Done(form);
            });
        }
    }
}
