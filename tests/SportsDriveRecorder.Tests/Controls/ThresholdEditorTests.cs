using System.Collections.Generic;
using Controls;
using Controls2;
using Xunit;

namespace SportsDriveRecorder.Tests.Controls
{
    public class ThresholdEditorTests
    {
        [Fact]
        public void DraggingALine_SnapsToItsStepClampsToItsBoundsAndReportsIt()
        {
            // Accel: the time line (x) at 1.0 s, 1 to 3 in steps of 1; the speed line (y) at 12 km/h, 5 to 30.
            var chart = new DragThresholdLineChart { ChartType = ThresholdGraphType.Accel };
            var events = new List<DragControlEventArgs>();
            chart.ValueChanged += (s, e) => events.Add(e);
            int x = chart.ConvertXFromGlobal(1);

            Mouse.Down(chart, x, 100);
            Mouse.Move(chart, chart.ConvertXFromGlobal(2.3f), 100);
            Assert.Equal(2f, (float)chart.RowDragLines[0]);
            Mouse.Move(chart, chart.ConvertXFromGlobal(4.1f), 100);
            Assert.Equal(3f, (float)chart.RowDragLines[0]);
            Mouse.Move(chart, chart.ConvertXFromGlobal(-0.2f), 100);
            Assert.Equal(1f, (float)chart.RowDragLines[0]);
            Mouse.Up(chart, 0, 100);
            Mouse.Move(chart, chart.ConvertXFromGlobal(2f), 100);
            Assert.Equal(1f, (float)chart.RowDragLines[0]);
            Assert.Equal(3, events.Count);
            Assert.All(events, e => Assert.True(e.IsRowLine && e.Index == 0));

            // Away from the time line the speed line is taken at its own row.
            Mouse.Drag(chart, 60, chart.ConvertYFromGlobal(12), 60, chart.ConvertYFromGlobal(20.2f));
            Assert.Equal(20f, (float)chart.ColDragLines[0]);
            Assert.False(events[3].IsRowLine);

            // A click on no line starts no drag.
            Mouse.Drag(chart, 60, chart.ConvertYFromGlobal(25), 60, chart.ConvertYFromGlobal(8));
            Assert.Equal(20f, (float)chart.ColDragLines[0]);
        }

        [Fact]
        public void ALineStopsAtItsNeighbour()
        {
            // SpeedOver has two speed lines, 80 and 100: the lower one cannot pass the upper one.
            var chart = new DragThresholdLineChart { ChartType = ThresholdGraphType.SpeedOver };
            Mouse.Drag(chart, 60, chart.ConvertYFromGlobal(80), 60, chart.ConvertYFromGlobal(150));
            Assert.Equal(new[] { 100f, 100f }, chart.ColDragLines.ToArray(typeof(float)));
        }

        [Fact]
        public void SpeedParameterChart_KeepsItsSpeedsInOrderAndItsRatesAtMostOne()
        {
            var chart = new DragThresholdSpeedParameterChart();
            DragControlEventArgs last = null;
            chart.ValueChanged += (s, e) => last = e;

            // V1 (60 km/h) dragged past V2 (100 km/h) stops at V2.
            Mouse.Drag(chart, chart.ConvertXFromGlobal(60), 150, chart.ConvertXFromGlobal(127), 150);
            Assert.Equal(new[] { 100f, 100f }, chart.RowDragLines);
            Assert.True(last.IsRowLine);

            // The rate right of V2 (0.6) is snapped to 0.01 and capped at 1, below its maximum of 2.
            chart = new DragThresholdSpeedParameterChart();
            chart.ValueChanged += (s, e) => last = e;
            int x = chart.ConvertXFromGlobal(150);
            Mouse.Drag(chart, x, chart.ConvertYFromGlobal(0.6f), x, chart.ConvertYFromGlobal(0.733f));
            Assert.Equal(0.73f, chart.ColDragLines[2], 3);
            Mouse.Drag(chart, x, chart.ConvertYFromGlobal(0.73f), x, chart.ConvertYFromGlobal(1.12f));
            Assert.Equal(1f, chart.ColDragLines[2]);
            Assert.True(!last.IsRowLine && last.Index == 2);

            // The rate left of V1 (0.4) can be dragged too.
            x = chart.ConvertXFromGlobal(30);
            Mouse.Drag(chart, x, chart.ConvertYFromGlobal(0.4f), x, chart.ConvertYFromGlobal(0.3f));
            Assert.Equal(0.3f, chart.ColDragLines[0], 3);
            Assert.True(!last.IsRowLine && last.Index == 0);
        }
    }
}
