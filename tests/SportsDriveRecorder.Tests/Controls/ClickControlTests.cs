using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Xunit;

namespace SportsDriveRecorder.Tests.Controls
{
    // TimeSlot, CarStatusPanel and ClickTrackBar read the pointer from Cursor.Position, so each is
    // shown in a form and the cursor is moved over it.
    public class ClickControlTests : IDisposable
    {
        private readonly Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), ClientSize = new Size(700, 200) };

        private T Show<T>(T control, int width, int height) where T : Control
        {
            control.Size = new Size(width, height);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        public void Dispose() { form.Dispose(); }

        private static void DragHours(TimeSlot slot, int fromCell, int toCell)
        {
            Cursor.Position = slot.PointToScreen(new Point(fromCell * 26 + 13, 16));
            Mouse.Down(slot, 0, 0);
            Cursor.Position = slot.PointToScreen(new Point(toCell * 26 + 13, 16));
            Mouse.Move(slot, 0, 0);
            Mouse.Up(slot, 0, 0);
        }

        private static int[] Selected(TimeSlot slot) => Enumerable.Range(0, 24).Where(h => slot.Hours[h]).ToArray();

        [Fact]
        public void TimeSlot_ADragGivesTheRangeTheFirstHoursNewState()
        {
            // 26 px a cell; the strip starts at hour 5, so cells 2..4 are hours 7..9.
            TimeSlot slot = Show(new TimeSlot(), 624, 32);
            slot[9] = true;
            DragHours(slot, 2, 4);
            Assert.Equal(new[] { 7, 8, 9 }, Selected(slot));
            DragHours(slot, 3, 2);
            Assert.Equal(new[] { 9 }, Selected(slot));
            Assert.Equal("000000000100000000000000", TimeSettingPanel.BoolArrayToString(slot.Hours));

            // The start hour comes from GetStartHour: from 22, cell 3 is hour 1.
            TimeSlot.GetStartHour = () => 22;
            try
            {
                DragHours(slot, 3, 3);
            }
            finally
            {
                TimeSlot.GetStartHour = null;
            }
            Assert.Equal(new[] { 1, 9 }, Selected(slot));

            // A drag that ends just past the last cell stops at the last cell (hours 3 and 4).
            Cursor.Position = slot.PointToScreen(new Point(22 * 26 + 13, 16));
            Mouse.Down(slot, 0, 0);
            Cursor.Position = slot.PointToScreen(new Point(slot.Width, 16));
            Mouse.Move(slot, 0, 0);
            Mouse.Up(slot, 0, 0);
            Assert.Equal(new[] { 1, 3, 4, 9 }, Selected(slot));
        }

        [Fact]
        public void CarStatusPanel_AClickSelectsTheHalfOnItsSideOfTheSlantedDivider()
        {
            // 200 px wide: the divider runs from (103, 0) down to (97, 40).
            CarStatusPanel panel = Show(new CarStatusPanel(), 200, 40);
            int changes = 0;
            panel.SelectedCarStatusChanged += (s, e) => changes++;
            panel.SetValues("load", "empty");
            Assert.Equal("load", panel.SelectedValue);

            Mouse.ClickAt(panel, 150, 20);
            Assert.Equal("empty", panel.SelectedValue);
            Mouse.ClickAt(panel, 101, 38);
            Assert.Equal("empty", panel.SelectedValue);
            Mouse.ClickAt(panel, 101, 2);
            Assert.Equal("load", panel.SelectedValue);
            Mouse.ClickAt(panel, 50, 20);
            Assert.Equal(3, changes);

            // With only the load value there is nothing to switch to.
            panel.SetValues("load");
            Mouse.ClickAt(panel, 150, 20);
            Assert.False(panel.Shift());
            Assert.Equal("load", panel.SelectedValue);
            Assert.Equal(4, changes);
        }

        [Fact]
        public void ClickTrackBar_AClickInsideTheBorderSetsTheValueAtThatPoint()
        {
            // 102 px with a 1 px border: 100 px of bar for 0..200.
            ClickTrackBar bar = Show(new ClickTrackBar { Maximum = 200 }, 102, 20);
            int clicks = 0;
            bar.Click += (s, e) => clicks++;
            Mouse.ClickAt(bar, 51, 10);
            Assert.Equal(100, bar.Value);
            Mouse.ClickAt(bar, 76, 10);
            Assert.Equal(150, bar.Value);
            Mouse.ClickAt(bar, 0, 10);
            Assert.Equal(150, bar.Value);
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void CustomScrollbar_DraggingTheThumbMovesValueByTheShareOfItsTravel()
        {
            // The track starts below the up arrow and is 256 px: the 56-px thumb travels 200 px.
            var bar = new SportsDriveRecorder.Controls.CustomScrollbar();
            int top = bar.UpArrowImage.Height, x = bar.Width / 2;
            Show(bar, bar.Width, top + 256 + bar.DownArrowImage.Height);
            foreach (int min in new[] { 0, 50 })
            {
                bar.Minimum = min;
                bar.Maximum = min + 100;
                bar.Value = min;
                Cursor.Position = bar.PointToScreen(new Point(x, top + 10));
                Mouse.Down(bar, x, top + 10);
                Mouse.Move(bar, x, top + 10);
                Assert.Equal(min, bar.Value);
                Mouse.Move(bar, x, top + 110);
                Assert.Equal(min + 45, bar.Value);
                Mouse.Up(bar, x, top + 110);
            }
        }
    }
}
