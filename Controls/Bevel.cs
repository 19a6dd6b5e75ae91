/*
 * Draws a panel with a two-level 3D border. The outer bevel runs around the whole control, and the
 * inner bevel sits inside the dock padding. OnPaint reads both styles each time it draws. Changing
 * either property, or resizing the control, invalidates it so the frame is redrawn at the current
 * size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	public class Bevel : System.Windows.Forms.Panel{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Border3DStyle bevelOuter;
		private System.Windows.Forms.Border3DStyle bevelInner;
		
		public Bevel(){			
			InitializeComponent();
			// User painting with a double buffer, all done in WM_PAINT, keeps the bevel redraw
			// from flickering while the control is resized.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);			
			//アウターのデフォルトスタイルはRaised
			this.bevelOuter = Border3DStyle.Raised;
			//インナーのデフォルトスタイルはFlat
			this.bevelInner = Border3DStyle.Flat;				
			// This padding does two jobs: it keeps docked children clear of the frame, and it sets
			// where OnPaint places the inner bevel.
			this.DockPadding.All = 2;
		}	
		
		/// <summary>
		/// 使用しているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}			
			base.Dispose( disposing );
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent(){
			components = new System.ComponentModel.Container();
		}
		#endregion
		
		//描画処理
		protected override void OnPaint(PaintEventArgs pe){
			Graphics g = pe.Graphics;

			//外形のRectangleを得る
			Rectangle rcOuter = new Rectangle(Point.Empty, this.Size);

			//外形のRectangleに従い、内部のRectangleを得る
			Rectangle rcInner = Rectangle.FromLTRB(
				rcOuter.Left + DockPadding.Left,
				rcOuter.Top + DockPadding.Top,
				rcOuter.Right - DockPadding.Right,
				rcOuter.Bottom - DockPadding.Bottom
				);                //内部RectangleをパディングされたDockPaddingに従わせる
			// With the default padding of 2 on a 100x50 control, the padded rectangle runs from
			// 2,2 to 98,48, and inflating it gives 1,1 to 99,49.
			rcInner.Inflate(1,1); //内部Rectangleを正しい位置に補正する

			ControlPaint.DrawBorder3D(g, rcInner, this.bevelInner);
			// The outer bevel is drawn last, so it paints over the inner one wherever the two
			// meet.
			ControlPaint.DrawBorder3D(g, rcOuter, this.bevelOuter);

			base.OnPaint(pe);

		}

		//コントロールのサイズが変更された時に呼ばれる
		protected override void OnSizeChanged(EventArgs e){
			this.Invalidate();	//コントロール全体を無効にし、再描画させる
			base.OnSizeChanged(e);	//イベント通知
		}

		//BevelOuterプロパティの値が変更されたら、描画を再実行させる
		public Border3DStyle BevelOuter{
			get{
				return bevelOuter;
			}

			set{
				this.bevelOuter = value;
				this.Invalidate();
			}
		}

		//BevelInnerプロパティの値が変更されたら、描画を再実行させる
		public Border3DStyle BevelInner{
			get{
				return bevelInner;
			}

			set{
				this.bevelInner = value;
				this.Invalidate();
			}
		}

	}
}
