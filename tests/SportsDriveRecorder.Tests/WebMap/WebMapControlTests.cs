using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using WebMapControl;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;
using Map = WebMapControl.WebMapControl;

namespace SportsDriveRecorder.Tests.WebMap
{
    public class WebMapControlTests : IDisposable
    {
        private readonly Form form = new Form();

        public void Dispose() { form.Dispose(); } // an open form would be taken for a dialog by the next class's test

        // Shows the control in a form and runs the message loop until the page has reported
        // start-up; returns the scripts the page was given.
        private List<string> Start(Map map)
        {
            form.Controls.Add(map);
            form.Show();
            Assert.True(Pump(() => map.CurrentMapState == MapState.Run, 10000));
            return ((WebView2)map.Controls[0]).CoreWebView2.ExecutedScripts;
        }

        [Fact]
        public void CallsBeforeStartUp_AreSentOnceWhenThePageReportsKidouOK()
        {
            var map = new Map();
            map.SetZoom("15");
            map.AddPolyPoint(35.1, 139.1);
            map.DrawPolyline();
            map.AddMarker("C0", 35.1, 139.1, "10:00", MarkerType.NORMAL, 0, 0);
            map.DrawMarker();
            map.DrawMyCar(35.2, 139.2, IconId.NE, true);

            List<string> scripts = Start(map);

            Assert.Equal(new[]
            {
                "setZoom(15);", "addPolyPoint(35.1, 139.1);", "drawPolyline();",
                "addMarker(\"C0\", 35.1, 139.1, \"10:00\", 1);", "drawMyCar(35.2, 139.2, 8, true);", "setCenter(35.2, 139.2);",
            }, scripts);
            // Another start-up report redraws only the car; the route and markers are not added again.
            map.OnHtmlInitialize("true");
            Assert.DoesNotContain(scripts.Skip(6), s => s.StartsWith("add"));
        }

        [Fact]
        public void AddPolyPoint_DropsZeroRepeatAndBackStepPoints()
        {
            var map = new Map();
            List<string> scripts = Start(map);
            foreach (var p in new[] { (0.0, 0.0), (35.1, 139.1), (35.1, 139.1), (35.2, 139.2), (35.1, 139.1), (0.0, 139.3) })
            {
                map.AddPolyPoint(p.Item1, p.Item2);
            }
            map.DrawPolyline();

            Assert.Equal(new[] { "addPolyPoint(35.1, 139.1);", "addPolyPoint(35.2, 139.2);", "addPolyPoint(0.0, 139.3);", "drawPolyline();" }, scripts);
        }

        [Fact]
        public void MarkerIdPostedByThePage_RaisesMarkerClickWithItsRow()
        {
            var map = new Map();
            var clicks = new List<MapEventArgs>();
            map.AddMarker("C3", 35.1, 139.1, "", MarkerType.NORMAL, 1, 2);
            map.AddMarker("E4", 35.2, 139.2, "", MarkerType.EVENT, 4);
            map.OnClick("C3"); // a click while no one listens is dropped
            map.MarkerClick += (s, e) => clicks.Add(e);
            var webView = (WebView2)map.Controls[0];
            Start(map);

            foreach (string id in new[] { "X9", "C3", "E4" }) // handled in turn: X9's click, if any, comes first
            {
                webView.CoreWebView2.ExecuteScriptAsync($"window.chrome.webview.postMessage(\"{id}\");");
            }
            Pump(() => clicks.Count >= 2);

            Assert.Equal(new[] { ("C3", MarkerType.NORMAL, 1, 2, -1), ("E4", MarkerType.EVENT, -1, -1, 4) },
                clicks.Select(e => (e.Id, e.Marker, e.TripIndex, e.ChapterIndex, e.EventIndex)));
        }
    }
}
