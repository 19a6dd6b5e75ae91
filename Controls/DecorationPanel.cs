/*
 * Paints an optional hatched background and an optional single or double outline on the control.
 * OnPaint reads the current fields each time, so setters that invalidate take effect on the next
 * paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// ハッチブラシによる背景と枠線を描画するコントロール
	/// </summary>
	public class DecorationPanel : System.Windows.Forms.Control{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// When true, OnPaint fills the whole control with a hatch of ForeColor on BackColor; when
		/// false, it paints no background of its own.
		/// </summary>
		private bool useHatchBrush = false;

		//ハッチブラシのスタイル(初期)
		private HatchStyle hatchStyle = HatchStyle.Percent05;
		//枠線の色(初期)
		private Color outlineColor = Color.White;

		/// <summary>
		/// Starts at None, so no outline is drawn until the style changes.
		/// </summary>
		private OutlineStyles outlineStyle = OutlineStyles.None;
		public enum OutlineStyles
		{
			/// <summary>
			/// None draws nothing, SingleLine draws one rectangle at the edge, and DoubleLine adds
			/// a second rectangle inset from it.
			/// </summary>
			None,DoubleLine,SingleLine
		}

		public DecorationPanel(){
			InitializeComponent();
		}

		//
		//描画処理
		//
		protected override void OnPaint(PaintEventArgs pe){
			Graphics g = pe.Graphics;
			
			//背景を描画する
			//ハッチブラシを使用するフラグが立っていたら
			if(useHatchBrush == true){
				//ハッチブラシを生成する（パターン、前面色、背景色）
				HatchBrush hb = new HatchBrush(hatchStyle,ForeColor,BackColor);
				//ハッチブラシで描画
				g.FillRectangle(
					hb,
					new Rectangle(0,0,Width,Height)//コントロールの矩形
					);
				hb.Dispose();
			}

			//枠線を描画
			if(outlineStyle != OutlineStyles.None){

				//単純な1行の枠線を描画
				if(outlineStyle == OutlineStyles.SingleLine){
					//ペンを生成する
					Pen p = new Pen(outlineColor);
					//枠線を描画
					g.DrawRectangle(
						p,
						new Rectangle(
							0,	//左
							0, //上
							Width-1, //右
							Height-1 //下
							)//コントロールの矩形
						);
					p.Dispose();
				}
				// The inner rectangle starts at 3 and is 7 smaller. On a 100-pixel side, the outer
				// lines sit at 0 and 99 and the inner ones at 3 and 96, leaving two blank pixels
				// between them.
				if(OutlineStyle == OutlineStyles.DoubleLine){
					//ペンの生成
					Pen p2 = new Pen(outlineColor);
					//外側の枠線
					g.DrawRectangle(
						p2,
						new Rectangle(
							0,	//左
							0, //上
							Width-1, //右
							Height-1 //下
							)//コントロールの矩形
						);
					//内側の枠線（特に意味はない）
					g.DrawRectangle(
						p2,
						new Rectangle(
						3,	//左
						3, //上
						Width-7, //右
						Height-7 //下
						)//コントロールの矩形
						);
					p2.Dispose();
				}
			}
			// The base call runs last, so Paint event handlers draw on top of the background and
			// outline.
			base.OnPaint(pe);
		}

		//
		//ハッチブラシのスタイルを変更したら、再描画を指示する
		//
		public HatchStyle HatchStyle{
					get{
						return hatchStyle;
					}
					set{
						hatchStyle = value;
						//再描画する
						this.Invalidate();
					}
				}

		//
		//枠線のスタイルを変更したら、再描画を指示する
		//
		public OutlineStyles OutlineStyle{
				get{
					return outlineStyle;
				}
				set{
					outlineStyle = value;
					//再描画する
					this.Invalidate();
				}
		}
		
		//
		//枠線の色を変更したら、再描画を指示する
		//
		public Color OutlineColor{
				get{
					return outlineColor;
				}
				set{
					outlineColor = value;
					//再描画する
					this.Invalidate();
				}
		}
		
		public bool UseHatchBrush{
				get{
					return useHatchBrush;
				}
				set{
					useHatchBrush = value;
					//再描画する
					this.Invalidate();
				}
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
	}
}
