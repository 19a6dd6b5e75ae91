/*
 * Draws a speed readout: a large right-aligned number with a unit label, and a horizontal gauge on
 * a 0 to 160 scale. The gauge is split into 32 cells of 5 units, with a label every 30. The fill
 * changes colour at SpeedThreshold and again 20 units above it. Each paint builds the whole image,
 * background included, in an off-screen bitmap and copies it to the screen in one call. Every size
 * and font is derived from the control height.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// スピードゲージを表現するコントロールです
	/// </summary>
	public class SpeedMeter : System.Windows.Forms.Control{
		private System.ComponentModel.Container components = null;
		
		private int speed;									// スピード値
		private Color meterColor;							// ゲージの色
		private Color meterColor2;							// ゲージの色2
		private Color meterColor3;							// ゲージの色3
		private Color meterBackColor;						// ゲージの背景色
		/// <summary>
		/// This is the speed where the fill switches from MeterColor to MeterColor2; MeterColor3
		/// starts at this value plus 20.
		/// </summary>
		private int speedThreshold;							// スピードしきい値

		/// <summary>
		/// コントロールの作成
		/// </summary>
		public SpeedMeter(){
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			this.Size				= new System.Drawing.Size(400, 32);
			speed					= 0;
			meterColor				= Color.FromArgb(128,255,255);
			meterColor2				= Color.FromArgb(0,128,128);
			meterColor3				= Color.FromArgb(128,0,0);
			meterBackColor			= Color.FromArgb(128,128,128);
			speedThreshold			= 60;
			ForeColor				= Color.FromArgb(208,208,208);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="pe">描画のイベントオブジェクト</param>
		protected override void OnPaint(PaintEventArgs pe){
			float width=Width;
			float height=Height;
			if (width<=0 || height<=0) {
				return;
			}
			Bitmap BackBmp			= new Bitmap(Width,Height);			// ダブルバッファリング用のパレットを設定
			Graphics BackImage		= Graphics.FromImage(BackBmp);		// ダブルバッファリング用の画材を作成
			PaintEventArgs fpaint	= new PaintEventArgs(BackImage,new Rectangle(0,0,BackBmp.Width,BackBmp.Height));

			// OnPaintBackground is overridden to do nothing, so the background is drawn only here,
			// into the buffer, through the base implementation.
			base.OnPaintBackground(fpaint);								// 表面に絵を書くコントロールの場合は、バッファの準備の段階で背景となる色や表面を準備する。

			Pen							mybrackPen				= new Pen(ForeColor);
			SolidBrush					myBrack					= new SolidBrush(ForeColor);
			SolidBrush					mycolor					= new SolidBrush(MeterColor);
			SolidBrush					mygray					= new SolidBrush(MeterBackColor);
			string						fontName				= "ＭＳ Ｐ ゴシック";
			// Font sizes are pixel fractions of the height with a floor of 1, so a very short
			// control still gets a valid size; at the default height of 32 they are 12, about 10.7
			// and 28.
			Font						infoFont				= new Font(fontName,Math.Max(1,(height/2)-4),GraphicsUnit.Pixel);
			Font						smallFont				= new Font(fontName,Math.Max(1,height/3),GraphicsUnit.Pixel);
			Font						bgFont					= new Font(fontName,Math.Max(1,height-4),FontStyle.Bold|FontStyle.Italic,GraphicsUnit.Pixel);
			SizeF						aBgFontSize				= BackImage.MeasureString("100",bgFont);
			SizeF						bBgFontSize				= BackImage.MeasureString(speed+"",bgFont);
			// The speed is right-aligned within the width of "100" in the large font, so its right
			// edge stays fixed however many digits it has.
			BackImage.DrawString(speed+"",bgFont,myBrack,aBgFontSize.Width-bBgFontSize.Width,4);
			SizeF						aInfoFont				= BackImage.MeasureString("km/h",infoFont);
			BackImage.DrawString("km/h",infoFont,myBrack,aBgFontSize.Width+2,(height/2)+2);

			// The gauge starts right of the number and unit and covers the lower two-thirds of the
			// height, below the tick labels; it is skipped entirely if any dimension is not
			// positive.
			float gageLeft			= aBgFontSize.Width+aInfoFont.Width+4;
			float gageTop			= (height/3)+2;
			float gageWidth			= width-gageLeft-2;
			float gageHeight		= (height*2/3)-4;
			if (gageLeft>0 && gageTop>0 && gageWidth>0 && gageHeight>0){
				BackImage.FillRectangle(mygray,gageLeft,gageTop,gageWidth,gageHeight);

				// The fill is split into three consecutive runs on a 160-unit scale; with
				// threshold 60, speed 100 and a 320-pixel gauge, the runs are 120, 40 and 40
				// pixels wide.
				int stage1				= Math.Min(speed,speedThreshold);
				int stage2				= Math.Min(speed,speedThreshold+20);
				int stage3				= speed;
				float amount			= gageWidth*stage1/(32*5);
				BackImage.FillRectangle(mycolor,gageLeft,gageTop,amount,gageHeight);
				if (stage2>stage1){
					float amount2			= gageWidth*(stage2-stage1)/(32*5);
					using (SolidBrush		mycolor2				= new SolidBrush(MeterColor2)){
						BackImage.FillRectangle(mycolor2,gageLeft+amount,gageTop,amount2,gageHeight);
					}
					if (stage3>stage2){
						float amount3			= gageWidth*(stage3-stage2)/(32*5);
						using (SolidBrush		mycolor3				= new SolidBrush(MeterColor3)){
							BackImage.FillRectangle(mycolor3,gageLeft+amount+amount2,gageTop,amount3,gageHeight);
						}
					}
				}
				//目盛りを書く
				float barWidth			= gageWidth/32;
				float barHeight			= (height*2/3)-4;
				// The cell outlines are drawn over the fill. Every sixth cell gets the label
				// 30*i/6, centred on its left edge, so the labels run from 0 to 150 along the top.
				for(int i=0;i<32;i++){
					float left				= gageLeft+(i*barWidth);
					float top				= (height/3)+2;
					float width2			= barWidth;
					float height2			= barHeight;
					BackImage.DrawRectangle(mybrackPen,left,top,width2,height2);
					if (i%6==0){
						string strvalue			= (30*i/6).ToString();
						SizeF datebarWidth		= BackImage.MeasureString(strvalue,smallFont);
						int tmp					= (int)(datebarWidth.Width/2);
						BackImage.DrawString(strvalue,smallFont,mygray,left-tmp,0);
					}
				}
			}
			// The finished buffer covers the whole control area in a single draw.
			pe.Graphics.DrawImage(BackBmp,0,0);

			//後片付け
			BackImage.Dispose();
			BackBmp.Dispose();
			mybrackPen.Dispose();
			myBrack.Dispose();
			mycolor.Dispose();
			mygray.Dispose();
			bgFont.Dispose();
			infoFont.Dispose();
			smallFont.Dispose();
		}

		/// <summary>
		/// リサイズ
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e){
			// Every element is laid out from Width and Height, so any size change repaints
			// everything.
			base.OnSizeChanged(e);
			Invalidate();
		}

		/// <summary>
		/// 背景を描かない
		/// </summary>
		/// <param name="pevent">クリップ他情報</param>
		protected override void OnPaintBackground(PaintEventArgs pevent){
		}

		/// <summary>
		/// 現在の速度をセット(0～160)
		/// </summary>
		public int Speed {
			get {
				return(speed);
			}
			set {
				speed=value;
				Invalidate();
			}
		}

		/// <summary>
		/// ゲージの色(第一ステージ)
		/// </summary>
		public Color MeterColor {
			get {
				return(meterColor);
			}
			set {
				meterColor=value;
				Invalidate();
			}
		}

		/// <summary>
		/// ゲージの色(第二ステージ)
		/// </summary>
		public Color MeterColor2 {
			get {
				return(meterColor2);
			}
			set {
				meterColor2=value;
				Invalidate();
			}
		}

		/// <summary>
		/// ゲージの色(第三ステージ)
		/// </summary>
		public Color MeterColor3 {
			get {
				return(meterColor3);
			}
			set {
				meterColor3=value;
				Invalidate();
			}
		}

		/// <summary>
		/// ゲージの背景色
		/// </summary>
		public Color MeterBackColor {
			get {
				return(meterBackColor);
			}
			set {
				meterBackColor=value;
				Invalidate();
			}
		}

		/// <summary>
		/// スピードしきい値
		/// </summary>
		public int SpeedThreshold {
			get {
				return(speedThreshold);
			}
			set {
				// Unlike the other setters, this one does not repaint, so a new threshold appears
				// only at the next redraw.
				speedThreshold=value;
			}
		}
	}
}
