/*
 * Draws a horizontal progress bar with a two-tone border and a gradient fill, and lets a click set
 * its value. Value always stays between 0 and Maximum. A click maps its X position, inside the
 * border, to a value, stores it and repaints. Painting builds everything on an off-screen bitmap
 * and copies it to the screen in one step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// ClickTrackBar の概要の説明です。
	/// </summary>
	public class ClickTrackBar : System.Windows.Forms.Control{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Never negative, because the Maximum setter clamps it.
		/// </summary>
		private int maximum;
		/// <summary>
		/// Kept between 0 and maximum by the Value setter, the Maximum setter and the click
		/// handler.
		/// </summary>
		private int currentValue;
		private int borderWidth;
		private Color borderLightColor;
		private Color borderDarkColor;
		private Color barLeftColor;
		private Color barRightColor;		
		private Color barBgTopColor;
		private Color barBgBottomRightColor;
		private Color barBgInnerTopColor;
		private Color barBgInnerBottomColor;

		public ClickTrackBar(){
			InitializeComponent();

			maximum = 100;
			currentValue = 0;
			borderWidth = 1;
			borderLightColor = Color.FromArgb(0xff,0xff,0xff,0xff);
			borderDarkColor = Color.FromArgb(0xff,0xce,0xcb,0xce);
			barLeftColor = Color.Green;
			barRightColor = Color.GreenYellow;
			barBgTopColor = Color.FromArgb(0xff,0x94,0x96,0x94);
			barBgBottomRightColor = Color.FromArgb(0xff,0xce,0xcb,0xce);
			barBgInnerTopColor = Color.FromArgb(0xff,0xc6,0xc7,0xc6);
			barBgInnerBottomColor = Color.FromArgb(0xff,0xde,0xdb,0xde);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null) {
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		//描画スタート
		protected override void OnPaint(PaintEventArgs pe){
			Graphics g = pe.Graphics; //Grahics変数
			
			//作業用変数
			float w = this.Width; //コントロールの幅		
			float brdW = borderWidth; //枠線の幅
			float curV = currentValue; //値(現在)
			float max = maximum; //値(最大値)

			//ブラシ
			System.Drawing.SolidBrush brush0 = new SolidBrush(borderLightColor);
			System.Drawing.SolidBrush brush1 = new SolidBrush(borderDarkColor);
			// The gradients span the visible clip area rather than the filled part, so the bar
			// reveals a fixed gradient instead of stretching it as the value changes.
			System.Drawing.Drawing2D.LinearGradientBrush brush2
                = new System.Drawing.Drawing2D.LinearGradientBrush(
                    g.VisibleClipBounds
                    ,barLeftColor
                    ,barRightColor
                    ,System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
			System.Drawing.Drawing2D.LinearGradientBrush brush3
				= new System.Drawing.Drawing2D.LinearGradientBrush(
				g.VisibleClipBounds
				,barBgTopColor
				,barBgBottomRightColor
				,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			System.Drawing.Drawing2D.LinearGradientBrush brush4
				= new System.Drawing.Drawing2D.LinearGradientBrush(
				g.VisibleClipBounds
				,barBgInnerTopColor
				,barBgInnerBottomColor
				,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			System.Drawing.Bitmap bitmap
				= new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height);
			Graphics buffer
				= System.Drawing.Graphics.FromImage(bitmap);


			//外側矩形(枠線を含む)
			RectangleF outerRect = RectangleF.Inflate(this.ClientRectangle,-brdW,-brdW);

			//外側矩形(枠線を含まない)
			RectangleF outerRect2 = RectangleF.Inflate(this.ClientRectangle,-brdW*2,-brdW*2);

			//描画開始
			if(0 < brdW){
				//枠線があるなら、枠線の描画
				buffer.FillRectangle(brush0,ClientRectangle); //枠線の左上
				// The light brush first fills everything, then the dark brush covers all but the
				// right and bottom strips of border width. Once the inner fills are drawn, dark
				// remains on the top and left edges and light on the right and bottom.
				buffer.FillRectangle(
					brush1
					,this.ClientRectangle.X
					,this.ClientRectangle.Y
					,this.ClientRectangle.Width - brdW
					,this.ClientRectangle.Height - brdW); //枠線の右下			
			
			}
			//値の背景の描画
			buffer.FillRectangle(brush3,outerRect);
			// This rectangle is inset by twice the border width, so a band of the first gradient
			// shows around it.
			buffer.FillRectangle(brush4,outerRect2);

			// Example: with width 102, border 1, value 50 and maximum 100, nr is 0.5*100+1 = 51,
			// and the bar is filled 50 pixels wide starting at x 1.
			if(0 < max){//エラー回避(0除算を防ぐ)
				//割合描画
				float nr = curV / max * (w - brdW * 2) + brdW;
						//現在の長さ=(値/最大値) * (バーの全長 - 枠線の両端) + 枠線の左端;
				buffer.FillRectangle(brush2,outerRect.X,outerRect.Y,nr - brdW,outerRect.Height);
						//                              枠線を描画しないなら、最初の一行が枠線分描画される
			}

			//イメージの描画
			g.DrawImage(bitmap,this.ClientRectangle);
			
			//バッファの開放
			buffer.Dispose();
			bitmap.Dispose();
			brush0.Dispose(); brush1.Dispose(); brush2.Dispose(); brush3.Dispose(); brush4.Dispose();
			base.OnPaint(pe);
		}

		//クリック処理
		protected override void OnClick(EventArgs e){
						
			// The inner area matches outerRect in OnPaint. With width 102 and border 1 it starts
			// at 1 and is 100 wide, so a click at x 51 gives 50/100*100+0.5 = 50.5, truncated to
			// 50; adding 0.5 makes this round to the nearest value.
			float brdW = borderWidth; //枠線の幅
			float max = maximum; //値(最大値)

			//内側の矩形(実際にバーを描いている範囲の矩形)
			RectangleF innerRect = RectangleF.Inflate(this.ClientRectangle,-brdW,-brdW);

			//クリック可能範囲であるかの検査
			if(!innerRect.Contains(this.PointToClient(Cursor.Position)))
				return;

			//クリックした座標の割合
			//割合は、内側に矩形のバー部分に対する、クリック座標(マウスの座標)の割合
			int per =(int)((this.PointToClient(Cursor.Position).X - innerRect.X)
				/ innerRect.Width * max + 0.5);
					//この座標をマウスの座標(マウスカーソルのあるところ)にする
					// - 内側矩形の左端の座標 → innerRect.X
			
			currentValue = per;
			Invalidate(); //再度描画処理を行い、値の変更を適用させる
			// The base call comes after the value change, so Click handlers already see the new
			// Value.
			base.OnClick(e); //イベント通知
		}

		//背景描画処理
		//これをオーバーライドしていないと、
		//コントロールが左にずるずる移動する
		protected override void OnPaintBackground(PaintEventArgs pevent){
		}


		//読み書きプロパティ(最大値)
		public int Maximum{
			get{ return maximum; }
			set{
				if(value < 0){//以下の場合は0で値を設定する
					maximum = 0;  
				}else{ maximum = value; }
				
				if(maximum < currentValue)//現在の値 > 最大の値 ならば
					currentValue = maximum;//現在の値=最大の値
				Invalidate();
			}
		}

		//読み書きプロパティ(現在の値)
		public int Value{
			get{ return currentValue; }
			set{
				if(value < 0){//以下の場合
					currentValue = 0;   //0又はマキシマムの値で値を設定する
				}else if(maximum < value){ //value>max ならば
					currentValue = maximum;//        max
				}else { currentValue = value; } //                   value
				
				//現在の値の範囲内で値を設定する
				Invalidate(); //再度描画処理を行い、値の変更を適用させる
			}
		}

		//読み書きプロパティ(枠線の幅)
		public int BorderWidth{
			get{ return borderWidth; }
			// A negative width is stored as 0, which makes OnPaint skip the border fill.
			set{ if(0 <= value){ borderWidth = value; } else borderWidth = 0; Invalidate(); }
		}

		//読み書きプロパティ(バーの左側の色)
		public Color BarLeftColor{
			get{ return barLeftColor; }
			set{ barLeftColor = value; Invalidate(); }
		}

		//読み書きプロパティ(バーの右側の色)
		public Color BarRightColor{
			get{ return barRightColor; }
			set{ barRightColor = value; Invalidate(); }
		}
	}
}
