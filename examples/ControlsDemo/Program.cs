/*
 * Shows every control of Controls.dll with a few sample values, one tab per group: the charts, the
 * threshold editors (drag their lines), the panels and inputs (click the track bar, TimeSlot's
 * hours, CarStatusPanel's halves) and the DataGrid columns (edit the cells).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Controls2;
using DataLibrary.Util;

/// <summary>
/// Builds one window with a TabControl of four pages and fills each page with sample instances of
/// the Controls and Controls2 types and the DrawingUtil helpers. Page adds a scrollable white tab.
/// Put gives a control fixed pixel bounds, adds it to a parent and returns the same instance typed
/// as its concrete class, so setup can continue on it. The RectangularGraph and the DrawingUtil
/// drawings are not placed with Put; plain Panels paint them from Paint handlers, so they are
/// redrawn on each repaint. Main ends by running the message loop on the form.
/// </summary>
static class Program
{
    /// <summary>
    /// Bounds is set before the control is added, so it appears at its final position and size.
    /// Returning T rather than Control lets callers chain SetValues, Paint or DataSource, or keep
    /// the typed instance, without a cast.
    /// </summary>
    static T Put<T>(Control parent, T c, int x, int y, int w, int h) where T : Control
    {
        c.Bounds = new Rectangle(x, y, w, h);
        parent.Controls.Add(c);
        return c;
    }

    static TabPage Page(TabControl tabs, string text)
    {
        // AutoScroll gives a page scroll bars when a control's bounds reach past the visible tab
        // area.
        TabPage page = new TabPage(text) { BackColor = Color.White, AutoScroll = true };
        tabs.TabPages.Add(page);
        return page;
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread for features such as the
    /// clipboard and drag and drop.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // Every position below is in fixed pixels inside this 1400 by 900 client area; the
        // right-most column ends at x = 950 + 300 = 1250.
        Form form = new Form { Text = "Controls", ClientSize = new Size(1400, 900) };
        TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        form.Controls.Add(tabs);

        // グラフ
        TabPage p = Page(tabs, "グラフ");
        Put(p, new CircleChart { Maximum = 100, BlankColor = Color.LightGray, Points = new[] {
            new Chart1DPoint(30) { Color = Color.Red }, new Chart1DPoint(45) { Color = Color.Orange } } }, 10, 10, 160, 160);
        Put(p, new AbsolutePointChart { BaseValue = 0, FactorValue = 4 }, 180, 10, 220, 160);
        Put(p, new RelativePointChart(), 410, 10, 220, 160).SetValues(3, 12);
        Put(p, new RaderChart { Marks = new[] { 95, 80, 70, 55, 40, 20 }, AvgMarks = new[] { 70, 70, 60, 60, 50, 50 } }, 640, 10, 300, 260);
        Put(p, new RaderChart { RaderChartType = RaderChartType.Absolute, Marks = new[] { 60, 70, 80, 90, 50, 40 } }, 950, 10, 300, 260);
        BarChart bar = Put(p, new BarChart(), 10, 180, 300, 90);
        bar.Items.AddRange(new[] { new BarChartItem("一般道", 60), new BarChartItem("高速道", 30), new BarChartItem("その他", 10) { OutFlag = true } });
        ViolationGraph vg = Put(p, new ViolationGraph(), 320, 180, 310, 160);
        // The items already exist in the ViolationGraph, and the loop only sets descending values:
        // 7 for the first, 6 for the second, and so on. The index 4 below needs at least five
        // items.
        for (int i = 0; i < vg.Items.Count; i++) vg.Items[i].Value = 7 - i;
        vg.Items[4].Exclude = true;
        ViolationTable vt = Put(p, new ViolationTable(), 10, 350, 620, 260);
        string[] ranks = { "A", "B", "C", "D", "E", "A", "B", "C" };
        // This assumes vt.Items holds at least eight entries, one per rank. Entry i gets
        // ActualValue 3i, AppraisalValue 90 - 8i and MaxValue 40 + i as text, so entry 7 gets 21,
        // 34 and "47".
        for (int i = 0; i < 8; i++)
        {
            vt.Items[i].ActualValue = i * 3; vt.Items[i].AppraisalValue = 90 - i * 8;
            vt.Items[i].Rank = ranks[i]; vt.Items[i].Comment = "安全運転を心がけましょう"; vt.Items[i].MaxValue = (40 + i).ToString();
        }
        vt.Items[5].ExcludeFlg = true;
        // An alpha of 96 out of 255 makes the highlight colour partly transparent over the graph.
        Put(p, new ThresholdGraph { GraphType = ThresholdGraphType.Accel, HorizontalThreshold = 1.5f, VerticalThreshold = 15, HightlightColor = Color.FromArgb(96, Color.Gold) }, 640, 280, 300, 160);
        Put(p, new ThresholdGraph { GraphType = ThresholdGraphType.SpeedOver, HorizontalThreshold = 20, VerticalThreshold = 100, HightlightColor = Color.FromArgb(96, Color.Red) }, 950, 280, 300, 160);
        Put(p, new ThresholdGraph2 { GraphType = ThresholdGraphType.Decel, HorizontalThreshold = 1, VerticalThreshold = 12, HorizontalThreshold2 = 2, VerticalThreshold2 = 20 }, 640, 450, 300, 160);
        Put(p, new ThresholdGraph2 { GraphType = ThresholdGraphType.GSensor, HorizontalThreshold = 100, VerticalThreshold = 0.5f, HorizontalThreshold2 = 200, VerticalThreshold2 = 0.8f }, 950, 450, 300, 160);
        Put(p, new SpeedMeter { Speed = 95, BackColor = Color.Black }, 10, 620, 500, 40);
        Put(p, new ClickTrackBar { Maximum = 200, Value = 80 }, 10, 670, 500, 24);
        // StartDate and EndDate are four hours apart on the same day, 08:00 to 12:00.
        RectangularGraph rg = new RectangularGraph { GraphWidth = 600, GraphHeight = 150, TopMargin = 30, LeftMargin = 60, RightMargin = 10, BottomMargin = 20,
            StartDate = new DateTime(2024, 1, 1, 8, 0, 0), EndDate = new DateTime(2024, 1, 1, 12, 0, 0), HorizontalLineSpan = 3600, DispHorizonLineText = true };
        rg.ExplanatoryNotes.Add(new RectangularGraphExplanatoryNotes("走行", Brushes.SkyBlue));
        rg.ExplanatoryNotes.Add(new RectangularGraphExplanatoryNotes("停車", Brushes.Orange));
        rg.RowsItem.Add(new RectangularGraphRowsItem("車両1"));
        // This bar spans 20 to 95 minutes after StartDate, that is 08:20 to 09:35. The second
        // row's bar runs from 100 to 180 minutes, 09:40 to 11:00.
        rg.RowsItem[0].rectangularGraphColumnItem.Add(new RectangularGraphColumnItem("", rg.StartDate.AddMinutes(20), rg.StartDate.AddMinutes(95), Brushes.SkyBlue));
        rg.RowsItem.Add(new RectangularGraphRowsItem("車両2"));
        rg.RowsItem[1].rectangularGraphColumnItem.Add(new RectangularGraphColumnItem("", rg.StartDate.AddMinutes(100), rg.StartDate.AddMinutes(180), Brushes.Orange));
        // rg is drawn, not added. The lambda captures rg and draws it with the panel's Graphics on
        // every Paint, so later changes to rg appear once the panel repaints.
        Put(p, new Panel(), 640, 620, 620, 160).Paint += (s, e) => rg.DrawRectangularGraph(e.Graphics);

        // 閾値設定 (線をドラッグ)
        p = Page(tabs, "閾値設定");
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.Accel }, 10, 10, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.Decel }, 360, 10, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.SpeedOver }, 710, 10, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.Swerve }, 10, 210, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.Engine }, 360, 210, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.LongRun }, 710, 210, 340, 190);
        Put(p, new DragThresholdLineChart { ChartType = ThresholdGraphType.Idling }, 440, 410, 340, 190);
        Put(p, new DragThresholdSpeedParameterChart(), 10, 410, 420, 320);

        // パネルと入力
        p = Page(tabs, "パネル");
        Put(p, new Bevel { BevelOuter = Border3DStyle.Raised, BevelInner = Border3DStyle.Sunken }, 10, 10, 200, 80);
        Put(p, new DecorationPanel { UseHatchBrush = true, HatchStyle = System.Drawing.Drawing2D.HatchStyle.DiagonalCross, ForeColor = Color.SteelBlue, OutlineColor = Color.Navy }, 220, 10, 200, 80);
        // The transparent label lets the TitlePanel's own painting show behind the text.
        Put(p, new TitlePanel(), 430, 10, 300, 40).Controls.Add(new Label { Text = "タイトル", BackColor = Color.Transparent, Location = new Point(8, 2), AutoSize = true });
        Put(p, new PictureButton { Text = "ボタン" }, 740, 10, 120, 40);
        Put(p, new CarStatusPanel(), 10, 100, 300, 40).SetValues("実車");
        CarStatusPanel car = Put(p, new CarStatusPanel(), 320, 100, 300, 40);
        car.SetValues("実車", "空車");
        Put(p, new CarStatusPanel { ValueForLoadFileName = "Voice.dat" }, 630, 100, 200, 40).SetValues("Voice.dat");
        TimeSlot slot = Put(p, new TimeSlot { BackColor = Color.White }, 10, 150, 624, 32);
        slot.SetSelected(TimeSettingPanel.StringToBoolArray("000000011110000001110000"));
        TimeSettingPanel tsp = Put(p, new TimeSettingPanel { Title = "■ 時間帯1", TimeName = "朝", AccidentReason = "通勤ラッシュ", TimePoint = 1.5 }, 10, 200, 973, 96);
        // SelectAll acts on the TimeSlot owned by the settings panel, not on slot above.
        tsp.TimeSlot.SelectAll();
        MountDirComboBox mount = Put(p, new MountDirComboBox(), 10, 310, 240, 30);
        // Splitting on single spaces yields 21 codes, and each becomes a ValueNamePair whose
        // display text repeats the code.
        foreach (string v in "00 11 12 13 14 21 22 23 24 31 32 33 34 41 42 43 44 51 52 53 54".Split(' '))
            mount.Items.Add(new ValueNamePair(v, "取付方向 " + v));
        // Index 0 selects the first pair added, the one with code "00".
        mount.SelectedIndex = 0;
        // One 13 by 13 bitmap filled orange serves as the image for all three legend entries.
        Bitmap swatch = new Bitmap(13, 13);
        using (Graphics g = Graphics.FromImage(swatch)) g.Clear(Color.Orange);
        LegendPictureItem[] legends = { new LegendPictureItem { Text = "急加速", Image = swatch }, new LegendPictureItem { Text = "急減速", Image = swatch },
            new LegendPictureItem { Text = "速度超過", Image = swatch } };
        // types and names line up by index, with eight entries each, matching the 8 passed to
        // GetRaderChartPoint below.
        int[] types = { 0, 1, 2, 3, 4, 5, 6, 7 };
        string[] names = { "速度超過", "急加速", "急減速", "急ハンドル", "アイドリング", "燃費", "長時間運転", "エンジン回転数\n超過" };
        EcoRaderChartItem totals = new EcoRaderChartItem { IdlingTotalTime = "12分", DriveOverTime = "1時間", OverEngineSpeedTotalTime = "3分" };
        Put(p, new Panel(), 260, 310, 500, 330).Paint += (s, e) =>
        {
            // The legend is drawn at the panel's top left with the tab font, and the radar shape
            // is centred at (250, 190) in the 500 by 330 panel.
            DrawingUtil.DrawLegendPicturePanel(e.Graphics, tabs.Font, Color.White, legends, 2, 0, 0, 300, 40);
            PointF c = new PointF(250, 190);
            PointF[] peaks = DrawingUtil.GetRaderChartPoint(8, 90, c);
            DrawingUtil.DrawDiagonalLine(e.Graphics, peaks, c);
            // The label positions are computed from the peak points and names and measured with
            // this paint call's Graphics and font. The loop then draws names[i] at at[i], so at
            // must not be longer than names.
            PointF[] at = DrawingUtil.GetRaderChartLabelPoint(c, peaks, types, names, e.Graphics, tabs.Font, tabs.Font.Height, 90);
            for (int i = 0; i < at.Length; i++) e.Graphics.DrawString(names[i], tabs.Font, Brushes.Black, at[i]);
            // totals supplies the text strings passed to the sub-legend.
            DrawingUtil.DrawSubLegendLabel(e.Graphics, tabs.Font, types, totals, c, peaks, at, tabs.Font.Height);
        };

        // DataGrid
        p = Page(tabs, "DataGrid");
        DataTable table = new DataTable("cards");
        table.Columns.Add("code"); table.Columns.Add("dir"); table.Columns.Add("g", typeof(double)).DefaultValue = 0.0; // 新しい行にも G の値
        // Columns added without a type hold strings, so codes keep the leading zeros as written.
        // The third code is not all digits.
        table.Rows.Add("0012", "11", 0.3); table.Rows.Add("0345", "22", 1.2); table.Rows.Add("12a", "33", 2.4);
        ComboBox dirs = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        foreach (string v in new[] { "11", "22", "33" }) dirs.Items.Add(new ValueNamePair(v, "方向" + v));
        // A DataGrid applies a table style only when its MappingName equals the bound table's
        // name, here "cards".
        DataGridTableStyle style = new DataGridTableStyle { MappingName = "cards" };
        style.GridColumnStyles.Add(new DataGridCheckValueColumn { MappingName = "code", HeaderText = "コード(4桁)", ColumnDataType = ColumnDataTypes.ZeroPaddingString, MaxLength = 4, MinValue = 1, Width = 120 });
        // The dirs ComboBox supplies this column's ValueNamePair items, whose codes 11, 22 and 33
        // are the values stored in the dir column.
        style.GridColumnStyles.Add(new DataGridComboBoxColumn(dirs) { MappingName = "dir", HeaderText = "方向", Width = 120 });
        style.GridColumnStyles.Add(new DataGridGValueColumn { MappingName = "g", HeaderText = "G", Width = 80 });
        // This grid and the SimpleDataGrid beside it bind to the same DataTable instance, so rows
        // edited or added in one appear in the other.
        DataGrid grid = Put(p, new DataGrid(), 10, 10, 400, 200);
        grid.TableStyles.Add(style);
        grid.DataSource = table;
        // 単一行選択 (Mono の DataGrid.Select は編集を終えるので、編集する列は上の DataGrid に置く)
        Put(p, new SimpleDataGrid(), 420, 10, 400, 200).DataSource = table;

        // Run shows the form and blocks until it is closed.
        Application.Run(form);
    }
}
