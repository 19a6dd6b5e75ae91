using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using WebMapControl;
using Xunit;
using Map = WebMapControl.WebMapControl;

namespace SportsDriveRecorder.Tests.WebMap
{
    public class WebMapControlTests
    {
        // Shows the control in a form and runs the message loop until the page has reported
        // start-up; returns the scripts the page was given.
        private static List<string> Start(Map map)
        {
            var form = new Form();
            form.Controls.Add(map);
            form.Show();
            var watch = Stopwatch.StartNew();
            while (map.CurrentMapState != MapState.Run && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }
            Assert.Equal(MapState.Run, map.CurrentMapState);
            return ((WebView2)map.Controls[0]).CoreWebView2.ExecutedScripts;
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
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
            map.MarkerClick += (s, e) => clicks.Add(e);
            map.AddMarker("C3", 35.1, 139.1, "", MarkerType.NORMAL, 1, 2);
            map.AddMarker("E4", 35.2, 139.2, "", MarkerType.EVENT, 4);
            var webView = (WebView2)map.Controls[0];
            Start(map);

            foreach (string id in new[] { "C3", "E4", "X9" })
            {
                webView.CoreWebView2.ExecuteScriptAsync($"window.chrome.webview.postMessage(\"{id}\");");
            }
            Pump();

            Assert.Equal(new[] { ("C3", MarkerType.NORMAL, 1, 2, -1), ("E4", MarkerType.EVENT, -1, -1, 4) },
                clicks.Select(e => (e.Id, e.Marker, e.TripIndex, e.ChapterIndex, e.EventIndex)));
        }
    }
}
