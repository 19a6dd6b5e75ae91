/*
 * Shows a card's trips and chapters as a two-level tree inside a grid. SetData fills a DataTable
 * bound to the grid with each trip row followed by its chapter rows; all rows of a trip share a
 * group number, and each chapter row points back to its trip row. Painting draws a three-state
 * check box and a plus/minus image only on the first row of each group, and stores where the image
 * went so that clicks and arrow keys can hide or show the rows after it. A trip check change sets
 * all of its chapters, a chapter change recomputes the trip's On/Off/Unknown state, and then
 * CheckedChanged is raised. Callers read the checked chapters' total size, count and paths back
 * from the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Controls {

    public class TreeDataGridView : DataGridView {

        /// <summary>
        /// Compared by reference against each chapter in SetData, so it must be set before SetData
        /// to preselect that chapter and expand its trip.
        /// </summary>
        private ChapterData playChapter;
        /// <summary>
        /// Positions of the first four table columns, computed in the constructor. They are also
        /// used as grid column indexes, which holds because the grid columns are added in the same
        /// order.
        /// </summary>
        public readonly int tripIndex;
        public readonly int chapterIndex;
        public readonly int dateIndex;
        public readonly int eventIndex;
        /// <summary>
        /// Both counts are reset and then filled at the end of SetData, so they describe only the
        /// rows actually added.
        /// </summary>
        private int tripCount;
        private int chapterCount;

        private IContainer components;
        private DataSet dataSet;
        /// <summary>
        /// Every loop here relies on the table's row order matching the grid's row order. Row
        /// indexes are used in both, and a group is taken to be a run of consecutive rows.
        /// </summary>
        private DataTable tblBackup;
        private DataColumn colTrip;
        private DataColumn colChapter;
        private DataColumn colDate;
        private DataColumn colEvent;
        /// <summary>
        /// Rows with equal numbers form one group, the trip row first. Loops scan forward from a
        /// trip row and stop at the first different number.
        /// </summary>
        private DataColumn colGroupNo;
        /// <summary>
        /// Holds the parent trip's DataRow on chapter rows and DBNull on trip rows; IsTrip tests
        /// only this column.
        /// </summary>
        private DataColumn colParentRow;
        /// <summary>
        /// Rectangle written while painting a trip row and read back by OnMouseDown for hit
        /// testing; DBNull until the row is first painted.
        /// </summary>
        private DataColumn colExpandRect;
        /// <summary>
        /// A bool only on trip rows; chapter rows hold DBNull, so CastAs fails for them and no
        /// plus/minus image is drawn or toggled.
        /// </summary>
        private DataColumn colIsExpand;
        private DataColumn colChapterData;
        /// <summary>
        /// Length in bytes, set only on chapter rows; GetFileSize never reads it for trip rows.
        /// </summary>
        private DataColumn colFileSize;
        private DataGridViewCheckBoxColumn tripDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn chapterDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn eventDataGridViewTextBoxColumn;

        [Browsable(false)]
        public ChapterData PlayChapter {
            set { this.playChapter = value; }
        }

        [Browsable(false)]
        public int TripCount {
            get { return this.tripCount; }
        }

        [Browsable(false)]
        public int ChapterCount {
            get { return this.chapterCount; }
        }

        [Browsable(false)]
        public bool EventVisible {
            get { return this.eventVisible; }
            set {
                this.eventVisible = value;
                this.eventDataGridViewTextBoxColumn.Visible = value;
            }
        }
        /// <summary>
        /// Starts true, matching the event column's visible state before the setter is ever called.
        /// </summary>
        private bool eventVisible = true;

        public TreeDataGridView() {
            // Must run first, because it creates the table and grid columns that every following
            // line uses.
            this.InitializeComponent();
            // 行の高さ(21)に収まる文字にする（基底の 14.25pt は代替フォントでは行に収まらず、Mono では描画されない）
            this.DefaultCellStyle.Font = this.Font;

            //ダブルバッファリングを有効にする
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

            // Trip cells hold CheckStatus values, not bool, so that a trip with mixed chapters can
            // show an indeterminate box.
            this.tripDataGridViewCheckBoxColumn.ThreeState = true;
            this.tripDataGridViewCheckBoxColumn.TrueValue = CheckStatus.On;
            this.tripDataGridViewCheckBoxColumn.FalseValue = CheckStatus.Off;
            this.tripDataGridViewCheckBoxColumn.IndeterminateValue = CheckStatus.Unknown;
            this.tripDataGridViewCheckBoxColumn.ValueType = typeof(CheckStatus);

            this.tripIndex = this.tblBackup.Columns.IndexOf(this.colTrip);
            this.chapterIndex = this.tblBackup.Columns.IndexOf(this.colChapter);
            this.dateIndex = this.tblBackup.Columns.IndexOf(this.colDate);
            this.eventIndex = this.tblBackup.Columns.IndexOf(this.colEvent);
            // Editing is left on, but OnCurrentCellDirtyStateChanged cancels any edit that is not
            // a real check box for that row.
            this.ReadOnly = false; // 基底は読み取り専用。チェックは編集できる
            this.Columns[dateIndex].ReadOnly = true;
            this.Columns[eventIndex].ReadOnly = true;
            // Sorting would reorder rows and break the group runs and the row index matching that
            // the tree depends on.
            foreach (DataGridViewColumn column in this.Columns) {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        [Category("QTENカスタム")]
        [Description("トリップまたはチャプターのチェックが変更された時に発生します。")]
        [Browsable(true)]
        public event EventHandler CheckedChanged;
        protected virtual void OnCheckedChanged(EventArgs e) {
            if (this.CheckedChanged != null) {
                this.CheckedChanged(this, e);
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
            base.OnCellPainting(e);

            // Header cells and the new-row placeholder have no bound DataRowView to read.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.RowIndex == NewRowIndex) return;

            // 行（データ）
            DataRowView rowView = (DataRowView)this.Rows[e.RowIndex].DataBoundItem;
            // 前行（データ）
            DataRowView rowViewBefore = e.RowIndex > 0 ? (DataRowView)this.Rows[e.RowIndex - 1].DataBoundItem : null;

            // For example, group numbers 0,0,0,1,1 make rows 0 and 3 the group heads. These are
            // the trip rows, because SetData adds each trip before its chapters.
            if (e.RowIndex == 0 || !rowViewBefore.Row[this.colGroupNo].Equals(rowView.Row[this.colGroupNo])) {
                // 先頭行か、前Chapterと違うグループの場合
                if (e.ColumnIndex == this.tripIndex) {
                    // Tripの列の場合
                    //デフォルトの描画（チェックは CheckStatus から描く。Mono のチェックボックスは TrueValue 等を使わない）
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    // If the cast fails, check stays default(CheckStatus), which is Unknown, so a
                    // mixed box would be drawn.
                    this.CastAs(rowView.Row[this.colTrip], out CheckStatus check);
                    // Centres the glyph in the cell; for example, a 30-pixel-wide cell and a
                    // 13-pixel glyph put it 8 pixels in from the left.
                    Size glyph = CheckBoxRenderer.GetGlyphSize(e.Graphics, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                    CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - glyph.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - glyph.Height) / 2),
                        check == CheckStatus.On ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal
                        : check == CheckStatus.Unknown ? System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);

                    //［＋／ー］アイコンを描画
                    Rectangle r = new Rectangle(e.CellBounds.X + 5, e.CellBounds.Y +
                            e.CellBounds.Height / 2 - 4, 9, 9);
                    if (CastAs(rowView.Row[this.colIsExpand], out bool expand)) {
                        // The image is disposed as soon as it has been drawn.
                        using (Image mark = expand ? Resources.treeview_open : Resources.treeview_close) {
                            e.Graphics.DrawImage(mark, r);
                        }
                    }
                    // 記憶（同じ値を書くと行の変更通知で再描画が繰り返されるので、変わった時だけ）
                    if (!r.Equals(rowView.Row[this.colExpandRect])) rowView.Row[this.colExpandRect] = r;
                    // Marks the cell as fully painted so the grid draws no default check box over
                    // the custom one.
                    e.Handled = true;
                    return;

                } else if (e.ColumnIndex == this.chapterIndex) {
                    // Chapterの列の場合
                    //デフォルトの描画（背景以外描画）
                    DataGridViewPaintParts paintpart = e.PaintParts & ~DataGridViewPaintParts.Background;
                    // Painting the background after the other parts covers the check box content,
                    // so a trip row shows an empty chapter cell.
                    e.Paint(e.ClipBounds, paintpart);

                    // 選択かどうか
                    bool isSelected = (DataGridViewElementStates.Selected == (e.State & DataGridViewElementStates.Selected));
                    // セルの背景を描画 
                    e.PaintBackground(e.CellBounds, isSelected);
                    e.Handled = true;
                    return;
                }
            } else {
                //同じグループの場合
                if (e.ColumnIndex == this.tripIndex) {
                    //デフォルトの描画（背景以外描画）
                    DataGridViewPaintParts paintpart = e.PaintParts & ~DataGridViewPaintParts.Background;
                    // Same covering trick in reverse: a chapter row's trip cell is left showing
                    // only its background.
                    e.Paint(e.ClipBounds, paintpart);

                    // 選択かどうか
                    bool isSelected = (DataGridViewElementStates.Selected == (e.State & DataGridViewElementStates.Selected));
                    // セルの背景を描画 
                    e.PaintBackground(e.CellBounds, isSelected);
                    e.Handled = true;
                    return;

                } else if (e.ColumnIndex == this.chapterIndex) {
                    //デフォルトの描画
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    // Columns other than trip and chapter are not handled here and get the grid's
                    // default painting.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A check box click only marks the cell dirty. Committing now makes CellValueChanged fire
        /// at once instead of when the cell loses focus.
        /// </summary>
        protected override void OnCurrentCellDirtyStateChanged(EventArgs e) {
            base.OnCurrentCellDirtyStateChanged(e);
            // 現在のセルのチェックボックスがクリックされた直後
            var point = this.CurrentCellAddress;
            if (this.IsCurrentCellDirty) {
                // Only the trip box on trip rows and the chapter box on chapter rows are editable;
                // clicks on the hidden boxes are cancelled so their values never change.
                if (point.X == this.tripIndex && this.IsTrip(point.Y)
                    || point.X == this.chapterIndex && !this.IsTrip(point.Y)) {
                    //すぐにセルの値をコミットする
                    this.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    this.EndEdit();
                } else {
                    this.CancelEdit();
                }
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e) {
            base.OnCellContentClick(e);
            // Mono のチェックボックスはクリックを CurrentCellDirtyStateChanged で知らせず、TrueValue 等も使わないので、ここで値を切り替える
            DataGridViewCheckBoxCell cell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            // Leaves if the cell is not a check box, no toggle was flagged, or the dirty-state
            // path above is already handling the click.
            if (cell == null || !cell.EditingCellValueChanged || this.IsCurrentCellDirty) return;
            cell.EditingCellValueChanged = false;
            this.CancelEdit();
            if (e.ColumnIndex == this.tripIndex && this.IsTrip(e.RowIndex)) {
                // Off becomes On, and On or Unknown becomes Off.
                cell.Value = CheckStatus.Off.Equals(cell.Value) ? CheckStatus.On : CheckStatus.Off;
            } else if (e.ColumnIndex == this.chapterIndex && !this.IsTrip(e.RowIndex)) {
                // Chapter cells always hold a bool, because SetData writes true or false into
                // every row.
                cell.Value = !(bool)cell.Value;
            }
        }

        /// <summary>
        /// Keeps trip and chapter checks consistent after either changes, then raises
        /// CheckedChanged once per change.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e) {
            base.OnCellValueChanged(e);
            //ヘッダセルの場合は無視
            if (e.ColumnIndex < 0 || e.RowIndex < 0) {
                return;
            }
            // 行（データ）
            DataRowView rowView = (DataRowView)this.Rows[e.RowIndex].DataBoundItem;
            if (e.ColumnIndex == this.tripIndex && this.IsTrip(e.RowIndex)) {
                // Tripのチェックが変わった場合
                // 現在の状態を調べる
                this.CastAs(rowView.Row[this.colTrip], out CheckStatus status);
                // A trip cannot be set to Unknown by the user, so that value is turned into Off
                // and written back before it is applied to the chapters.
                if (status == CheckStatus.Unknown) {
                    // 指定不能から押された場合はOffとする
                    rowView.Row[this.colTrip] = CheckStatus.Off;
                    status = CheckStatus.Off;
                }
                this.CastAs(rowView.Row[this.colGroupNo], out int groupNo); // グループNO
                // 子Chapterのチェックも変更する
                for (int i = e.RowIndex + 1; i < this.Rows.Count; i++) {
                    DataRowView row2View = (DataRowView)this.Rows[i].DataBoundItem;
                    this.CastAs(row2View.Row[this.colGroupNo], out int groupNo2);
                    if (groupNo != groupNo2) {
                        break;
                    }
                    row2View.Row[this.colChapter] = (status == CheckStatus.On);
                }
                // チェックが変更されたイベントを発生
                this.OnCheckedChanged(new EventArgs());

            } else if (e.ColumnIndex == this.chapterIndex && !this.IsTrip(e.RowIndex)) {
                // Chapterのチェックが変わった場合
                //親のTripのチェックも操作する
                this.CastAs(rowView.Row[this.colParentRow], out DataRow rowTrip);
                // The parent's table index is used directly as a grid row index, which works
                // because the grid shows the table rows in order, with hidden rows still counted.
                int parentIndex = this.tblBackup.Rows.IndexOf(rowTrip);
                DataRowView rowViewTrip = (DataRowView)this.Rows[parentIndex].DataBoundItem;
                this.CastAs(rowViewTrip.Row[this.colGroupNo], out int groupNo); // 親Trip行のグループNO

                // The trip's first chapter gives the reference value; a chapter exists there
                // because the edited row is one of this trip's chapters.
                int index2 = parentIndex + 1;
                // 子Chapterの状態を先読み
                DataRowView rowView2 = (DataRowView)this.Rows[index2].DataBoundItem;
                this.CastAs(rowView2.Row[this.colChapter], out bool check);
                CheckStatus status = CheckStatus.Off;
                if (check) {
                    status = CheckStatus.On;
                }
                // 子Chapterの状態を調べる
                for (index2++; index2 < this.Rows.Count; index2++) {
                    rowView2 = (DataRowView)this.Rows[index2].DataBoundItem;
                    this.CastAs(rowView2.Row[this.colGroupNo], out int groupNo2);
                    if (groupNo != groupNo2) {
                        break;
                    }
                    this.CastAs(rowView2.Row[this.colChapter], out bool check2);
                    if (check != check2) {
                        // 一つでも違っていたら指定不能に
                        status = CheckStatus.Unknown;
                        break;
                    }
                }
                rowViewTrip.Row[this.colTrip] = status;
                // チェックが変更されたイベントを発生
                this.OnCheckedChanged(new EventArgs());
            }
        }

        /// <summary>
        /// The base call runs first, so normal selection still happens when the plus/minus image is
        /// clicked.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            DataGridView.HitTestInfo hit = this.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell) {
                DataRowView row = (DataRowView)this.Rows[hit.RowIndex].DataBoundItem;
                // The strict comparisons exclude the rectangle's edge pixels. Chapter rows fail
                // the cast because their rectangle is DBNull.
                if (this.CastAs(row.Row[this.colExpandRect], out Rectangle rect) &&
                    rect.X < e.X && e.X < rect.Right && rect.Y < e.Y && e.Y < rect.Bottom) { 
                    // マウスクリックした座標の＋／ーの矩形内だった場合は＋／ーを切り替える
                    this.ChangeExpand(hit.RowIndex);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            if (this.CurrentRow == null) return;
            // KeyData includes modifiers, so only the bare Left and Right keys collapse or expand.
            // Chapter rows are ignored inside ChangeExpand.
            switch (e.KeyData) {
                //←キー
                case Keys.Left:
                    this.ChangeExpand(this.CurrentRow.Index, false);
                    break;
                //→キー
                case Keys.Right:
                    this.ChangeExpand(this.CurrentRow.Index, true);
                    break;
            }
        }

        /// <summary>
        /// データ追加
        /// </summary>
        /// <param name="cardData"></param>
        public void SetData(CardData cardData) {
            // Clears any earlier content, so calling this again fully replaces the tree; with null
            // card data the grid is left empty.
            this.chapterCount = 0;
            this.tripCount = 0;
            this.tblBackup.Clear();

            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            // The date format comes from the user's setting; the en-US provider fixes the culture
            // used to format the dates.
            cellStyle.Format = DataLibrary.Db.Types.DateFormatTypeUtil.DateTimeFormatDotList[(DataLibrary.Db.Types.DateFormatType)Settings.Default.iniDateFormat];
            cellStyle.FormatProvider = new CultureInfo("en-US");
            this.dateDataGridViewTextBoxColumn.DefaultCellStyle = cellStyle;

            if (cardData != null) {
                int groupNo = 0; // グループ番号（Chapterグループを識別するため）
                int clipCount = 0;
                int tripRow = 0;

                // Collects every chapter that belongs to a protected event, so each row can be
                // marked with a set lookup instead of a search.
                HashSet<ChapterData> eventChapterSet = new HashSet<ChapterData>();
                // エラー保護データ抽出
                foreach (var protectInfo in cardData.MoveProtectList) {
                    cardData.GetEventChapter(protectInfo, out List<ChapterData> chapterList,
                        out int startPosition, out int time, out int totalTime);
                    if (chapterList != null) {
                        Array.ForEach(chapterList.ToArray(), x => eventChapterSet.Add(x));
                    }
                }

                // ツリーデータ構築
                foreach (TripData tripData in cardData.TripList) {
                    if (tripData != null) {
                        ChapterData firstChapter = tripData.ChapterDataList.First();
                        // A trip is skipped when its first chapter's movie file is missing;
                        // chapters whose files are missing are skipped individually below.
                        if (!System.IO.File.Exists(firstChapter.PathMove)) continue;
                        DateTime firstTime = firstChapter.StartTime;
                        DataRow row = this.tblBackup.NewRow();
                        row[this.colTrip] = CheckStatus.Off;
                        row[this.colChapter] = false;
                        row[this.colDate] = firstTime;
                        row[this.colEvent] = DBNull.Value;
                        row[this.colGroupNo] = groupNo;
                        row[this.colParentRow] = DBNull.Value;
                        row[this.colExpandRect] = DBNull.Value;
                        // IsExpand is stored inverted here because the ChangeExpand call after the
                        // chapter loop flips it: a normal trip goes from true to false and its
                        // chapters start hidden.
                        row[this.colIsExpand] = true;
                        row[this.colChapterData] = DBNull.Value;
                        row[this.colFileSize] = DBNull.Value;
                        this.tblBackup.Rows.Add(row);
                        tripRow = this.tblBackup.Rows.Count - 1;

                        foreach (ChapterData chapterData in tripData.ChapterDataList) {
                            if (!System.IO.File.Exists(chapterData.PathMove)) continue;
                            DateTime currentTime = chapterData.StartTime;
                            System.IO.FileInfo fi = new System.IO.FileInfo(chapterData.PathMove);
                            DataRow row2 = this.tblBackup.NewRow();
                            row2[this.colTrip] = CheckStatus.Off;
                            row2[this.colChapter] = this.playChapter == chapterData;
                            // The trip holding the playing chapter is set to false, so the flip
                            // opens it. Its check is On when that chapter is its only one and
                            // Unknown otherwise.
                            if (this.playChapter == chapterData) {
                                // 再生中はExpandを閉じる
                                row[this.colIsExpand] = false;
                                if (tripData.ChapterDataList.Count == 1) {
                                    // 単独Chapterの場合は、Tripのチェックも付ける
                                    row[this.colTrip] = CheckStatus.On;
                                } else {
                                    row[this.colTrip] = CheckStatus.Unknown;
                                }
                            }
                            row2[this.colDate] = currentTime;
                            if (eventChapterSet.Contains(chapterData)) {
                                row2[this.colEvent] = Resources.EVENT_YES;
                                // The trip row takes the event mark from the first marked chapter;
                                // later chapters leave it unchanged.
                                if (row[this.colEvent] == DBNull.Value) {
                                    row[this.colEvent] = Resources.EVENT_YES;
                                }
                            } else {
                                row2[this.colEvent] = "";
                            }
                            row2[this.colGroupNo] = groupNo;
                            row2[this.colParentRow] = row;
                            row2[this.colExpandRect] = DBNull.Value;
                            row2[this.colIsExpand] = DBNull.Value;
                            row2[this.colChapterData] = chapterData;
                            row2[this.colFileSize] = fi.Length; // バイト
                            this.tblBackup.Rows.Add(row2);
                            clipCount++;
                        }
                        // Runs once per added trip, after its chapters are in the table, so the
                        // following rows are hidden or shown from the start.
                        this.ChangeExpand(tripRow);
                        // Incremented only for trips that were added, so the final value equals
                        // the number of trip rows.
                        groupNo++;
                    }
                }
                this.chapterCount = clipCount;
                this.tripCount = groupNo;
            }
        }

        /// <summary>
        /// Writes through the grid cells, so OnCellValueChanged checks every chapter of each trip
        /// and raises CheckedChanged once per trip.
        /// </summary>
        public void CheckOnAll() {
            // チェックON
            for (int r = 0; r < this.Rows.Count; r++) {
                // 行チェック
                if (this.IsTrip(r)) {
                    this[this.tripIndex, r].Value = CheckStatus.On;
                }
            }
        }

        public void CheckOffAll() {
            // チェックOff
            for (int r = 0; r < this.Rows.Count; r++) {
                // 行チェック
                if (this.IsTrip(r)) {
                    this[this.tripIndex, r].Value = CheckStatus.Off;
                }
            }
        }

        /// <summary>
        /// Trip rows always keep Chapter false, so only checked chapter rows are summed, and
        /// Field&lt;long&gt; never reads a trip row's DBNull size.
        /// </summary>
        public long GetFileSize() {
            // ファイルサイズ総計
            return this.tblBackup.AsEnumerable().Select(row => new {
                row,
                checkChapter = row.Field<bool>(this.colChapter) // チェック
            }).Where(e => e.checkChapter).Select(e => e.row.Field<long>(this.colFileSize)).ToArray().Sum();
        }

        /// <summary>
        /// Counts rows whose Chapter flag is true; as in GetFileSize, these can only be chapter
        /// rows.
        /// </summary>
        public int GetCheckChapterCount() {
            // チャプター総数
            return this.tblBackup.AsEnumerable().Select(row => new {
                row,
                checkChapter = row.Field<bool>(this.colChapter) // チェック
            }).Select(e => new {
                e,
                chapterData = e.row.Field<ChapterData>(this.colChapterData) // チャプターデータ
            }).Where(e => e.e.checkChapter).Select(e => e.e.row).Count();
        }

        /// <summary>
        /// Returns the movie paths of the checked chapters in table order, skipping empty paths.
        /// </summary>
        public List<String> GetPathList() {
            // パス情報
            return this.tblBackup.AsEnumerable().Select(row => new {
                row,
                checkChapter = row.Field<bool>(this.colChapter) // チェック
            }).Select(e => new {
                e,
                chapterData = e.row.Field<ChapterData>(this.colChapterData) // チャプターデータ
            }).Where(e =>
                e.e.checkChapter && !String.IsNullOrEmpty(e.chapterData.PathMove)).Select(e => e.chapterData.PathMove).ToList();
        }

        /// <summary>
        /// Returns false and leaves target at default(T) for null, DBNull or a value of another
        /// type. For example, unboxing a boxed int as long throws, is caught, and yields false.
        /// </summary>
        private bool CastAs<T>(object obj, out T target) {
            bool ret = false;
            target = default(T);
            try {
                if (obj != null && obj != DBNull.Value) {
                    target = (T)obj;
                    ret = true;
                }
            } catch {
            }
            return ret;
        }

        /// <summary>
        /// ツリーの＋／ーを操作して、子Chapterの表示／非表示を切り替える
        /// </summary>
        /// <param name="rowIndex">行</param>
        private void ChangeExpand(int rowIndex) {
            // バインド
            this.DataSource = this.dataSet;
            // The binding is set again before rows are read by index.
            this.DataMember = this.tblBackup.TableName;

            // 行（データ）
            DataRowView rowView = (DataRowView)this.Rows[rowIndex].DataBoundItem;

            // ＋／ー切り替え
            if (this.CastAs(rowView.Row[this.colIsExpand], out bool isExpand)) {
                this.ChangeExpand(rowIndex, !isExpand);
            }
        }

        /// <summary>
        /// ツリーの＋／ーを操作して、子Chapterの表示／非表示を切り替える
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="isExpand">開く／閉じる</param>
        private void ChangeExpand(int rowIndex, bool isExpand) {
            // Only trip rows own a group, so calls for chapter rows are ignored.
            if (!this.IsTrip(rowIndex)) return;

            DataRowView rowView = (DataRowView)this.Rows[rowIndex].DataBoundItem;

            this.CastAs(rowView.Row[this.colGroupNo], out int groupNo); // グループNO

            // 行操作
            for (int i = rowIndex + 1; i < this.Rows.Count; i++) {
                DataRowView row2View = (DataRowView)this.Rows[i].DataBoundItem;
                this.CastAs(row2View.Row[this.colGroupNo], out int groupNo2);
                if (groupNo != groupNo2) {
                    break;
                }
                // The grid refuses to hide the row holding the current cell, so the current cell
                // moves to the trip row before the rows below it are hidden.
                if (this.CurrentRow != null && this.CurrentRow.Index == i) {
                    this.CurrentCell = this[this.tripIndex, rowIndex];
                }
                this.Rows[i].Visible = isExpand;
            }
            // ＋／ー切り替え
            rowView.Row[this.colIsExpand] = isExpand;
        }

        /// <summary>
        /// トリップかどうか
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns></returns>
        private bool IsTrip(int rowIndex) {
            // 行（データ）
            DataRowView rowView = (DataRowView)this.Rows[rowIndex].DataBoundItem;
            // 親行位置
            object obj = rowView.Row[this.colParentRow];
            return obj == null || obj == DBNull.Value;
        }

        /// <summary>
        /// Disposes the component container when there is one, then lets the grid release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table and grid columns. Table column order sets tripIndex through eventIndex,
        /// Trip is typed object so it can hold CheckStatus, and the fixed date format here is
        /// replaced in SetData.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeDataGridView));
            DataGridViewCellStyle dateCellStyle = new DataGridViewCellStyle();
            this.dataSet = new DataSet();
            this.tblBackup = new DataTable();
            this.colTrip = new DataColumn();
            this.colChapter = new DataColumn();
            this.colDate = new DataColumn();
            this.colEvent = new DataColumn();
            this.colGroupNo = new DataColumn();
            this.colParentRow = new DataColumn();
            this.colExpandRect = new DataColumn();
            this.colIsExpand = new DataColumn();
            this.colChapterData = new DataColumn();
            this.colFileSize = new DataColumn();
            this.tripDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.chapterDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.dateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.eventDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dataSet).BeginInit();
            ((ISupportInitialize)this.tblBackup).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new DataTable[] { this.tblBackup });
            // 
            // tblBackup
            // 
            this.tblBackup.Columns.AddRange(new DataColumn[] {
                this.colTrip,
                this.colChapter,
                this.colDate,
                this.colEvent,
                this.colGroupNo,
                this.colParentRow,
                this.colExpandRect,
                this.colIsExpand,
                this.colChapterData,
                this.colFileSize });
            this.tblBackup.TableName = "tblBackup";
            // 
            // colTrip
            // 
            this.colTrip.ColumnName = "Trip";
            this.colTrip.DataType = typeof(object);
            // 
            // colChapter
            // 
            this.colChapter.ColumnName = "Chapter";
            this.colChapter.DataType = typeof(bool);
            // 
            // colDate
            // 
            this.colDate.ColumnName = "Date";
            this.colDate.DataType = typeof(DateTime);
            // 
            // colEvent
            // 
            this.colEvent.ColumnName = "Event";
            // 
            // colGroupNo
            // 
            this.colGroupNo.Caption = "GroupNo";
            this.colGroupNo.ColumnName = "GroupNo";
            this.colGroupNo.DataType = typeof(int);
            // 
            // colParentRow
            // 
            this.colParentRow.ColumnName = "ParentRow";
            this.colParentRow.DataType = typeof(object);
            // 
            // colExpandRect
            // 
            this.colExpandRect.ColumnName = "ExpandRect";
            this.colExpandRect.DataType = typeof(object);
            // 
            // colIsExpand
            // 
            this.colIsExpand.ColumnName = "IsExpand";
            this.colIsExpand.DataType = typeof(bool);
            // 
            // colChapterData
            // 
            this.colChapterData.ColumnName = "ChapterData";
            this.colChapterData.DataType = typeof(object);
            // 
            // colFileSize
            // 
            this.colFileSize.ColumnName = "FileSize";
            this.colFileSize.DataType = typeof(long);
            // 
            // tripDataGridViewCheckBoxColumn
            // 
            this.tripDataGridViewCheckBoxColumn.DataPropertyName = "Trip";
            resources.ApplyResources(this.tripDataGridViewCheckBoxColumn, "tripDataGridViewCheckBoxColumn");
            this.tripDataGridViewCheckBoxColumn.Name = "tripDataGridViewCheckBoxColumn";
            // 
            // chapterDataGridViewCheckBoxColumn
            // 
            this.chapterDataGridViewCheckBoxColumn.DataPropertyName = "Chapter";
            resources.ApplyResources(this.chapterDataGridViewCheckBoxColumn, "chapterDataGridViewCheckBoxColumn");
            this.chapterDataGridViewCheckBoxColumn.Name = "chapterDataGridViewCheckBoxColumn";
            // 
            // dateDataGridViewTextBoxColumn
            // 
            this.dateDataGridViewTextBoxColumn.DataPropertyName = "Date";
            dateCellStyle.Format = "yyyy.MM.dd HH:mm:ss";
            this.dateDataGridViewTextBoxColumn.DefaultCellStyle = dateCellStyle;
            resources.ApplyResources(this.dateDataGridViewTextBoxColumn, "dateDataGridViewTextBoxColumn");
            this.dateDataGridViewTextBoxColumn.Name = "dateDataGridViewTextBoxColumn";
            // 
            // eventDataGridViewTextBoxColumn
            // 
            this.eventDataGridViewTextBoxColumn.DataPropertyName = "Event";
            resources.ApplyResources(this.eventDataGridViewTextBoxColumn, "eventDataGridViewTextBoxColumn");
            this.eventDataGridViewTextBoxColumn.Name = "eventDataGridViewTextBoxColumn";
            // 
            // TreeDataGridView
            // 
            resources.ApplyResources(this, "$this");
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.Columns.AddRange(new DataGridViewColumn[] {
                this.tripDataGridViewCheckBoxColumn,
                this.chapterDataGridViewCheckBoxColumn,
                this.dateDataGridViewTextBoxColumn,
                this.eventDataGridViewTextBoxColumn });
            this.DataMember = "tblBackup";
            this.DataSource = this.dataSet;
            this.MultiSelect = false;
            this.RowHeadersVisible = false;
            this.RowTemplate.Height = 21;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ((ISupportInitialize)this.dataSet).EndInit();
            ((ISupportInitialize)this.tblBackup).EndInit();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unknown is the first member, so it is default(CheckStatus), the value a failed CastAs
        /// produces.
        /// </summary>
        public enum CheckStatus {
            Unknown,
            On,
            Off
        }
    }
}
