/*
 * Paints a nine-row table of driving-violation results onto a Graphics surface, either from this
 * control's OnPaint or from any caller through the static DrawViolationTable. Items holds the data
 * rows as ViolationTableItem objects, of which the first eight are drawn. Assigning Items or
 * RaderChartType invalidates the control so it repaints. Absolute mode draws three data columns,
 * while Relative mode adds a rank column tinted by GetRankColor and a comment column. DrawCenter
 * centres every cell's text, and Wrap breaks comments into lines that fit the comment column.
 */
using System.Drawing;
using System.Collections;

using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// ViolationTable の概要の説明です。
	/// </summary>
	public class ViolationTable : System.Windows.Forms.Control
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Eight designer-created rows that InitializeComponent adds to items, so a new control
		/// starts with eight blank data rows.
		/// </summary>
		private ViolationTableItem violationTableItem1;
		private ViolationTableItem violationTableItem2;
		private ViolationTableItem violationTableItem3;
		private ViolationTableItem violationTableItem4;
		private ViolationTableItem violationTableItem5;
		private ViolationTableItem violationTableItem6;
		private ViolationTableItem violationTableItem7;
		private ViolationTableItem violationTableItem8;

		public ViolationTable()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes OnPaint draw the whole
			// surface off-screen, so repaints after Invalidate do not flicker.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; items and its rows are not disposed by
			// this method.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.violationTableItem1 = new ViolationTableItem();
			this.violationTableItem2 = new ViolationTableItem();
			this.violationTableItem3 = new ViolationTableItem();
			this.violationTableItem4 = new ViolationTableItem();
			this.violationTableItem5 = new ViolationTableItem();
			this.violationTableItem6 = new ViolationTableItem();
			this.violationTableItem7 = new ViolationTableItem();
			this.violationTableItem8 = new ViolationTableItem();
			// 
			// violationTableItem1
			// 
			this.violationTableItem1.ActualValue = 0;
			this.violationTableItem1.AppraisalValue = 0;
			this.violationTableItem1.Comment = "";
			this.violationTableItem1.MaxValue = "";
			this.violationTableItem1.Rank = "";
			// 
			// violationTableItem2
			// 
			this.violationTableItem2.ActualValue = 0;
			this.violationTableItem2.AppraisalValue = 0;
			this.violationTableItem2.Comment = "";
			this.violationTableItem2.MaxValue = "";
			this.violationTableItem2.Rank = "";
			// 
			// violationTableItem3
			// 
			this.violationTableItem3.ActualValue = 0;
			this.violationTableItem3.AppraisalValue = 0;
			this.violationTableItem3.Comment = "";
			this.violationTableItem3.MaxValue = "";
			this.violationTableItem3.Rank = "";
			// 
			// violationTableItem4
			// 
			this.violationTableItem4.ActualValue = 0;
			this.violationTableItem4.AppraisalValue = 0;
			this.violationTableItem4.Comment = "";
			this.violationTableItem4.MaxValue = "";
			this.violationTableItem4.Rank = "";
			// 
			// violationTableItem5
			// 
			this.violationTableItem5.ActualValue = 0;
			this.violationTableItem5.AppraisalValue = 0;
			this.violationTableItem5.Comment = "";
			this.violationTableItem5.MaxValue = "";
			this.violationTableItem5.Rank = "";
			// 
			// violationTableItem6
			// 
			this.violationTableItem6.ActualValue = 0;
			this.violationTableItem6.AppraisalValue = 0;
			this.violationTableItem6.Comment = "";
			this.violationTableItem6.MaxValue = "";
			this.violationTableItem6.Rank = "";
			// 
			// violationTableItem7
			// 
			this.violationTableItem7.ActualValue = 0;
			this.violationTableItem7.AppraisalValue = 0;
			this.violationTableItem7.Comment = "";
			this.violationTableItem7.MaxValue = "";
			this.violationTableItem7.Rank = "";
			// 
			// violationTableItem8
			// 
			this.violationTableItem8.ActualValue = 0;
			this.violationTableItem8.AppraisalValue = 0;
			this.violationTableItem8.Comment = "";
			this.violationTableItem8.MaxValue = "";
			this.violationTableItem8.Rank = "";
			// 
			// items
			// 
			this.items.AddRange(new Controls.ViolationTableItem[] {
																	  this.violationTableItem1,
																	  this.violationTableItem2,
																	  this.violationTableItem3,
																	  this.violationTableItem4,
																	  this.violationTableItem5,
																	  this.violationTableItem6,
																	  this.violationTableItem7,
																	  this.violationTableItem8});

		}
		#endregion

		/// <summary>
		/// Initialised at declaration so it already exists when the constructor's
		/// InitializeComponent call adds the default rows. It must be non-null whenever the control
		/// paints, because drawing reads its Count.
		/// </summary>
		private ViolationTableItemCollection items = new ViolationTableItemCollection();
		/// <summary>
		/// Content serialization makes the designer write out the rows inside the collection rather
		/// than a new collection object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ViolationTableItemCollection Items
		{
			set
			{
				// Replacing the collection repaints at once, but editing rows inside the existing
				// collection calls no Invalidate, so the caller must repaint.
				this.items = value;
				this.Invalidate();
			}
			get
			{
				return this.items;
			}
		}

		/// <summary>
		/// Defaults to Relative, so the rank and comment columns show unless a caller switches to
		/// Absolute.
		/// </summary>
		private Controls2.RaderChartType raderChartType = Controls2.RaderChartType.Relative;
		public Controls2.RaderChartType RaderChartType	
		{
			set
			{
				this.raderChartType = value;
				this.Invalidate();
			}
			get
			{
				return this.raderChartType;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// Passes the control's own font and size to the static renderer, which needs no
			// control instance and draws on whatever Graphics it is given.
			ViolationTable.DrawViolationTable(pe.Graphics, this.Font, this.Width, this.Height, this.raderChartType, this.items);
			base.OnPaint(pe);
		}

		public static void DrawViolationTable(Graphics g, Font font, int width, int height, Controls2.RaderChartType type, ViolationTableItemCollection items)
		{
			// These five drawing objects are created on each call and disposed together at the end
			// of the method.
			Pen dashLinePen = new Pen(Color.Black);
			Brush textBrush = new SolidBrush(Color.Black);
			Brush backBrush = new SolidBrush(Color.LightSkyBlue);
			Font boldFont = new System.Drawing.Font("ＭＳ ゴシック", font.Size, FontStyle.Regular);
			Font smallFont = new System.Drawing.Font("ＭＳ ゴシック", font.Size - 1, FontStyle.Regular);

			
			// 表を書こう
			// 行位置の設定
			ArrayList tableYPosition = new ArrayList();
			// headerHeight sizes the bottom, overall-score row at 1.2 ninths of the height, and
			// the other eight rows share the rest. For height 180, headerHeight is 24 and
			// rowHeight 19.5, giving y edges 0, 19.5 … 156, 180.
			float headerHeight = height / 9f * 1.2f;
			float rowHeight = (height - headerHeight) / 8;
			tableYPosition.Add((float)0);
			for (int rowPosition = 1; rowPosition < 9; rowPosition ++)
			{
				tableYPosition.Add((float)rowHeight * rowPosition);
			}
			// This tenth edge closes the taller last row, so tableYPosition holds ten edges for
			// nine rows.
			tableYPosition.Add((float)rowHeight * 8 + headerHeight);

			// 列位置の設定
			float columnWidth = 0;
			float[] columnWidthDetail = null;
			// Widths are in units of width/5 (Absolute) or width/9 (Relative), and each array sums
			// to that many units, so the table fills the width. For width 450 in Relative mode the
			// unit is 50 and the x edges are 0, 90, 140, 190, 240, 390, 450.
			if (type == Controls2.RaderChartType.Absolute)
			{
				columnWidth = width / 5f;
				columnWidthDetail = new float[]{columnWidth * 1.8f, columnWidth, columnWidth, columnWidth * 1.2f};
			}
			else
			{
				columnWidth = width / 9f;
				columnWidthDetail = new float[]{columnWidth * 1.8f, columnWidth, columnWidth, columnWidth, columnWidth * 3, columnWidth * 1.2f};
			}
			float currentWidthPosition = 0;
			ArrayList tableXPosition = new ArrayList();
			for (int columnPosition = 0; columnPosition < columnWidthDetail.Length; columnPosition ++)
			{
				tableXPosition.Add(currentWidthPosition);
				currentWidthPosition += columnWidthDetail[columnPosition];
			}
			// The closing edge equals the total width, giving one more edge than there are
			// columns.
			tableXPosition.Add(currentWidthPosition);


			// セル背景
			g.FillRectangle(backBrush, (float)tableXPosition[0], (float)tableYPosition[0], (float)tableXPosition[tableXPosition.Count - 1], rowHeight);
			// With the header-row fill above, this paints the label column light blue; both
			// rectangles start at 0,0, so the last edges serve directly as width and height.
			g.FillRectangle(backBrush, (float)tableXPosition[0], (float)tableYPosition[0], (float)tableXPosition[1], (float)tableYPosition[tableYPosition.Count - 1]);

			// 表のデータ部のセルを色付け
			if (type == Controls2.RaderChartType.Relative)
			{
				// Only the first eight items are tinted, matching the eight data rows; excluded
				// rows keep the plain background.
				for (int rowPosition = 0; rowPosition < items.Count; rowPosition++)
				{
					if (rowPosition > 7)
					{
						break;
					}
					if (items[rowPosition].ExcludeFlg)
					{
						continue;
					}
					using(Brush rankBackBrush = new SolidBrush(GetRankColor(items[rowPosition].Rank)))
					{
						float itemRowHeight = rowHeight;
						// Item 7 lies in the last, taller row, so its tint uses that row's height.
						if (rowPosition == 7)
						{
							itemRowHeight = headerHeight;
						}
						// Column 3 is the rank column in Relative mode; item n fills table row n +
						// 1 because row 0 is the header.
						g.FillRectangle(rankBackBrush, (float)tableXPosition[3], (float)tableYPosition[rowPosition + 1], columnWidth, itemRowHeight);
					}
				}
			}
			

			// 罫線(縦)
			using (Pen linePen = new Pen(Brushes.Gray))
			{
				// Only inner vertical lines are drawn here; the outer frame further down draws the
				// edges.
				for (int columnPosition = 1; columnPosition < tableXPosition.Count - 1; columnPosition++)
				{
					g.DrawLine(linePen, (float)tableXPosition[columnPosition], (float)tableYPosition[0], (float)tableXPosition[columnPosition], (float)tableYPosition[tableYPosition.Count - 1] - 1);
				}
			}

			// 罫線(横)
			for (int rowPosition = 1; rowPosition < tableYPosition.Count - 1; rowPosition++)
			{
				dashLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				g.DrawLine(dashLinePen, (float)0, (float)tableYPosition[rowPosition], (float)tableXPosition[tableXPosition.Count - 1] - 1, (float)tableYPosition[rowPosition]);
			}

			// 罫線(外枠)
			dashLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			// The -1 on width and height keeps the right and bottom border inside the surface,
			// since a GDI+ outline extends one pixel past the given size.
			g.DrawRectangle(dashLinePen, 0, 0, (float)tableXPosition[tableXPosition.Count - 1] - 1, (float)tableYPosition[tableYPosition.Count - 1] - 1);
			// 外枠をいい感じにペインティング
			using (Pen outWakuPen = new Pen(Color.Blue, 4))
			{
				// A 4-pixel blue frame outlines the overall-score row from y edge 8, sized by the
				// control width rather than the last column edge.
				g.DrawRectangle(outWakuPen, 2, (float)tableYPosition[8], width - 4, headerHeight - 2);
			}

			string[] columnHeader = null;
			if (type == Controls2.RaderChartType.Absolute)
			{
				columnHeader = new string[]{"実績値\n [回]", "評価点", "最高値"};
			}
			else
			{
				columnHeader = new string[]{"実績値\n [回]", "評価点", "ランク", "コメント", "最高値"};
			}
			// Header i goes over column i + 1 because column 0 holds the row labels; three or five
			// headers match the Absolute and Relative column counts.
			for (int columnPosition = 0; columnPosition < columnHeader.Length; columnPosition++)
			{
				DrawCenter(g, (float)tableXPosition[columnPosition + 1], (float)tableYPosition[0], (float)tableXPosition[columnPosition + 2], (float)tableYPosition[1], columnHeader[columnPosition]
					, boldFont, textBrush);
			}

			// 行ヘッダ描画
			string[] rowHeader = new string[]{"項目", "速度超過", "急加速", "急減速", "急ハンドル", "アイドリング", "長時間運転", "エンジン回転数\n　　超過", "総合評価"};
			// Nine labels fill column 0 from top to bottom, the first one sitting in the header
			// row's corner cell.
			for (int rowPosition = 0; rowPosition < rowHeader.Length; rowPosition++)
			{
				DrawCenter(g, (float)tableXPosition[0], (float)tableYPosition[rowPosition], (float)tableXPosition[1], (float)tableYPosition[rowPosition + 1], rowHeader[rowPosition]
					, font, textBrush);
			}

			// 明細部描画
			for (int rowPosition = 0; rowPosition < items.Count && rowPosition < 8; rowPosition ++)
			{
				// At most eight items are drawn, item n in row n + 1; extra items are ignored and
				// a shorter list leaves blank rows.
				ViolationTableItem item = items[rowPosition];
				if (!item.ExcludeFlg)
				{
					DrawCenter(g, (float)tableXPosition[1], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[2], (float)tableYPosition[rowPosition + 2], item.ActualValue.ToString()
						, font, textBrush);
					DrawCenter(g, (float)tableXPosition[2], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[3], (float)tableYPosition[rowPosition + 2], item.AppraisalValue.ToString()
						, font, textBrush);
					if (type == Controls2.RaderChartType.Relative)
					{
						DrawCenter(g, (float)tableXPosition[3], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[4], (float)tableYPosition[rowPosition + 2], item.Rank
							, font, textBrush);
						// The comment is wrapped to the three-unit comment width while measured in
						// the regular font, then drawn in the smaller font.
						DrawCenter(g, (float)tableXPosition[4], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[5], (float)tableYPosition[rowPosition + 2], Wrap(g, font, (float)columnWidth * 3, (float)rowHeight, item.Comment)
							, smallFont, textBrush);
					}
					// The maximum value always sits in the last column: index 3 in Absolute mode,
					// 5 in Relative mode.
					int measurePosition = (type == Controls2.RaderChartType.Absolute) ? 3 : 5;
					DrawCenter(g, (float)tableXPosition[measurePosition], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[measurePosition + 1], (float)tableYPosition[rowPosition + 2], item.MaxValue
						, font, textBrush);
				}
				else
				{
					// Excluded rows show a dash in each data cell, in the same columns the normal
					// branch uses.
					DrawCenter(g, (float)tableXPosition[1], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[2], (float)tableYPosition[rowPosition + 2], "-"
						, font, textBrush);
					DrawCenter(g, (float)tableXPosition[2], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[3], (float)tableYPosition[rowPosition + 2], "-"
						, font, textBrush);
					if (type == Controls2.RaderChartType.Relative)
					{
						DrawCenter(g, (float)tableXPosition[3], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[4], (float)tableYPosition[rowPosition + 2], "-"
							, font, textBrush);
						DrawCenter(g, (float)tableXPosition[4], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[5], (float)tableYPosition[rowPosition + 2], "-"
							, font, textBrush);
					}
					int measurePosition = (type == Controls2.RaderChartType.Absolute) ? 3 : 5;
					DrawCenter(g, (float)tableXPosition[measurePosition], (float)tableYPosition[rowPosition + 1], (float)tableXPosition[measurePosition + 1], (float)tableYPosition[rowPosition + 2], "-"
						, font, textBrush);
				}
			}

			dashLinePen.Dispose();
			textBrush.Dispose();
			backBrush.Dispose();
			boldFont.Dispose();
			smallFont.Dispose();
		}

		private static void DrawCenter(Graphics g, float x1, float y1, float x2, float y2, string value, Font font, Brush brush)
		{
			
			// MeasureString sizes multi-line text as one block, so wrapped comments are centred as
			// a whole. A 40×12 string in the box 0,0–100,20 is drawn at x 30 and y 5, the extra 1
			// nudging it down a pixel.
			SizeF size = g.MeasureString(value, font);
			float x = (x1 + x2) / 2 - (size.Width / 2);
			float y = (y1 + y2) / 2 - (size.Height / 2) + 1;
            g.DrawString(value, font, brush, x, y);
			return;
		}

		/// <summary>
		/// Greedy per-character wrap: characters join the current line until adding the next would
		/// exceed width, then that line is closed and the character starts a new one. If three
		/// characters fit, "ABCDEFG" becomes "ABC\nDEF\nG"; null or empty input returns an empty
		/// string.
		/// </summary>
		private static string Wrap(Graphics g, Font font, float width, float height, string s)
		{
			if (s == null)
				return "";

			string s2 = "";
			string s3 = "";

			for (int i = 0; i < s.Length; i++)
			{
				// A character wider than width on its own still starts a line, so each such
				// character ends up alone on its line.
				if (g.MeasureString(s3 + s[i].ToString(), font).Width > (float)width)
				{
					// Newlines go only between lines, so the result never ends with one.
					if (s2.Length > 0)
						s2 += "\n";
					s2 += s3;
					s3 = new string(s[i], 1);
				}
				else
				{
					s3 += s[i].ToString();
				}
			}
			if (s2.Length > 0)
				s2 += "\n";
			s2 += s3;

			return s2;
		}

		/// <summary>
		/// Ranks A to E map to pastel tints; any other value, including an empty or null rank,
		/// falls back to the system control colour.
		/// </summary>
		private static Color GetRankColor(string rank)
		{
			Color result;

			switch (rank)
			{
				case "A":
					result = Color.FromArgb(200, 200, 255);
					break;
				case "B":
					result = Color.FromArgb(200, 255, 200);
					break;
				case "C":
					result = Color.FromArgb(255, 255, 200);
					break;
				case "D":
					result = Color.FromArgb(255, 228, 200);
					break;
				case "E":
					result = Color.FromArgb(255, 200, 200);
					break;
				default:
					result = Color.FromKnownColor(KnownColor.Control);
					break;
			}

			return result;
		}


	}


	/// <summary>
	/// ArrayList with a typed indexer, Add and AddRange; the indexer casts on read, so anything
	/// other than a ViolationTableItem or null stored through inherited ArrayList members throws
	/// InvalidCastException when read back.
	/// </summary>
	public class ViolationTableItemCollection : ArrayList
	{
		public ViolationTableItemCollection(){}
		public new ViolationTableItem this[int index] 
		{
			get { return (ViolationTableItem)base[index]; }
			set  { base[index] = value; }
		}
		public void Add(ViolationTableItem item)
		{
			base.Add(item);
		}
		public void AddRange(ViolationTableItem[] items)
		{
			base.AddRange(items);
		}
	}

	/// <summary>
	/// ViolationTableItem の概要の説明です。
	/// </summary>
	public class ViolationTableItem : System.ComponentModel.Component
	{
		/// <summary>
		/// The parameterless constructor leaves Rank and Comment empty and MaxValue null, as the
		/// designer-created rows start out.
		/// </summary>
		public ViolationTableItem()
		{
		}

		/// <summary>
		/// Sets every displayed field; ExcludeFlg keeps its default of false.
		/// </summary>
		public ViolationTableItem(int actualValue, int appraisalValue, string rank, string comment, string maxValue)
		{
			this.actualValue = actualValue;
			this.appraisalValue = appraisalValue;
			this.rank = rank;
			this.comment = comment;
			this.maxValue = maxValue;
		}

		private int actualValue;
		public int ActualValue
		{
			set	{this.actualValue = value;}
			get	{return this.actualValue;}
		}

		private int appraisalValue;
		public int AppraisalValue
		{
			set	{this.appraisalValue = value;}
			get	{return this.appraisalValue;}
		}

		private string rank = "";
		public string Rank
		{
			set	{this.rank = value;}
			get	{return this.rank;}
		}

		private string comment = "";
		public string Comment
		{
			set	{this.comment = value;}
			get	{return this.comment;}
		}

		private string maxValue;
		public string MaxValue
		{
			set	{this.maxValue = value;}
			get	{return this.maxValue;}
		}

		/// <summary>
		/// When true the row shows dashes in every data cell and its rank cell is not tinted; as a
		/// plain field, setting it does not repaint the table.
		/// </summary>
		public bool ExcludeFlg = false;

	}

}
