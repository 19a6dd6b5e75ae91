/*
 * Tests the main window's web map by reading the JavaScript calls the map control sent to its
 * WebView2 core, and by posting messages back as the page would. WithCard opens the window and
 * waits for the map to run. It then loads a freshly written card and waits until chapter markers
 * are sent again. Only then does it hand the window, the core and its live list of executed
 * scripts to the test body, and afterwards it checks that no box appeared. The tests cover marker
 * ids, the drawn route, the car's movement, and how a posted marker id selects rows and loads the
 * player. The last test works the hide, show and pop-out buttons without a card.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using WebMapControl;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;
using DataGridView = System.Windows.Forms.DataGridView;
using Map = WebMapControl.WebMapControl;

namespace SportsDriveRecorder.Tests.App
{
    // The map of the main window, read from the scripts the WebView2 stand-in is given.
    public class MapTests
    {
        // Runs the body on the main window with the test card open, given the scripts the map page
        // was sent; no message box may show.
        private static void WithCard(Action<frmMain, CoreWebView2, List<string>> body)
        {
            Run(() =>
            {
                ResetSettings();
                var boxes = Answer(f => true);
                var form = Open();
                var map = Find<Map>(form, "webMapControl");
                Assert.True(Pump(() => map.CurrentMapState == MapState.Run));
                // ExecutedScripts is read live, so the body sees scripts added after this point
                // and can clear the list.
                CoreWebView2 web = Find<WebView2>(map, "webView").CoreWebView2;
                try
                {
                    // ReadFile returns true when the MOVE folder of the fresh card loads.
                    Assert.True(form.ReadFile(Path.Combine(TestCard.Write(), "MOVE")));
                    // opening reloads the page; the markers are sent again once it reports start-up
                    Assert.True(Pump(() => map.CurrentMapState == MapState.Run && web.ExecutedScripts.Any(s => s.StartsWith("addMarker(\"C"))));
                    body(form, web, web.ExecutedScripts);
                    Assert.Empty(boxes);
                }
                finally
                {
                    form.Close(); // while the boxes are still answered
                }
            });
        }

        /// <summary>
        /// Gives the indexes of the selected rows as strings, to compare with literal string
        /// arrays.
        /// </summary>
        private static IEnumerable<string> Rows(frmMain form, string grid) =>
            Find<DataGridView>(form, grid).SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index.ToString());

        [Fact]
        public void OpeningACard_MarksEachChapterEventAndSurveillance_AndAChapterRowActivatesItsOwnMarker()
        {
            WithCard((form, _, scripts) =>
            {
                // Each marker's id is paired with the character three from the end; for a script
                // ending in `, 1);` that is "1". Distinct removes the repeats sent after the page
                // reload. Trip 0 has three chapter markers and trip 1 has two.
                Assert.Equal(new[] { "E0 2", "S0 3", "C0_0 1", "C0_1 1", "C0_2 1", "C1_0 1", "C1_1 1" },
                    scripts.Where(s => s.StartsWith("addMarker(")).Select(s => s.Split('"')[1] + " " + s[s.Length - 3]).Distinct());

                // the second trip's second chapter, as a user picks it in the lists
                var rec = Find<DataGridView>(form, "dgvRec");
                // CurrentCell is set as a click would set it. Choosing trip row 1 and then chapter
                // row 1 must activate marker C1_1.
                rec.CurrentCell = rec.Rows[1].Cells[0];
                var chapters = Find<DataGridView>(form, "dgvChapter");
                chapters.CurrentCell = chapters.Rows[1].Cells[0];
                Assert.Equal("changeActiveMarker(\"C1_1\");", scripts.Last(s => s.StartsWith("changeActiveMarker(")));
            });
        }

        [Fact]
        public void PlayingATrip_DrawsItsRouteAndMovesTheCarAlongIt()
        {
            WithCard((form, _, scripts) =>
            {
                // The route is sent as addPolyPoint calls, finished by drawPolyline.
                Assert.True(Pump(() => scripts.Contains("drawPolyline();")));
                List<string> route = scripts.Where(s => s.StartsWith("addPolyPoint(")).ToList();
                // The points are written latitude first, then longitude.
                Assert.Contains("addPolyPoint(35.68, 139.7);", route);
                Assert.DoesNotContain(route, s => s.Contains("139.71")); // the second trip lies 0.01° east

                // The list is cleared so that only the car positions from this playback are
                // counted.
                scripts.Clear();
                Find<PlayMoviePanel>(form, "playMoviePanel").Play();
                Assert.True(Pump(() => scripts.Count(s => s.StartsWith("drawMyCar(")) >= 3));
                // The second comma-separated argument of drawMyCar is taken as the longitude and
                // parsed invariantly.
                List<double> lng = scripts.Where(s => s.StartsWith("drawMyCar("))
                    .Select(s => double.Parse(s.Split(',')[1], CultureInfo.InvariantCulture)).ToList();
                // Each successive longitude must be strictly greater than the one before.
                Assert.All(lng.Zip(lng.Skip(1), (a, b) => b - a), d => Assert.True(d > 0)); // east, as the card drives
            });
        }

        [Fact]
        public void MarkerIdPostedByThePage_SelectsItsRowAndLoadsItIntoThePlayer()
        {
            WithCard((form, web, _) =>
            {
                var player = Find<PlayMoviePanel>(form, "playMoviePanel");
                var tabs = Find<System.Windows.Forms.TabControl>(form, "tabControl");
                void Post(string id, string tab)
                {
                    // Posts the id exactly as the page would post it on a marker click.
                    web.ExecuteScriptAsync($"window.chrome.webview.postMessage(\"{id}\");");
                    // Waits until the form switches to the tab that belongs to the id's kind of
                    // marker.
                    Assert.True(Pump(() => tabs.SelectedTab.Name == tab));
                }

                Post("C1_1", "tabChapter");
                Assert.Equal(new[] { "1" }, Rows(form, "dgvRec"));
                Assert.Equal(new[] { "1" }, Rows(form, "dgvChapter"));
                Assert.EndsWith(TestCard.Name(1, 1) + ".MP4", player.CurrentChapterData.PathMp4);

                Post("E0", "tabEvent");
                Assert.Equal(new[] { "0" }, Rows(form, "dgvEvent"));
                Assert.Equal(Const.CommonConst.PlayType.Event, player.PlayType);
                // playing on into the event's next chapter leaves the chapter list (another trip's) unselected
                player.Play();
                // A CurrentIndex above 0 means playback has moved past the event's first chapter.
                Assert.True(Pump(() => player.CurrentIndex > 0));
                Assert.Empty(Rows(form, "dgvChapter"));

                Post("S0", "tabSurveillance");
                Assert.Equal(new[] { "0" }, Rows(form, "dgvSurveillance"));
                Assert.Equal(Const.CommonConst.PlayType.Surveillance, player.PlayType);
            });
        }

        [Fact]
        public void MapButtons_HideShowAndPopTheMapOutAndBack()
        {
            Run(() =>
            {
                ResetSettings();
                var form = Open();
                var map = Find<Control>(form, "webMapControl");
                var showButton = Find<Control>(form, "pnlMapButton");
                Click(form, "btnMapHide");
                // Hiding the map shows the panel with the button that brings it back; pressing
                // that button reverses both.
                Assert.False(map.Visible);
                Assert.True(showButton.Visible);
                Click(form, "btnMap");
                Assert.True(map.Visible);
                Assert.False(showButton.Visible);

                Click(form, "btnPopup");
                // Popping out moves the map into a CustomDialog owned by the main window. The
                // docked map panel and the show button are both hidden.
                var window = Assert.IsType<CustomDialog>(map.FindForm());
                Assert.True(window.Visible && map.Visible);
                Assert.Same(form, window.Owner);
                Assert.False(Find<Control>(form, "pnlMap").Visible || showButton.Visible);
                // the window's own pop-up button, and its X, dock the map back
                Click(window, "btnPopup");
                Assert.Same(form, map.FindForm());
                Assert.True(map.Visible && !window.Visible);
                Click(form, "btnPopup");
                window.Close();
                Assert.Same(form, map.FindForm());
                Assert.False(window.IsDisposed);
                window.Dispose(); // Mono leaves an owned window open when its owner closes
            });
        }
    }
}
