/*
 * A 24-cell hour strip. It is drawn and edited in display order starting at StartHour, but the
 * selection is stored by actual hour, 0 to 23. Display cell i maps to hour (i + StartHour) % 24,
 * both when painting and in the mouse handlers. Mouse down captures the mouse and toggles the
 * pressed hour. Mouse move tracks the far cell and draws a red frame over the dragged range. Mouse
 * up copies the toggled hour's new state to every hour in the range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Controls;

namespace Controls
{
	/// <summary>
	/// TimeControl の概要の説明です。
	/// </summary>
	///
	public class TimeSlot : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 始業時刻取得ハンドラ
		/// </summary>
		public static TimeSlotGetStartHourHandler GetStartHour = null;

		#region メンバ変数
		private bool blnMouseDown = false;
		/// <summary>
		/// The drag indices are display cells (0 to 23), not hours; they are converted through
		/// StartHour before touching selected.
		/// </summary>
		private int drugStartIndex;
		private int drugEndIndex;
		/// <summary>
		/// Indexed by actual hour.
		/// </summary>
		private bool[] selected = new bool[24];
		private Color highlightColor = Color.Cyan;
		private bool[] prevSelected = new bool[24];
		#endregion
	
		public TimeSlot()
		{
			InitializeComponent();
			//自動再描画
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeSlot_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeSlot_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeSlot_MouseDown);

		}
		#endregion
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			// Each cell is one 24th of the width; for example, 624 px gives 26 px per cell.
			float w = ((float)Width / 24);
			float h = (float)Height;

			// When enabled, the hour labels are centred in the top half above a dashed midline;
			// when disabled, they are centred over the full height.
			float hlineY = (Enabled)?(float)h / 2:h;
			Pen pen = new Pen(ForeColor);
			Pen drugPen = new Pen(Color.Red);
			Brush brushText = new SolidBrush(ForeColor);
			Brush brushBack = new SolidBrush(BackColor);
			Brush brushHighlight = new SolidBrush(HighlightColor);
			//帯電画
			for(int i = 0; i < 24; i++)
			{
				float x1 = (float)i * w;
				float y1 = (float)0;
				// With StartHour 5, cell 0 shows hour 5, cell 19 shows hour 0 and cell 23 shows
				// hour 4.
				int hour = (i + StartHour) % 24;

				// The extra pixel of width overlaps the next cell, so fractional cell widths leave
				// no unfilled seam.
				g.FillRectangle((selected[hour])?brushHighlight:brushBack, x1, y1, w + 1, (float)h);

				pen.DashStyle = (Enabled)?DashStyle.Dash:DashStyle.Solid;
				g.DrawLine(pen, x1, y1, x1, y1 + h);
				string s = (hour).ToString();
				SizeF sz = g.MeasureString(s, Font);
				float x = x1 + (w - sz.Width) / 2;
				float y = y1 + (hlineY - sz.Height) / 2 + 1;
				g.DrawString(s, Font , brushText, x, y);
			}
			if(Enabled)
			{
				pen.DashStyle = DashStyle.Dash;
				g.DrawLine(pen, 0, Height / 2, Width, Height / 2);
			}
			pen.DashStyle = DashStyle.Solid;
			g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			if(blnMouseDown)
			{
				int pos1, pos2;
				// The drag may run leftward, so the endpoints are ordered before the frame is
				// drawn.
				if(drugStartIndex <= drugEndIndex)
				{
					pos1 = drugStartIndex;
					pos2 = drugEndIndex;
				}
				else
				{
					pos1 = drugEndIndex;
					pos2 = drugStartIndex;
				}
				drugPen.Width = 3;
				// The frame spans cells pos1..pos2 inclusive; for example, cells 2..4 with w = 26
				// start at x 52 and are 77 px wide.
				g.DrawRectangle(drugPen, pos1 * w, 0, ((pos2 - pos1 + 1) * w) - 1, (float)Height - 1);
			}

			brushText.Dispose();
			brushBack.Dispose();
			brushHighlight.Dispose();
			pen.Dispose();
			drugPen.Dispose();

			base.OnPaint(pe);
		}
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			//OnPaintで処理するので背景は透明に
		}
		/// <summary>
		/// A new width changes the cell width, so the whole strip is repainted.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			Invalidate();
		}
	#region プロパティ
		/// <summary>
		/// 塗りつぶしに使用する色
		/// </summary>
		public Color HighlightColor
		{
			get{return highlightColor;}
			set
			{
				highlightColor = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 始業時刻
		/// </summary>
		public int StartHour
		{
			get
			{
				if(GetStartHour != null)
				{
					// Called on every read, so each paint and mouse event uses the current value.
					// A negative result would make (i + StartHour) % 24 negative and index outside
					// selected.
					return GetStartHour();
				}
				return 5;
			}
		}
	#endregion
	#region メソッド
		/// <summary>
		/// The index is an actual hour, not a display cell; each write repaints.
		/// </summary>
		public bool this[int index]
		{
			get{return selected[index];}
			set
			{
				selected[index] = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 引数を使って初期化
		/// </summary>
		public void SetSelected(bool[] b)
		{
			// Copies min(b.Length, 24) entries; a shorter array leaves the later hours unchanged.
			for(int i = 0; i < b.Length && i < selected.Length; i++)
			{
				selected[i] = b[i];
			}
			Invalidate();
		}
		/// <summary>
		/// 全て選択
		/// </summary>
		public void SelectAll()
		{
			for(int i = 0; i < selected.Length; i++)
			{
				selected[i] = true;
			}
			Invalidate();
		}
		/// <summary>
		/// 選択をクリアいにする
		/// </summary>
		public void ResetAll()
		{
			for(int i = 0; i < selected.Length; i++)
			{
				selected[i] = false;
			}
			Invalidate();
		}

	#endregion

	#region プロパティ
	public bool[] Hours
	{
		get
		{
			// Returns a copy, so changing it does not alter the selection.
			bool[] hours = new bool[24];
			for(int i = 0; i < 24; i++)
			{
				hours[i] = selected[i];
			}
			return hours;
		}
	}
	public bool IsSelected
	{
		get
		{
			for(int i = 0; i < 24; i++)
			{
				if(selected[i])
				{
					return true;
				}
			}
			return false;
		}
	}
	#endregion

		#region マウスイベントハンドラ
		private void TimeSlot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(Enabled)
			{
				//マウスキャプチャ
				((Control)sender).Capture = true;
				// The position comes from the current cursor location converted to client
				// coordinates, not from e.Location.
				Point pt = PointToClient(Cursor.Position);

				// For example, with Width 624 and X 60, 60 / 26 gives cell 2, which is hour 7 when
				// StartHour is 5.
				drugStartIndex = (int)(pt.X / ((float)Width / 24));
				drugEndIndex = drugStartIndex;
				int index = ((drugStartIndex) + StartHour) % 24;
				blnMouseDown = true;
				//ステータス反転
				this[index] = !this[index];
			}
		}
		private void TimeSlot_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(Enabled)
			{
				if(blnMouseDown)
				{
					Point pt = PointToClient(Cursor.Position);
					// Positions left or right of the strip pin the end cell to 0 or 23.
					if(0 <= pt.X && pt.X < Width)
					{
						drugEndIndex = (int)(pt.X / ((float)Width / 24));
						Invalidate();
					}
					else
					{
						if(pt.X < 0)
						{
							drugEndIndex = 0;
							Invalidate();
						}
						else
						{
							drugEndIndex = 23;
							Invalidate();
						}
					}
				}
			}
		}

		private void TimeSlot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(Enabled)
			{
				//マウスキャプチャ解除
				((Control)sender).Capture = false;
				Point pt = PointToClient(Cursor.Position);
				int pos1, pos2;
				if(drugStartIndex <= drugEndIndex)
				{
					pos1 = drugStartIndex;
					pos2 = drugEndIndex;
				}
				else
				{
					pos1 = drugEndIndex;
					pos2 = drugStartIndex;
				}
				// The start hour's toggled state is applied to the whole range. For example,
				// dragging from cell 2 to cell 4 with StartHour 5 while hour 7 is off: MouseDown
				// turns 7 on, and MouseUp sets hours 7, 8 and 9 on.
				int index = (drugStartIndex + StartHour) % 24;
				for(int i = pos1; i <= pos2; i++)
				{
					int hour = (i + StartHour) % 24;
					this[hour] = this[index];
				}
				blnMouseDown = false;
			}
		}

		#endregion
	}
}
