/*
 * Shows a load/empty status choice as a clickable panel and reports the current choice through
 * SelectedValue. SetValues supplies one or two values. With only the load value, the panel shows a
 * single highlighted label. With both values, it splits into two parts along a slanted divider,
 * and the highlighted part is the selected one. SetValues, Shift and any click that changes the
 * selection all invalidate and then raise SelectedCarStatusChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// CarStatusPanel の概要の説明です。
	/// </summary>
	public class CarStatusPanel : System.Windows.Forms.Control{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;		

		/// <summary>
		/// SelectedValue returns this while the left part is selected.
		/// </summary>
		private object valueForLoad;
		public string ValueForLoadFileName{ set{this.valueForLoadFileName = value;} }
		/// <summary>
		/// A null here means single-value mode, as CurrentDisplayMode shows.
		/// </summary>
		private object valueForEmpty;
		/// <summary>
		/// True while the right part holds the selection; SetValues always resets it to false.
		/// </summary>
		private bool isEmptySelected;

		public enum DisplayMode{
			Loading,LoadAndEmpty
		}

		public event EventHandler SelectedCarStatusChanged;
		private Color highlightColor = Color.Cyan;
		private string valueForLoadFileName = "";

		public CarStatusPanel(){
			//この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで内容を
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent(){
		}
		#endregion

		public Color HighlightColor{
			get{ return highlightColor; }
			set{ highlightColor = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs pe){
			Graphics g = pe.Graphics;
			
			Pen p = new Pen(ForeColor);
			Brush foreBrush = new SolidBrush(ForeColor);
			Brush backBrush = new SolidBrush(BackColor);
			Brush highBrush = new SolidBrush(HighlightColor);
		
			if(CurrentDisplayMode == DisplayMode.Loading){
				g.FillRectangle(highBrush,0,0,Width,Height);
				string displayLoadText = "実車中";
				// Only the exact name "Voice.dat" changes the label to "トリガ音声"; any other name
				// keeps "実車中".
				if (valueForLoadFileName == "Voice.dat"){
					displayLoadText = "トリガ音声";
				}
				SizeF textSize = g.MeasureString(displayLoadText,Font);
				float textX = (Width - textSize.Width) / 2;
				float textY = (Height - textSize.Height) / 2;
				g.DrawString(displayLoadText,Font,foreBrush,textX,textY);
			}else{
				float w = Width;
				float h = Height;
				// The divider leans 6 pixels, meeting the top at w/2+3 and the bottom at w/2-3;
				// for a width of 100 it runs from (53,0) to (47,h).
				float x1 = w / 2 - 3;
				float x2 = w / 2 + 3;
				g.FillPolygon(isEmptySelected ? backBrush : highBrush,
					new PointF[]{
									new PointF(0,0)
									,new PointF(0,h)
									,new PointF(x1,h)
									,new PointF(x2,0)
								});

				g.FillPolygon(isEmptySelected ? highBrush : backBrush,
					new PointF[]{
									new PointF(x2,0)
									,new PointF(x1,h)
									,new PointF(w,h)
									,new PointF(w,0)
								});
								
				string displayText = "空車→実車";
				SizeF textSize;
				float textX;
				float textY;

				textSize = g.MeasureString(displayText,Font);
				// Each label is centred within its own half; the second one adds w/2 to move into
				// the right half.
				textX = (w / 2 - textSize.Width) / 2;
				textY = (h - textSize.Height) / 2;
				g.DrawString(displayText,Font,foreBrush,textX,textY);

				displayText = "実車→空車";
				textSize = g.MeasureString(displayText,Font);
				textX = (w / 2 - textSize.Width) / 2 + w / 2;
				textY = (h - textSize.Height) / 2;
				g.DrawString(displayText,Font,foreBrush,textX,textY);

				g.DrawLine(p,x2,0,x1,h);
			}			
			g.DrawRectangle(p,0,0,Width-1,Height-1);
			p.Dispose(); foreBrush.Dispose(); backBrush.Dispose(); highBrush.Dispose();
			base.OnPaint(pe);
		}

		protected override void OnSizeChanged(System.EventArgs e){
			base.OnSizeChanged(e);
			Invalidate();
		}

		/// <summary>
		/// OnPaint fills every pixel in both modes, so no separate background is painted.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent){
		}

		protected override void OnClick(System.EventArgs e){
			base.OnClick (e);
		
			if(CurrentDisplayMode != DisplayMode.LoadAndEmpty){
				return;
			}

			// Click arguments carry no coordinates, so the cursor position is converted to client
			// coordinates instead.
			Point clientPoint = PointToClient(Cursor.Position);
			float w = Width;
			float h = Height;
			float x1 = w / 2 - 3;
			float x2 = w / 2 + 3;

			bool IsEmptySelectNow;
			if(clientPoint.X > x1 && clientPoint.Y > h*(x2-clientPoint.X)/(x2-x1)){
				IsEmptySelectNow = true;
			}else{
				IsEmptySelectNow = false;
			}

			// The event fires only when the click actually changes which part is selected.
			if(isEmptySelected != IsEmptySelectNow){
				isEmptySelected = IsEmptySelectNow;
				Invalidate();
				if(SelectedCarStatusChanged != null){
					SelectedCarStatusChanged(this,EventArgs.Empty);
				}
			}
		}

		public DisplayMode CurrentDisplayMode{
			// The mode is derived rather than stored: a null second value passed to SetValues
			// gives Loading.
			get{ return (valueForEmpty==null) ? DisplayMode.Loading : DisplayMode.LoadAndEmpty; }
		}

		public object SelectedValue{
			get{ return isEmptySelected ? valueForEmpty : valueForLoad;}
		}

		public void SetValues(object o){
			SetValues(o,null);
		}

		public void SetValues(object o1,object o2){
			valueForLoad = o1;
			valueForEmpty = o2;
			isEmptySelected = false;
			Invalidate();
			if(SelectedCarStatusChanged != null){
				SelectedCarStatusChanged(this,EventArgs.Empty);
			}
		}

		public bool Shift(){
			// Moves only from the load part to the empty part; returns false if the empty part is
			// already selected or the panel is in Loading mode.
			if(CurrentDisplayMode == DisplayMode.LoadAndEmpty && isEmptySelected == false){
				isEmptySelected = true;
				Invalidate();
				if(SelectedCarStatusChanged != null){
					SelectedCarStatusChanged(this,EventArgs.Empty);
				}
				return true;
			}else{
				return false;
			}
		}
	}
}
