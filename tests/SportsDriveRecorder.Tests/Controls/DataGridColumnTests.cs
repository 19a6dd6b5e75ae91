/*
 * Binds one legacy DataGrid, shown in a form, to a three-column DataTable whose table style holds
 * a check-value column, a combo-box column and a G-value column, and tests how each column paints
 * and commits. Paint invokes a column's Paint by reflection with the grid's CurrencyManager and
 * returns one pixel. Type ends an edit on the code cell so that the column's commit runs. Each
 * test adds its own rows to a fresh table, because xUnit makes a new instance per test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using DataLibrary.Util;
using Xunit;

namespace SportsDriveRecorder.Tests.Controls
{
    // The three legacy DataGrid columns in one grid bound to a table, as a program sets them up.
    public class DataGridColumnTests : IDisposable
    {
        /// <summary>
        /// The table name must equal the table style's MappingName "t", or the grid would not use
        /// these column styles.
        /// </summary>
        private readonly DataTable table = new DataTable("t");
        /// <summary>
        /// The drop-down list is the editor the combo column places over a cell; DropDownList
        /// allows only listed items.
        /// </summary>
        private readonly ComboBox dirs = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridCheckValueColumn code = new DataGridCheckValueColumn
        { MappingName = "code", ColumnDataType = ColumnDataTypes.ZeroPaddingString, MaxLength = 4, MinValue = 1 };
        private readonly DataGridComboBoxColumn dir;
        private readonly DataGridGValueColumn g = new DataGridGValueColumn { MappingName = "g" };
        private readonly SimpleDataGrid grid = new SimpleDataGrid { Size = new Size(400, 200) };
        private readonly Form form = new Form();

        public DataGridColumnTests()
        {
            table.Columns.Add("code");
            table.Columns.Add("dir");
            table.Columns.Add("g", typeof(double));
            foreach (string v in new[] { "11", "22", "33" })
            {
                dirs.Items.Add(new ValueNamePair(v, "方向" + v));
            }
            // The combo column is built from the list already filled, so the values 11, 22 and 33
            // are available to it.
            dir = new DataGridComboBoxColumn(dirs) { MappingName = "dir" };
            var style = new DataGridTableStyle { MappingName = "t" };
            style.GridColumnStyles.AddRange(new DataGridColumnStyle[] { code, dir, g });
            grid.TableStyles.Add(style);
            grid.DataSource = table;
            // Showing the form gives the grid the BindingContext that Source reads.
            form.Controls.Add(grid);
            form.Show();
        }

        public void Dispose() { form.Dispose(); }

        /// <summary>
        /// The CurrencyManager for the table, which Paint and GetColumnValueAtRow take to reach a
        /// row.
        /// </summary>
        private CurrencyManager Source => (CurrencyManager)grid.BindingContext[table];

        // Paints one cell onto a bitmap, as the grid does, and returns its top-left pixel.
        private Color Paint(DataGridColumnStyle column, int row)
        {
            using (var bmp = new Bitmap(100, 20))
            using (var gr = Graphics.FromImage(bmp))
            {
                Mouse.Call(column, "Paint", gr, new Rectangle(0, 0, 100, 20), Source, row, Brushes.White, Brushes.Black, false);
                // Pixel (1, 1) lies inside the cell, so it shows the back brush the column chose
                // rather than the text.
                return bmp.GetPixel(1, 1);
            }
        }

        // Types text into the code cell of a row and leaves it.
        private void Type(int row, string text)
        {
            // Setting the current cell starts an edit on that row's code cell.
            grid.CurrentCell = new DataGridCell(row, 0);
            code.TextBox.Text = text;
            ((DataGridTextBox)code.TextBox).IsInEditOrNavigateMode = false;
            // Ending the edit without aborting runs the column's commit on the typed text.
            grid.EndEdit(code, row, false);
        }

        [Fact]
        public void CheckValueColumn_PaintsBadValuesRedAndPadsGoodOnesOnCommit()
        {
            // With at most 4 characters and a minimum of 1, only "0012" and "7" are valid: "12a"
            // is not a number, "0000" is below 1, " " is blank and "12345" is too long.
            string[] values = { "0012", "12a", "0000", " ", "12345", "7" };
            foreach (string v in values)
            {
                table.Rows.Add(v, "11", 0.0);
            }
            for (int row = 0; row < values.Length; row++)
            {
                Paint(code, row);
                // IsValidate holds the result of the last Paint, so it is read after each row is
                // painted.
                Assert.Equal(row == 0 || row == 5, code.IsValidate);
            }

            // A valid "5" is zero-padded to 4 characters on commit, while "x5" is stored as typed.
            Type(5, "5");
            Assert.Equal("0005", table.Rows[5]["code"]);
            Type(5, "x5");
            Assert.Equal("x5", table.Rows[5]["code"]);
        }

        [Fact]
        public void ComboBoxColumn_ShowsTheNameAndCommitsTheValueOfTheChosenItem()
        {
            table.Rows.Add("0001", "22", 0.0);
            // The cell stores the value "22" but shows the name of the item with that value.
            Assert.Equal("方向22", Mouse.Call(dir, "GetColumnValueAtRow", Source, 0));

            grid.CurrentCell = new DataGridCell(0, 1);
            // Entering the cell shows the combo box with the stored value's item, index 1, already
            // selected.
            Assert.True(dirs.Visible);
            Assert.Equal(1, dirs.SelectedIndex);
            dirs.SelectedIndex = 2;
            // The commit event is raised by hand before EndEdit, so the column takes the chosen
            // item's value "33".
            Mouse.Call(dirs, "OnSelectionChangeCommitted", EventArgs.Empty);
            grid.EndEdit(dir, 0, false);
            Assert.Equal("33", table.Rows[0]["dir"]);
            Assert.False(dirs.Visible);
        }

        [Fact]
        public void GValueColumn_ColoursACellByTheHighestThresholdItReaches()
        {
            foreach (double v in new[] { 0.3, 1.7, 2.4 })
            {
                table.Rows.Add("0001", "11", v);
            }
            table.Rows.Add("0001", "11", DBNull.Value);
            // 0.3 reaches no threshold and the DBNull row has no value, so both keep the white
            // back brush passed to Paint.
            Assert.Equal(Color.White.ToArgb(), Paint(g, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), Paint(g, 3).ToArgb());
            // 1.7 and 2.4 take the back brushes at index 2 and index 3 of BackBrushes.
            Assert.Equal(((SolidBrush)DataGridGValueColumn.BackBrushes[2]).Color.ToArgb(), Paint(g, 1).ToArgb());
            Assert.Equal(((SolidBrush)DataGridGValueColumn.BackBrushes[3]).Color.ToArgb(), Paint(g, 2).ToArgb());
        }
    }
}
