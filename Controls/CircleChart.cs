/*
 * Draws Points as a pie chart over a blank circle. Each point becomes a slice whose angle is its
 * Coord scaled between the inherited minimum and maximum. Slices are stacked clockwise starting
 * from the top. Setting Points or BlankColor repaints at once, and every paint recomputes the
 * square drawing area first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// CircleChart の概要の説明です。
	/// </summary>
	public class CircleChart : Controls.Abstract1DChart{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Chart1DPoint[] points = new Chart1DPoint[0];
		public Chart1DPoint[] Points{
			get{return points;}
			set{
				 points = value;
				 Refresh();
			}
		}

		private Color blankColor = Color.White;
		public Color BlankColor{
			get{ return blankColor; }
			set{ blankColor = value; this.Refresh(); }
		}

		public CircleChart(){
			//この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe){
			//描画領域の設定
			SetGraphRegion(pe.Graphics);
			DrawCircleChart(pe.Graphics);
			base.OnPaint(pe);
		}
		
		/// <summary>
		/// 円グラフのグラフ要素を描画する矩形を設定する
		/// 縦横比は1：1
		/// </summary>
		protected void SetGraphRegion(Graphics g){
			// The diameter is the shorter side less one, centred on both axes so the circle stays
			// round.
			float r = Math.Min(Height-1,Width-1);
			graphRectangle = new RectangleF((Width-r)/2,(Height-r)/2,r,r);
		}
		
		/// <summary>
		/// 円グラフの描画を行う
		/// </summary>
		protected void DrawCircleChart(Graphics g){
			using(SolidBrush blankBrush = new SolidBrush(blankColor))
				g.FillEllipse(blankBrush,graphRectangle);

			float startAngle = -90;
			foreach(Chart1DPoint p in points){
				float sweepAngle = (p.Coord - minimum)/(maximum-minimum)*360;
				// Slices stop at one full turn. With minimum 0, maximum 100 and coords 30, 50 and
				// 40, the first two sweeps of 108 and 180 move the start to 198, so the third
				// slice is cut from 144 degrees to 72.
				if(startAngle + sweepAngle > 270){ sweepAngle = 270 - startAngle; }
				using(SolidBrush sliceBrush = new SolidBrush(p.Color))
				g.FillPie(sliceBrush,
					graphRectangle.Left,
					graphRectangle.Top,
					graphRectangle.Width,
					graphRectangle.Height,
					startAngle,
					sweepAngle
					);				
				startAngle += sweepAngle;
			}
			// The outline is drawn last, over the slice edges.
			using(Pen outlinePen = new Pen(ForeColor))
				g.DrawEllipse(outlinePen,graphRectangle);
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
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent(){
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
