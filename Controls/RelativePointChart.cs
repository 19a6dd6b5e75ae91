/*
 * Draws a score chart that maps a count on the horizontal axis to points from 0 to 100 on the
 * vertical axis. The score is full marks up to the floor value, then falls in a straight line to
 * zero at the ceiling value. Every paint runs DrawGraph. It first sizes the pixel area from the
 * font and control size, then converts every point from graph units through GraphToControl. The
 * area under the line is split into coloured rank bands at the limits in rankMinPoint, and axis
 * labels are drawn only where they do not overlap. Every property setter repaints the control, and
 * FloorValue and CeilingValue are clamped against each other.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls {
	/// <summary>
	/// 相対ポインタ(Relative Point)メーターコントロール
	/// </summary>
	public class RelativePointChart : System.Windows.Forms.Control {
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both values are counts in graph units; the score is 100 at floorValue and 0 at
		/// ceilingValue, and the setters keep floorValue no greater than ceilingValue.
		/// </summary>
		private float floorValue;						// 一定ラインより上の頂点
		private float ceilingValue;						// 最大の頂点

		private Pen graphPen;							// 三角形を描画するペン
		private Pen framePen;							// 枠

		private Pen markLinePen;						// 下限値を示すライン

		/// <summary>
		/// picArea is in control pixels and is recomputed on each DrawGraph. graphArea spans x from
		/// 0 to 1.05 times ceilingValue and y from 0 to 110, so the line keeps a margin on the
		/// right and above 100.
		/// </summary>
		private RectangleF picArea;						// グラフが実際に描かれる範囲
		private RectangleF graphArea;					// グラフの描かれる座標系
		private Font font;								// 文字表示フォント

		private bool	borderLine;						// 画面境界を描くかどうか
		private Pen		borderPen;						// 境界線ペン
		private Color	borderColor;					// 境界線の色

		/// <summary>
		/// rankColor[i] fills the band where the score is at least rankMinPoint[i]. Both arrays
		/// hold five entries in descending point order, and DrawGraph indexes them together up to
		/// 5.
		/// </summary>
		private Color[] rankColor;						// ランクの色
		private float[] rankMinPoint;					// ランクを分類する下限ライン
														// これ以上であればそこから左で上にRankK[i]の色で塗る
		private string unitString;

		/// <summary>
		/// 相対ポインタチャートの作成
		/// </summary>
		public RelativePointChart() {
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			Init();
		}
		private void Init() {
			floorValue					= 2;
			ceilingValue				= 10;
			graphPen					= new Pen(Color.FromArgb(255,64,255,64),2);
			framePen					= new Pen(Color.FromArgb(255,0,0,0),1);
			markLinePen					= new Pen(Color.FromArgb(128,255,64,64),1);
			markLinePen.DashStyle		= DashStyle.Dot;
			picArea						= new RectangleF(0,0,0,0);
			// Width stays zero here and is set from ceilingValue at the start of every DrawGraph;
			// the height of 110 gives ten points of headroom over the 100 mark.
			graphArea					= new RectangleF(0,0,graphArea.Width,110);
			font						= new Font("MS ゴシック",7);
			borderLine					= true;
			borderColor					= Color.FromArgb(255,0,0,0);
			borderPen					= new Pen(borderColor);
			rankColor					= new Color[5]{
															Color.FromArgb(128,200,200,255),
															Color.FromArgb(128,200,255,200),
															Color.FromArgb(128,255,228,200),
															Color.FromArgb(128,255,255,200),
															Color.FromArgb(128,255,200,200)
														};
			rankMinPoint				= new float[5]{
															90,80,60,40,0
														};
			unitString					= "回";
			// DrawGraph paints straight onto the Graphics it receives, so double buffering is
			// enabled here and each frame reaches the screen only once it is complete.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			// The pens and font created in Init are disposed here whatever the value of disposing.
			graphPen.Dispose();
			framePen.Dispose();
			markLinePen.Dispose();
			borderPen.Dispose();
			font.Dispose();
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// 描画処理、 DoubleBuffering=True であること前提
		/// </summary>
		/// <param name="pe">描画コンテキスト</param>
		protected override void OnPaint(PaintEventArgs pe) {
			Graphics g=pe.Graphics;
			// The graph is drawn first so the border lies on top, and base.OnPaint runs last so
			// Paint handlers draw over both.
			DrawGraph(g);
			if (borderLine){
				g.DrawRectangle(borderPen,0,0,(this.Width-1),(this.Height-1));
			}
			base.OnPaint(pe);
		}

		/// <summary>
		/// リサイズ処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(System.EventArgs e) {
			// picArea is derived from Width and Height, so any resize needs a full redraw.
			Invalidate();
			base.OnResize (e);
		}

		/// <summary>
		/// 移動処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMove(System.EventArgs e) {
			Invalidate();
			base.OnMove (e);
		}

		/// <summary>
		/// グラフの描画
		/// </summary>
		/// <param name="g">描画コンテキスト</param>
		protected void DrawGraph(Graphics g){
			// Margins come from font measurements. The top leaves room for the points label, the
			// left for the axis labels, the right for the unit label and the bottom for the count
			// labels under the axis.
			picArea.Y					= 4+g.MeasureString("点",font).Height;
			picArea.X					= 4+g.MeasureString("点",font).Width+4;
			picArea.Width				= this.Width-1-picArea.X-(4+g.MeasureString(unitString,font).Width);
			picArea.Height				= this.Height-1-picArea.Y-(2+g.MeasureString("0",font).Height+4);
			// Stretching the x range 5 percent past ceilingValue keeps the ceiling point and its
			// label off the right edge of picArea.
			graphArea.Width				= ceilingValue*1.05F;
			// The region left of the floor, where the score is 100, takes the top rank colour.
			using (SolidBrush graphBrush=new SolidBrush(rankColor[0])){
				this.Fill4Points(g,graphBrush,GraphToControl(0,0),GraphToControl(floorValue,0),GraphToControl(floorValue,100),GraphToControl(0,100));
			}
			float a=1;
			float b=1;
			bool displayPointNumber=true;
			// With equal floor and ceiling the slope would divide by zero. In that case a and b
			// stay 1, no rank bands or band labels are drawn, and only the rectangle above
			// remains.
			if(floorValue!=ceilingValue){
				// This is the score line y = a*x + b through (floor, 100) and (ceiling, 0); for
				// floor 2 and ceiling 10, a is -12.5 and b is 125.
				a=100/(((float)(floorValue-ceilingValue)));
				b=100-(floorValue*a);
				float LastPointNumber=floorValue;
				float LastPoint=100;
				float LastX=GraphToControl(floorValue,0).X+(g.MeasureString(floorValue.ToString("0"),font).Width/2);
				// Each pass fills the quadrilateral under the line from the previous band edge to
				// the count where the score drops to rankMinPoint[i], solved as x = (y - b) / a.
				// With floor 2 and ceiling 10 the edges fall at 2.8, 3.6, 5.2, 6.8 and 10, and the
				// last band is a triangle ending at score 0.
				for (int i=0;i<5;i++){
					using (SolidBrush graphBrush=new SolidBrush(rankColor[i])){
						float minPoint=rankMinPoint[i];
						float pointNumber=(minPoint-b)/a;
						this.Fill4Points(g,graphBrush,GraphToControl(LastPointNumber,0),GraphToControl(pointNumber,0),GraphToControl(pointNumber,minPoint),GraphToControl(LastPointNumber,LastPoint));
						// If a label centred on this edge would start at or before the right end
						// of the previous one, all band labels are suppressed, not only the
						// clashing one; LastX starts at the right end of the floor label.
						if((GraphToControl(pointNumber,0).X-(g.MeasureString(pointNumber.ToString("0"),font).Width/2))<=LastX){
							displayPointNumber=false;
						}
						LastX=GraphToControl(pointNumber,0).X+(g.MeasureString(pointNumber.ToString("0"),font).Width/2);
						LastPointNumber=pointNumber;
						LastPoint=minPoint;
					}
				}
			}
			// The line is drawn after the bands so it stays visible: flat at 100 up to the floor,
			// then falling to 0 at the ceiling.
			g.DrawLine(graphPen,GraphToControl(0,100),GraphToControl(floorValue,100));
			g.DrawLine(graphPen,GraphToControl(floorValue,100),GraphToControl(ceilingValue,0));
			// The dotted floor marker runs from the axis to the top of picArea and one text height
			// further into the top margin; the vertical axis on the next line extends the same
			// way.
			g.DrawLine(markLinePen,GraphToControl(floorValue,0).X,GraphToControl(floorValue,0).Y,GraphToControl(floorValue,graphArea.Height).X,GraphToControl(floorValue,graphArea.Height).Y-g.MeasureString("点",font).Height);
			g.DrawLine(framePen,picArea.X,picArea.Y-g.MeasureString("点",font).Height,picArea.X,picArea.Y+picArea.Height);
			// The horizontal axis continues past picArea so it runs under the unit label.
			g.DrawLine(framePen,picArea.X,picArea.Y+picArea.Height,picArea.X+picArea.Width+g.MeasureString(unitString,font).Width,picArea.Y+picArea.Height);
			string text="0";
			SizeF size=g.MeasureString(text,font);
			g.DrawString(text,font,Brushes.Black,GraphToControl(0,0).X-(size.Width/2),GraphToControl(0,0).Y+2);
			string LastString="0";
			// Band labels are rounded up to whole counts. A label is skipped when two ranks round
			// to the same number or when it reaches the ceiling, which has its own label; in the
			// example above they read 3, 4, 6 and 7.
			if(displayPointNumber && floorValue!=ceilingValue ){
				for (int i=0;i<5;i++){
					float minPoint=rankMinPoint[i];
					float pointNumber=(minPoint-b)/a;
					int k=(int)Math.Ceiling(pointNumber);
					text=k.ToString("0");
					if(LastString!=text && k<ceilingValue){
						size=g.MeasureString(text,font);
						g.DrawString(text,font,Brushes.Gray,GraphToControl((float)k,0).X-(size.Width/2),GraphToControl((float)k,0).Y+2);
						LastString=text;
					}
				}
			}
			text=floorValue.ToString("0.0");
			size=g.MeasureString(text,font);
			// The floor label is drawn only when it clears both the 0 label on its left and the
			// ceiling label on its right.
			if((GraphToControl(0,0).X+(g.MeasureString("0",font).Width/2))<(GraphToControl(floorValue,0).X-(size.Width/2))){
				if((GraphToControl(floorValue,0).X+(size.Width/2))<(GraphToControl(ceilingValue,0).X-(g.MeasureString(ceilingValue.ToString("0.0"),font).Width/2))){
					g.DrawString(text,font,Brushes.Black,GraphToControl(floorValue,0).X-(size.Width/2),GraphToControl(floorValue,0).Y+2);
				}
			}
			text=ceilingValue.ToString("0.0");
			size=g.MeasureString(text,font);
			g.DrawString(text,font,Brushes.Black,GraphToControl(ceilingValue,0).X-(size.Width/2),GraphToControl(ceilingValue,0).Y+2);
			text="100";
			size=g.MeasureString(text,font);
			// The 100 label is right-aligned just left of the axis and vertically centred on the
			// 100 level.
			g.DrawString(text,font,Brushes.Black,GraphToControl(0,100).X-size.Width-1,GraphToControl(0,100).Y-(size.Height/2));
			text=unitString;
			size=g.MeasureString(text,font);
			g.DrawString(text,font,Brushes.Black,picArea.X+picArea.Width+2,picArea.Y+picArea.Height+2);
			text="点";
			size=g.MeasureString(text,font);
			g.DrawString(text,font,Brushes.Black,picArea.X-size.Width-2,picArea.Y-size.Height-2);
		}
		/// <summary>
		/// 4点で描かれる図を塗り潰す
		/// </summary>
		/// <param name="g">描画コンテキスト</param>
		/// <param name="b">塗るのに使うブラシ</param>
		/// <param name="p1">起点となる座標</param>
		/// <param name="p2">頂点</param>
		/// <param name="p3">終点となる座標</param>
		/// <param name="p4">p1と終点をつなぐ四つめの点</param>
		protected void Fill4Points(Graphics g,Brush b,PointF p1,PointF p2,PointF p3,PointF p4){
			// The points are filled as one polygon in the order given, so they must run around the
			// outline; DrawGraph passes bottom-left, bottom-right, top-right, top-left.
			PointF[] points={p1,p2,p3,p4};
			g.FillPolygon(b,points);
		}

		/// <summary>
		/// 座標変換をします
		/// </summary>
		/// <param name="point">制御点</param>
		/// <param name="sourceCoodinateArea">元の座標系(二次元)</param>
		/// <param name="destCoodinateArea">変換後の座標系(二次元)</param>
		/// <param name="isUpDownInverse">sourceCoodinateAreaのY座標の向きとdestCoodinateAreaのY座標の向きが反転している場合は true、それ以外は false</param>
		/// <returns>変換された座標</returns>
		protected PointF ChangeCoodinate(PointF point, RectangleF sourceCoodinateArea, RectangleF destCoodinateArea, bool isUpDownInverse){
			// Each axis is mapped linearly by its fraction across the source rectangle. With
			// isUpDownInverse the Y fraction is flipped, so a source y of 0 lands on the bottom
			// edge. With the graph's height of 110, a y of 100 lands about 9 percent down picArea.
			// A zero-sized source rectangle yields infinite or NaN coordinates.
			float rateX=(point.X-sourceCoodinateArea.X)/sourceCoodinateArea.Width;
			float x=destCoodinateArea.Width*rateX+destCoodinateArea.X;
			float rateY=(point.Y-sourceCoodinateArea.Y)/sourceCoodinateArea.Height;
			if (isUpDownInverse){
				rateY=1-rateY;
			}
			float y=(destCoodinateArea.Height*rateY)+destCoodinateArea.Y;
			PointF returnPoint=new PointF(x,y);
			return(returnPoint);
		}

		/// <summary>
		/// 座標変換をします
		/// </summary>
		/// <param name="pointX">制御点のx座標</param>
		/// <param name="pointY">制御点のy座標</param>
		/// <param name="sourceCoodinateArea">元の座標系(二次元)</param>
		/// <param name="destCoodinateArea">変換後の座標系(二次元)</param>
		/// <param name="isUpDownInverse">sourceCoodinateAreaのY座標の向きとdestCoodinateAreaのY座標の向きが反転している場合は true、それ以外は false</param>
		/// <returns>変換された座標</returns>
		protected PointF ChangeCoodinate(float pointX, float pointY, RectangleF sourceCoodinateArea, RectangleF destCoodinateArea, bool isUpDownInverse){
			return(ChangeCoodinate(new PointF(pointX,pointY),sourceCoodinateArea,destCoodinateArea,isUpDownInverse));
		}

		/// <summary>
		/// グラフ座標系(グラフが責めてる座標系)からコントロール座標系(コントロールの表示に使われている座標系)に変換
		/// </summary>
		/// <param name="point">グラフ座標</param>
		/// <returns>コントロール座標</returns>
		protected PointF GraphToControl(PointF point){
			// The result reads graphArea and picArea as they stand, so the pixels match the
			// current size only after DrawGraph has updated both.
			return(ChangeCoodinate(point,graphArea,picArea,true));
		}

		/// <summary>
		/// グラフ座標系(グラフが責めてる座標系)からコントロール座標系(コントロールの表示に使われている座標系)に変換
		/// </summary>
		/// <param name="pointX">グラフ座標x</param>
		/// <param name="pointY">グラフ座標y</param>
		/// <returns>コントロール座標</returns>
		protected PointF GraphToControl(float pointX, float pointY){
			return(ChangeCoodinate(pointX,pointY,graphArea,picArea,true));
		}

		/// <summary>
		/// コントロール座標系(コントロールの表示に使われている座標系)からグラフ座標系(グラフが責めてる座標系)に変換
		/// </summary>
		/// <param name="point">コントロール座標</param>
		/// <returns>グラフ座標</returns>
		protected PointF ControlToGraph(PointF point){
			// This is the inverse of GraphToControl and depends in the same way on the layout from
			// the last DrawGraph.
			return(ChangeCoodinate(point,picArea,graphArea,true));
		}

		/// <summary>
		/// コントロール座標系(コントロールの表示に使われている座標系)からグラフ座標系(グラフが責めてる座標系)に変換
		/// </summary>
		/// <param name="pointX">コントロール座標x</param>
		/// <param name="pointY">コントロール座標y</param>
		/// <returns>グラフ座標</returns>
		protected PointF ControlToGraph(float pointX, float pointY){
			return(ChangeCoodinate(pointX,pointY,picArea,graphArea,true));
		}

		/// <summary>
		/// 一定ラインより上の頂点
		/// </summary>
		public float FloorValue {
			get {
				return(floorValue); 
			}
			// The value is clamped between 0 and the current ceilingValue, so raising both values
			// means setting CeilingValue first or using SetValues; with ceiling 10, setting 15
			// stores 10.
			set {
				if (value<0)
					value=0;
				if (ceilingValue<=value){
					value=ceilingValue;
				}
				floorValue=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 最大の頂点
		/// </summary>
		public float CeilingValue {
			get {
				return(ceilingValue); 
			}
			// The value is never stored below the current floorValue; setting 1 while the floor is
			// 2 stores 2.
			set {
				if (value<=floorValue) {
					value=floorValue;
				}
				ceilingValue=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 画面境界を描くかどうか
		/// </summary>
		public bool BorderLine {
			get {
				return borderLine; 
			}
			set {
				borderLine=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 境界線の色
		/// </summary>
		public Color BorderColor {
			get {
				return borderColor; 
			}
			set {
				borderColor=value;
				// The cached border pen takes the new colour too, because OnPaint draws with the
				// pen, not with borderColor.
				borderPen.Color=value;
				Invalidate();
			}
		}

		/// <summary>
		/// グラフ本体の色
		/// </summary>
		public Color GraphColor {
			get {
				return graphPen.Color; 
			}
			set {
				graphPen.Color=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 枠の色
		/// </summary>
		public Color FrameColor {
			get {
				return framePen.Color; 
			}
			set {
				framePen.Color=value;
				Invalidate();
			}
		}

		/// <summary>
		/// フロアの垂直線の色
		/// </summary>
		public Color MarkLineColor {
			get {
				return markLinePen.Color; 
			}
			set {
				markLinePen.Color=value;
				Invalidate();
			}
		}

		/// <summary>
		/// フロア単位
		/// </summary>
		public string UnitString {
			get {
				return unitString; 
			}
			set {
				unitString=value;
				Invalidate();
			}
		}

		/// <summary>
		/// フロア、最大値を一度に設定
		/// </summary>
		/// <param name="floor">フロア</param>
		/// <param name="ceiling">最大値</param>
		public void SetValues(float floor,float ceiling){
				// The two arguments are ordered, so SetValues(12, 5) gives floor 5 and ceiling 12;
				// the zero lower bound that FloorValue applies is not applied here.
				floorValue=Math.Min(floor,ceiling);
				ceilingValue=Math.Max(floor,ceiling);
				Invalidate();
		}
	}
}
