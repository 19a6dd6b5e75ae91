/*
 * A graph control built on ThresholdGraph that overlays a second setting on the first. OnPaint
 * measures the unit labels to set the padding. It then calls the inherited drawing routine for the
 * current graph type twice: first with the inherited pens and thresholds, then with the "2" pens
 * and thresholds, so the second curve lands on top. roundThreshold keeps the second thresholds
 * inside the same bounds as the first, and every threshold setter calls it before Invalidate. The
 * two extra pens belong to this control and are released when it is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Controls;
using Controls2;

namespace Controls
{
	/// <summary>
	/// Graph の概要の説明です。
	/// </summary>
	public class ThresholdGraph2 : ThresholdGraph
	{

		#region メンバ変数
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Second setting's default thresholds; roundThreshold clamps them into the same
		/// minVerticalValue..maxVerticalValue and minHorizontalValue..maxHorizontalValue ranges as
		/// the first.
		/// </summary>
		protected float verticalThreshold2		= 25f;
		protected float horizontalThreshold2	= 15f;

		/// <summary>
		/// Alpha 128 makes the second highlight translucent, so whatever is drawn beneath it stays
		/// visible.
		/// </summary>
		protected Color		hightlightColor2	= Color.FromArgb(128, 255, 255, 64);
		protected Pen penGraph2			= new Pen(Color.FromArgb(255, 128, 128, 255), 1);
		/// <summary>
		/// Alpha 64 gives a faint threshold line for the second setting.
		/// </summary>
		protected Pen penThreshold2	= new Pen(Color.FromArgb(64, 32, 32, 32), 1);
		#endregion
		#region コンストラクタ

		public ThresholdGraph2()
		{
			InitializeComponent();
			initGraph();
		}
		#endregion
		#region メソッド
		protected override void initGraph()
		{
			base.initGraph();
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				//追加リソースを解放
				penThreshold2.Dispose();
				penGraph2.Dispose();
				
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			//テキストの高さに余白を設定
			leftTopPadding.X	= (int)g.MeasureString("[km/h]", Font).Width;
			leftTopPadding.Y	= (int)g.MeasureString("[km/h]", Font).Height + 5;
			rightBottomPadding.X	= (int)g.MeasureString("[秒]", Font).Width;
			rightBottomPadding.Y	= (int)g.MeasureString("[秒]", Font).Height + 10;

			// Each case draws the first setting and then the second, so the second is painted over
			// the first. GSensor, GSensorStrong, Swerve, LongRun and Idling all share DrawGraphG.
			// A type not listed draws no curves but still gets the threshold and base lines below.
			switch(graphType)
			{
				case ThresholdGraphType.Accel:
					DrawGraphAccel(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphAccel(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.Decel:
					DrawGraphDecel(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphDecel(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.GSensor:
					DrawGraphG(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphG(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.GSensorStrong:
					DrawGraphG(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphG(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.SpeedOver:
					using(SolidBrush brushHighlight = new SolidBrush(hightlightColor))
						DrawGraphSpeedOver(g, penGraph, penThreshold, brushHighlight, horizontalThreshold, verticalThreshold);
					using(SolidBrush brushHighlight2 = new SolidBrush(hightlightColor2))
						DrawGraphSpeedOver(g, penGraph2, penThreshold2, brushHighlight2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.Swerve:
					DrawGraphG(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphG(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.LongRun:
					DrawGraphG(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphG(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
				case ThresholdGraphType.Idling:
					DrawGraphG(g, penGraph, penThreshold, horizontalThreshold, verticalThreshold);
					DrawGraphG(g, penGraph2, penThreshold2, horizontalThreshold2, verticalThreshold2);
					break;
			}

			// Only the first setting's horizontal threshold gets this line; it is drawn after both
			// curves, so it lies on top of them.
			DrawThresholdLine(g, horizontalThreshold);
			DrawBaseLine(g);
		}
		/// <summary>
		/// 設定値のチェック
		/// </summary>
		protected override void roundThreshold()
		{
			// Min and then Max clamp into [min, max]; for example, with maxVerticalValue 20, a
			// value of 25 becomes 20. The first setting's values are clamped afterwards by
			// base.roundThreshold.
			verticalThreshold2	= (float)Math.Min(verticalThreshold2,	maxVerticalValue);
			verticalThreshold2	= (float)Math.Max(verticalThreshold2,	minVerticalValue);
			horizontalThreshold2	= (float)Math.Min(horizontalThreshold2,	maxHorizontalValue);
			horizontalThreshold2	= (float)Math.Max(horizontalThreshold2,	minHorizontalValue);

			base.roundThreshold();
		}
		#endregion
		#region プロパティ
		#region 設定値
		[Category("グラフ設定値")]
		public float VerticalThreshold2
		{
			get{return verticalThreshold2;}
			set
			{
				// The value is stored, clamped and repainted, so the getter returns the clamped
				// value, not necessarily the one assigned.
				verticalThreshold2 = value;
				
				roundThreshold();
				Invalidate();
			}
		}	
		[Category("グラフ設定値")]
		public float HorizontalThreshold2
		{
			get{return horizontalThreshold2;}
			set
			{
				horizontalThreshold2 = value;
			
				roundThreshold();
				Invalidate();
			}
		}	

		#endregion

		#region カラー
		[Category("グラフカラー")]
		public Color HightlightColor2
		{
			get{return hightlightColor2;}
			set
			{
				hightlightColor2 = value;
				Invalidate();
			}
		}

		[Category("グラフカラー")]
		public Color GraphPenColor2
		{
			// The colour properties write straight into the existing pen, so no pen is recreated
			// or leaked on change.
			get{return penGraph2.Color;}
			set
			{
				penGraph2.Color = value;
				Invalidate();
			}
		}
		[Category("グラフカラー")]
		public Color ThresholdPenColor2
		{
			get{return penThreshold2.Color;}
			set
			{
				penThreshold2.Color = value;
				Invalidate();
			}
		}

		#endregion
		#endregion

	}
}
