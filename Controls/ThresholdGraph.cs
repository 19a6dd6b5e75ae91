/*
 * A Windows Forms control that paints a schematic chart of a threshold rule. The chart shows a
 * curve that reaches a vertical threshold value at a horizontal threshold, a highlighted band up
 * to that point, guide lines, axes and labels. Setting GraphType loads that type's value ranges in
 * initThreshold and clamps both thresholds through roundThreshold; the threshold setters clamp the
 * same way. Each paint recomputes the paddings from font metrics, lets a type-specific Draw method
 * place points through GetPoint, and then draws extra lines through GraphToClient, which maps
 * values using the separate graphArea fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// Owner-drawn control: initGraph turns on user painting, so everything visible comes from
	/// OnPaint.
	/// </summary>
	public class ThresholdGraph : Control
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Lower bounds that roundThreshold clamps the thresholds to. initThreshold sets them per
		/// type; no drawing code reads them.
		/// </summary>
		protected float minVerticalValue;
		protected float minHorizontalValue;
		/// <summary>
		/// Thresholds start at 20 and 10 and keep those values until a threshold setter or
		/// GraphType clamps them. verticalThreshold is a value on the vertical axis and
		/// horizontalThreshold a value on the horizontal axis.
		/// </summary>
		protected float verticalThreshold = 20;
		protected float horizontalThreshold = 10;
		/// <summary>
		/// Upper bounds for the thresholds. GetPoint also divides by them, so a value equal to the
		/// maximum lands on the far edge of the plotting area.
		/// </summary>
		protected float maxVerticalValue = 1.0f;
		protected float maxHorizontalValue = 1.0f;
		/// <summary>
		/// horizontalScale / 2 is the step of the jitter loop in DrawGraphG. verticalScale is only
		/// exposed through VerticalScale.
		/// </summary>
		protected float verticalScale = 0.1f;
		protected float horizontalScale = 0.1f;
		protected Color hightlightColor;
		/// <summary>
		/// Both paddings are overwritten from font measurements at the start of every paint, so
		/// these initial values apply only before the first paint.
		/// </summary>
		protected Point leftTopPadding = new Point(10,10);
		protected Point rightBottomPadding = new Point(10, 20);
		protected Controls2.ThresholdGraphType graphType;
		/// <summary>
		/// The three pens are semi-transparent, owned by the control and disposed in Dispose; the
		/// colour setters change them in place.
		/// </summary>
		protected Pen penGraph = new Pen(Color.FromArgb(128,255,64,64));
		protected Pen penThreshold = new Pen(Color.FromArgb(64,32,32,32));
		protected Pen penBase = new Pen(Color.FromArgb(128,0,0,0));
		/// <summary>
		/// Pixel gap between the x axis and the y = 0 level. It is 10 for Accel and Decel and 0 for
		/// the sensor types and SpeedOver; Swerve, LongRun and Idling do not set it, so it keeps
		/// the last value assigned.
		/// </summary>
		private float verticalBase;
		/// <summary>
		/// Pixel gap between the y axis and x = 0; the Draw methods also use it as the length of
		/// the flat lead-in stub.
		/// </summary>
		private float horizontalBase = 10;
		/// <summary>
		/// Extra pixels that the trailing curve segment runs past the maximum, and that the frame
		/// extends beyond the maximum value.
		/// </summary>
		private float curveEndPadding = 10;
		/// <summary>
		/// Value-space bounds used by GraphToClient; setGraphArea is the only method that writes
		/// them.
		/// </summary>
		private float graphAreaXMin;
		private float graphAreaYMin;
		private float graphAreaXMax;
		private float graphAreaYMax;

		public ThresholdGraph()
		{
			this.InitializeComponent();
			this.initGraph();
		}

		/// <summary>
		/// UserPaint with AllPaintingInWmPaint routes all painting through OnPaint, and
		/// DoubleBuffer draws to an off-screen buffer first to avoid flicker.
		/// </summary>
		protected virtual void initGraph()
		{
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The pens are released only on the managed-dispose path, after the designer
				// container.
				penThreshold.Dispose();
				penGraph.Dispose();
				penBase.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Graphic

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Measures the string with the control's font on the given Graphics, so the size matches
		/// that device.
		/// </summary>
		protected SizeF getStringSize(Graphics g,string s)
		{
			float width = g.MeasureString(s,this.Font).Width;
			float height = g.MeasureString(s,this.Font).Height;

			return new SizeF(width,height);
				 
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;

			// The left padding is the width of a "0.00" label, which leaves room for the y-axis
			// labels that are drawn left of the axis; the top padding adds 5 pixels.
			this.leftTopPadding.X = (int)g.MeasureString("0.00",this.Font).Width;
			this.leftTopPadding.Y = (int)g.MeasureString("0.00",this.Font).Height + 5;

			// The bottom padding adds 10 pixels to a text line height, leaving room for the x-axis
			// labels that are drawn 4 pixels below the axis.
			this.rightBottomPadding.X = (int)g.MeasureString(" ",this.Font).Width;
			this.rightBottomPadding.Y = (int)g.MeasureString(" ",this.Font).Height + 10;

			// GSensor, GSensorStrong, Swerve, LongRun and Idling all share the stepped DrawGraphG
			// shape. A type not listed here draws no curve, and the two closing lines are still
			// drawn.
			switch (graphType)
			{
				case Controls2.ThresholdGraphType.Accel:
					DrawGraphAccel(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
					break;
				case Controls2.ThresholdGraphType.Decel:
					DrawGraphDecel(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
					break;
				case Controls2.ThresholdGraphType.GSensor:
					DrawGraphG(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
					break;
				case Controls2.ThresholdGraphType.GSensorStrong:
					DrawGraphG(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
					break;
				case Controls2.ThresholdGraphType.SpeedOver:
					// The highlight brush is created per paint and disposed by the using statement
					// once the SpeedOver drawing returns.
					using (SolidBrush brushH = new SolidBrush(this.hightlightColor))
						DrawGraphSpeedOver(g,this.penGraph,this.penThreshold,brushH, horizontalThreshold,verticalThreshold);
                    break;
				case Controls2.ThresholdGraphType.Swerve:
					DrawGraphG(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
                    break;
				case Controls2.ThresholdGraphType.LongRun:
					DrawGraphG(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
                    break;
				case Controls2.ThresholdGraphType.Idling:
					DrawGraphG(g,this.penGraph,this.penThreshold, horizontalThreshold,verticalThreshold);
                    break;
			}

			// These run after the type-specific graph and use GraphToClient with the graphArea
			// bounds, not GetPoint.
			DrawThresholdLine(g,horizontalThreshold);
			DrawBaseLine(g);
			base.OnPaint(pe);
		}
		/// <summary>
		/// Maps chart values to pixels. The usable span is the control size minus both paddings,
		/// the base gap and curveEndPadding. Example: Width 200 with paddings 30 and 4 gives
		/// areaWidth 146, so x 1.5 of max 3 lands at 30+10+73 = 113. Height 100 with paddings 20
		/// and 25 and verticalBase 10 gives areaHeight 35, so y 15 of 30 lands at 100-25-10-17.5 =
		/// 47.5.
		/// </summary>
		protected PointF GetPoint(float xValue, float yValue)
		{
			float areaWidth = this.Width - this.rightBottomPadding.X - this.leftTopPadding.X - this.horizontalBase - this.curveEndPadding;
			float areaHeight = this.Height - this.rightBottomPadding.Y - this.leftTopPadding.Y - this.verticalBase - this.curveEndPadding;

			float pointX = leftTopPadding.X + horizontalBase + xValue/this.maxHorizontalValue*areaWidth;
			float pointY;
			// For Decel, y is measured downward from the top padding, so larger values sit lower
			// and the curve hangs down instead of rising.
			if (this.graphType == Controls2.ThresholdGraphType.Decel)
			{
				pointY= leftTopPadding.Y + verticalBase + yValue/this.maxVerticalValue*areaHeight;
			}
			else
			{
				pointY = this.Height - this.rightBottomPadding.Y - verticalBase - yValue/this.maxVerticalValue*areaHeight;
			}

			return new PointF(pointX,pointY);
		}

		/// <summary>
		/// Joins each pair of consecutive points; one point draws nothing. The elements must be
		/// boxed PointF, or the cast throws.
		/// </summary>
		protected void DrawLines(Graphics g,Pen pen, ArrayList points)
		{
			if (points.Count > 0)
			{
				for(int i=1;i<points.Count;i++)
				{
					g.DrawLine(pen,(PointF)points[i-1],(PointF)points[i]);
				}
			}
		}

		/// <summary>
		/// Draws a flat stub to the origin, then a Bezier from the origin to (ht, vt) with both
		/// control points at ht/2 (at 1/5 and 4/5 of vt), then a flat line past the maximum. It
		/// then draws the highlight band, guide lines, axes and labels.
		/// </summary>
		protected void DrawGraphAccel(Graphics g , Pen penG, Pen penT, float ht, float vt)
		{
			PointF start = this.GetPoint(0,0);
			start.X -= horizontalBase;
			PointF calc = this.GetPoint(0,0);
			PointF pTmp = this.GetPoint(ht,vt);
			PointF end = GetPoint(maxHorizontalValue,vt);
			end.X += this.curveEndPadding;

			float gLeft , gTop , gRight , gBottom;
			PointF pTmp1 = this.GetPoint(0, maxVerticalValue);
			// The frame top sits curveEndPadding above the maximum value, and the bottom sits
			// verticalBase below the y = 0 level, where the x axis is drawn.
			gTop = pTmp1.Y - curveEndPadding;
			gLeft = start.X;
			gRight = end.X;
			gBottom = start.Y + verticalBase;
			

			PointF p1 = this.GetPoint(ht/2,vt/5);
			PointF p2 = this.GetPoint(ht/2,vt/5*4);
			g.DrawLine(penG,start,calc);
			g.DrawBezier(penG,calc,p1,p2,pTmp);
			g.DrawLine(penG,pTmp,end);

			//draw highlight area
			SolidBrush brush = new SolidBrush(this.hightlightColor);
			// The highlight spans from x = 0 to the threshold x over the full frame height.
			g.FillRectangle(brush,new RectangleF(calc.X,gTop,pTmp.X-calc.X,gBottom-gTop));
			brush.Dispose();

			//base line
			g.DrawLine(penT,new PointF(pTmp.X,gTop),new PointF(pTmp.X,gBottom));
			g.DrawLine(penT,new PointF(gLeft,pTmp.Y),new PointF(gRight,pTmp.Y));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gRight,gBottom));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gLeft,gTop));

			//show bottom text
			SolidBrush b = new SolidBrush(this.ForeColor);
			string s = "0";
			float sw = g.MeasureString(s,this.Font).Width;
			float sh = g.MeasureString(s,this.Font).Height;
			// The "0" label is shifted left by 1.4 of its own width so it clears the y axis.
			g.DrawString(s,this.Font,b,new PointF(calc.X-sw*1.4f,gBottom+4));
			s = ht.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(pTmp.X-sw/2,gBottom+4));

			//draw left text
			s = "+0";
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(gLeft-sw,gBottom-verticalBase-sh/4));
			s = "+" + vt.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(gLeft-sw,pTmp.Y-sh/2));
			b.Dispose();
		}

		/// <summary>
		/// Mirror of DrawGraphAccel for downward values: GetPoint flips y for Decel. Here gTop is
		/// the lower edge on screen and gBottom the upper one, so the axis and the bottom labels
		/// sit at gTop.
		/// </summary>
		protected void DrawGraphDecel(Graphics g , Pen penG, Pen penT, float ht, float vt)
		{
			PointF start = this.GetPoint(0,0);
			start.X -= horizontalBase;
			PointF calc = this.GetPoint(0,0);
			PointF pTmp = this.GetPoint(ht,vt);
			PointF end = GetPoint(maxHorizontalValue,vt);
			end.X += this.curveEndPadding;

			float gLeft , gTop , gRight , gBottom;
			PointF pTmp1 = this.GetPoint(0, maxVerticalValue);
			gTop = pTmp1.Y + curveEndPadding;
			gLeft = start.X;
			gRight = end.X;
			gBottom = start.Y - verticalBase;


			PointF p1 = this.GetPoint(ht/2,vt/5);
			PointF p2 = this.GetPoint(ht/2,vt/5*4);
			g.DrawLine(penG,start,calc);
			g.DrawBezier(penG,calc,p1,p2,pTmp);
			g.DrawLine(penG,pTmp,end);

			//draw highlight area
			SolidBrush brush = new SolidBrush(this.hightlightColor);
			g.FillRectangle(brush,new RectangleF(calc.X,gBottom,pTmp.X-calc.X,gTop-gBottom));
			brush.Dispose();

			//base line
			g.DrawLine(penT,new PointF(pTmp.X,gBottom),new PointF(pTmp.X,gTop));
			g.DrawLine(penT,new PointF(gLeft,pTmp.Y),new PointF(gRight,pTmp.Y));
			g.DrawLine(penBase,new PointF(gLeft,gTop ),new PointF(gRight,gTop));
			g.DrawLine(penBase,new PointF(gLeft,gTop ),new PointF(gLeft,gBottom));

			//show bottom text
			SolidBrush b = new SolidBrush(this.ForeColor);
			string s = "0";
			float sw = g.MeasureString(s,this.Font).Width;
			float sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(calc.X-sw*1.4f,gTop+4));
			s = ht.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(pTmp.X-sw/2,gTop+4));

			//draw left text
			s = "-0";
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			// The "-0" label sits near the upper frame edge, lifted by three quarters of its
			// height.
			g.DrawString(s,this.Font,b,new PointF(gLeft-sw,gBottom+verticalBase-sh/4*3));
			s = "-" + vt.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(gLeft-sw,pTmp.Y-sh/2));
			b.Dispose();
		}
		/// <summary>
		/// Draws a curve that rises from 30 units below vt to (0, vt), stays level to ht, then
		/// falls back to vt-30 past the maximum. Both Bezier control points sit at vt-5, the first
		/// pair pulled half of horizontalBase to the left.
		/// </summary>
		protected void DrawGraphSpeedOver(Graphics g , Pen penG, Pen penT,Brush BrushH, float ht, float vt)
		{
			PointF start = this.GetPoint(0,vt-30);
			start.X -= horizontalBase;
			PointF calc = this.GetPoint(0,vt);
			PointF pTmp = this.GetPoint(ht,vt);
			PointF end = GetPoint(MaxHorizontalValue,vt-30);
			end.X += this.curveEndPadding;

			float gLeft , gTop , gRight , gBottom;
			PointF pTmp1 = this.GetPoint(0,this.MaxVerticalValue);
			gTop = pTmp1.Y - curveEndPadding;
			gLeft = start.X;
			gRight = end.X;
			pTmp1 = this.GetPoint(0, 0 );
			gBottom = pTmp1.Y + verticalBase;


			PointF p1 = this.GetPoint(0,vt-5);
			p1.X -= horizontalBase/2;
			PointF p2 = this.GetPoint(0,vt-5);
			p2.X -= this.horizontalBase/2;
			g.DrawBezier(penG,start,p1,p2,calc);
			g.DrawLine(penG,calc,pTmp);

			// p3 and p4 are the same point midway between ht and the maximum, so the falling
			// segment bends around one control location.
			PointF p3 = this.GetPoint(ht + (maxHorizontalValue - ht)/2,vt-5);
			PointF p4 = this.GetPoint(ht + (maxHorizontalValue - ht)/2,vt-5);
			g.DrawBezier(penG,pTmp,p3,p4,end);

			//draw highlight area
			g.FillRectangle(BrushH,new RectangleF(calc.X,gTop,pTmp.X-calc.X,gBottom-gTop));

			//base line
			g.DrawLine(penT,new PointF(pTmp.X,gTop),new PointF(pTmp.X,gBottom));
			g.DrawLine(penT,new PointF(gLeft,pTmp.Y),new PointF(gRight,pTmp.Y));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gRight,gBottom));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gLeft,gTop));

			//show bottom text
			SolidBrush b = new SolidBrush(Color.Black);
			// The vt label is drawn in the graph pen's colour at the level of the flat segment;
			// the other labels are black, not ForeColor.
			SolidBrush b2 = new SolidBrush(penG.Color);
			string s = "0";
			float sw = g.MeasureString(s,this.Font).Width;
			float sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(calc.X-sw*1.4f,gBottom+4));
			s = ht.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(pTmp.X-sw/2,gBottom+4));
			s = vt.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b2,new PointF(gLeft-sw,calc.Y-sh/2));
			b.Dispose();
			b2.Dispose();
		}

		/// <summary>
		/// Draws a step shape: a stub to the origin, a rise to vt, a noisy line at vt up to ht, a
		/// drop back to 0 just right of ht, and a flat line to the end. The origin and the drop are
		/// offset 4 pixels outward.
		/// </summary>
		protected void DrawGraphG(Graphics g , Pen penG, Pen penT, float ht, float vt)
		{
			PointF start = this.GetPoint(0,0);
			start.X -= horizontalBase;
			PointF calc = this.GetPoint(0,0);
			calc.X -= 4;
			PointF calc2 = this.GetPoint(0,vt);
			PointF pTmp = this.GetPoint(ht,vt);
			PointF pTmp2 = this.GetPoint(ht,0);
			pTmp2.X += 4;
			PointF end = GetPoint(maxHorizontalValue,0);
			end.X += this.curveEndPadding;

			float gLeft , gTop , gRight , gBottom;
			PointF pTmp1 = this.GetPoint(0, maxVerticalValue);
			gTop = pTmp1.Y - curveEndPadding;
			gLeft = start.X;
			gRight = end.X;
			pTmp1 = this.GetPoint(0, 0);
			gBottom = pTmp1.Y + verticalBase;

			g.DrawLine(penG,start,calc);
			g.DrawLine(penG,calc,calc2);
			ArrayList pointList = new ArrayList();
			pointList.Add(calc2);
			// A new Random on each paint, so the noise differs on every repaint.
			Random r = new Random();
			float ccc = 0;
			// The noise amplitude shrinks linearly from 0.5 value units at x = 0 to 0 at ht.
			// Example: GSensor with ht 100 and horizontalScale 10 steps by 5, giving 21 samples;
			// at x = 50 the offset is at most 0.25 above vt.
			while (ccc <= ht)
			{
				float xxx = (ht-ccc)/ht*0.5f;
				float y2 = (float)(r.NextDouble()*xxx)+vt;

				pointList.Add(GetPoint(ccc,y2));
				ccc += this.horizontalScale/2;
			}
			pointList.Add(pTmp);
			DrawLines(g,penG,pointList);
			g.DrawLine(penG,pTmp,pTmp2);
			g.DrawLine(penG,pTmp2,end);

			//draw highlight area
			SolidBrush brush = new SolidBrush(this.hightlightColor);
			// The band starts at the unshifted origin x (calc2), not at the 4-pixel-shifted calc.
			g.FillRectangle(brush,new RectangleF(calc2.X,gTop,pTmp.X-calc2.X,gBottom-gTop));
			brush.Dispose();

			//base line
			g.DrawLine(penT,new PointF(pTmp.X,gTop),new PointF(pTmp.X,gBottom));
			g.DrawLine(penT,new PointF(gLeft,pTmp.Y),new PointF(gRight,pTmp.Y));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gRight,gBottom));
			g.DrawLine(penBase,new PointF(gLeft,gBottom),new PointF(gLeft,gTop));

			//show bottom text
			SolidBrush b = new SolidBrush(ForeColor);
			string s = "0";
			float sw = g.MeasureString(s,this.Font).Width;
			float sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(calc2.X-sw*1.4f,gBottom+4));
			s = ht.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(pTmp.X-sw/2,gBottom+4));
			s = vt.ToString();
			sw = g.MeasureString(s,this.Font).Width;
			sh = g.MeasureString(s,this.Font).Height;
			g.DrawString(s,this.Font,b,new PointF(gLeft-sw,pTmp.Y-sh/2));
			b.Dispose();

		}
		#endregion


		/// <summary>
		/// Fills from x = 0 to ht across the full graphArea height; p2 is the top-left corner
		/// because GraphToClient puts YMax at the top.
		/// </summary>
		protected void showEventHighlight(Graphics g,Color hColor, float ht)
		{
			SolidBrush brush = new SolidBrush(hColor);
			PointF p1 = this.GraphToClient(new PointF(0,this.graphAreaYMin));
			PointF p2 = this.GraphToClient(new PointF(0,this.graphAreaYMax));
			PointF p3 = this.GraphToClient(new PointF(ht,this.graphAreaYMax));
			RectangleF re = new RectangleF(p2,new SizeF(p3.X-p2.X, p1.Y-p2.Y));
			g.FillRectangle(brush,re);
		}
		/// <summary>
		/// Linear map from graphArea values into the padded client area, with y inverted; unlike
		/// GetPoint it has no base gaps or end padding. Example: Width 200 with paddings 30 and 4
		/// gives cw 166, so x 5 in a 0..10 range maps to 30+83 = 113.
		/// </summary>
		protected PointF GraphToClient(PointF p)
		{
			float w = this.graphAreaXMax - this.graphAreaXMin;
			float h = this.graphAreaYMax - this.graphAreaYMin;
			float cw = this.Width -  this.leftTopPadding.X - this.rightBottomPadding.X;
			float ch = this.Height - this.leftTopPadding.Y - this.rightBottomPadding.Y;
			float sx = cw * (p.X-this.graphAreaXMin) / w;
			float sy = ch * (h -( p.Y-this.graphAreaYMin))/ h;
			float x = this.leftTopPadding.X + sx;
			float y = this.leftTopPadding.Y + sy;
			return new PointF(x,y);
		}
		protected void DrawLinePointToPoint(Graphics g,Pen pen, PointF p1, PointF p2)
		{
			g.DrawLine(pen,this.GraphToClient(p1),this.GraphToClient(p2));
		}
		protected void DrawLinePointToPoint(Graphics g,Pen pen, float x1, float y1, float x2, float y2)
		{
			this.DrawLinePointToPoint(g,pen,new PointF(x1,y1),new PointF(x2,y2));
		}
		/// <summary>
		/// Joins consecutive nodes in value space; fewer than two nodes draws nothing.
		/// </summary>
		protected void DrawNodeLine(Graphics g, Pen pen, PointF[] nodeList)
		{
			for(int i=1;i<nodeList.Length;i++)
                this.DrawLinePointToPoint(g,pen,nodeList[i-1],nodeList[i]);
		}
		/// <summary>
		/// The horizontal axis runs along YMin across the full range, while the vertical axis is
		/// placed at x = 0, not at XMin.
		/// </summary>
		protected void DrawBaseLine(Graphics g)
		{
			g.DrawLine(this.penBase,this.GraphToClient(new PointF(this.graphAreaXMin,this.graphAreaYMin)),this.GraphToClient(new PointF(this.graphAreaXMax,this.graphAreaYMin)));
			g.DrawLine(this.penBase,this.GraphToClient(new PointF(0,this.graphAreaYMin)),this.GraphToClient(new PointF(0,this.graphAreaYMax)));
		}
		protected void DrawThresholdLine(Graphics g,float ht)
		{
			g.DrawLine(this.penBase,this.GraphToClient(new PointF(ht,this.graphAreaYMin)),this.GraphToClient(new PointF(ht,this.graphAreaYMax)));
		}
		/// <summary>
		/// Centres the text horizontally on p, 3 pixels below it.
		/// </summary>
		protected void drawUnitX(Graphics g,string s,PointF p)
		{
			SizeF sz = this.getStringSize(g,s);
			using (SolidBrush brush = new SolidBrush(this.ForeColor))
				g.DrawString(s,this.Font,brush,p.X - sz.Width/2,p.Y+3);
		}
		/// <summary>
		/// Right-aligns the text 2 pixels left of p and centres it vertically on p.
		/// </summary>
		protected void drawUnitY(Graphics g,string s,PointF p)
		{
			SizeF sz = this.getStringSize(g,s);
			using (SolidBrush brush = new SolidBrush(this.ForeColor))
				g.DrawString(s,this.Font,brush,p.X - sz.Width -2,p.Y-sz.Height/2);
		}
		private void setGraphArea(float minX, float minY, float maxX, float maxY)
		{
			this.graphAreaXMin = minX;
			this.graphAreaYMin = minY;
			this.graphAreaXMax = maxX;
			this.graphAreaYMax = maxY;
		}
		/// <summary>
		/// Layout is derived from Width and Height during paint, so a resize must trigger a full
		/// repaint.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();
			base.OnResize (e);
		}
		/// <summary>
		/// Loads the value ranges and scales for the current type, then clamps both thresholds into
		/// them. Changing the type can therefore change thresholds set earlier.
		/// </summary>
		protected void initThreshold()
		{
			switch (this.graphType)
			{
				case Controls2.ThresholdGraphType.Accel:
					this.minVerticalValue = 5;
					this.maxVerticalValue = 30;
					this.minHorizontalValue = 0.1f;
					this.maxHorizontalValue = 3;
					this.verticalScale = 1;
					this.horizontalScale = 0.1f;
					this.verticalBase = 10;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.Decel:
					this.minVerticalValue = 5;
					this.maxVerticalValue = 30;
					this.minHorizontalValue = 0.1f;
					this.maxHorizontalValue = 3;
					this.verticalScale = 1;
					this.horizontalScale = 0.1f;
					this.roundThreshold();
                    // Decel sets verticalBase after clamping; the order does not matter, since
                    // roundThreshold does not read verticalBase.
                    verticalBase = 10;

					break;
				case Controls2.ThresholdGraphType.GSensor:
					this.minVerticalValue = 0.3f;
					this.maxVerticalValue = 1.0f;
					this.minHorizontalValue = 20;
					this.maxHorizontalValue = 300;
					this.verticalScale = 0.01f;
					this.horizontalScale = 10;
					this.verticalBase = 0;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.GSensorStrong:
					this.minVerticalValue = 0.3f;
					this.maxVerticalValue = 5.0f;
					this.minHorizontalValue = 10;
					this.maxHorizontalValue = 290;
					this.verticalScale = 0.1f;
					this.horizontalScale = 10;
					this.verticalBase = 0;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.SpeedOver:
					this.minVerticalValue = 50;
					this.maxVerticalValue = 180;
					this.minHorizontalValue = 1;
					this.maxHorizontalValue = 60;
					this.verticalScale = 1;
					this.horizontalScale = 1;
					this.verticalBase = 0;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.Swerve:
					this.minVerticalValue = 0.3f;
					this.maxVerticalValue = 2f;
					this.minHorizontalValue = 100;
					this.maxHorizontalValue = 3000;
					this.verticalScale = 0.01f;
					this.horizontalScale = 100;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.LongRun:
					this.minVerticalValue = 0.3f;
					this.maxVerticalValue = 2.0f;
					this.minHorizontalValue = 60;
					this.maxHorizontalValue = 720;
					this.verticalScale = 0.1f;
					this.horizontalScale = 10;
					this.roundThreshold();
					break;
				case Controls2.ThresholdGraphType.Idling:
					this.minVerticalValue = 0.3f;
					this.maxVerticalValue = 2.0f;
					this.minHorizontalValue = 2;
					this.maxHorizontalValue = 30;
					this.verticalScale = 0.1f;
					this.horizontalScale = 1;
					this.roundThreshold();
					break;
			}
		}
		/// <summary>
		/// Clamps with Min then Max, so if a minimum exceeded its maximum the minimum would win.
		/// Example: after switching to GSensor, a vertical threshold of 20 becomes 1.0 and a
		/// horizontal threshold of 10 becomes 20.
		/// </summary>
		protected virtual void roundThreshold()
		{
			this.verticalThreshold = Math.Min(this.verticalThreshold, this.maxVerticalValue);
			this.verticalThreshold = Math.Max(this.verticalThreshold, this.minVerticalValue);
			this.horizontalThreshold = Math.Min(this.horizontalThreshold, this.maxHorizontalValue);
			this.horizontalThreshold = Math.Max(this.horizontalThreshold, this.minHorizontalValue);
		}

		#region Property

		/// <summary>
		/// The setter clamps against the current type's range and repaints, so the stored value may
		/// differ from what was assigned.
		/// </summary>
		[Category("グラフ設定値")]
		public float VerticalThreshold
		{
			set 
			{
				this.verticalThreshold = value;
				this.roundThreshold();
				this.Invalidate();
			}
			get 
			{
				return this.verticalThreshold;
			}
		}
		[Category("グラフ設定値")]
		public float HorizontalThreshold
		{
			set 
			{
				this.horizontalThreshold = value;
				this.roundThreshold();
				this.Invalidate();
			}
			get 
			{
				return this.horizontalThreshold;
			}
		}
		/// <summary>
		/// The ranges are read-only here; only GraphType changes them.
		/// </summary>
		[Category("グラフ範囲")]
		public float MaxVerticalValue
		{
			get 
			{
				return this.maxVerticalValue;
			}
		}
		[Category("グラフ範囲")]
		public float MaxHorizontalValue
		{
			get 
			{
				return this.maxHorizontalValue;
			}
		}
		[Category("グラフ範囲")]
		public float MinVerticalValue
		{
			get 
			{
				return this.minVerticalValue;
			}
		}
		[Category("グラフ範囲")]
		public float MinHorizontalValue
		{
			get 
			{
				return this.minHorizontalValue;
			}
		}

		[Category("グラフ表示")]
		public float VerticalScale
		{
			get 
			{
				return this.verticalScale;
			}
		}
		[Category("グラフ表示")]
		public float HorizontalScale
		{
			get 
			{
				return this.horizontalScale;
			}
		}

		[Category("グラフカラー")]
		public Color HightlightColor
		{
			set 
			{
				this.hightlightColor = value;
                this.Invalidate();
			}
			get 
			{
				return this.hightlightColor;
			}
		}

		/// <summary>
		/// Setting the type reloads the ranges, reclamps both thresholds and repaints.
		/// </summary>
		[Category("グラフタイプ")]
		public Controls2.ThresholdGraphType GraphType
		{
			set 
			{
				this.graphType = value;
				this.initThreshold();
				this.Invalidate();
			}
			get 
			{
				return this.graphType;
			}
		}

		/// <summary>
		/// Changes the colour of the existing pen in place rather than replacing the pen.
		/// </summary>
		[Category("グラフカラー")]
		public Color GraphPenColor
		{
			set 
			{
				this.penGraph.Color = value;
				this.Invalidate();
			}
			get 
			{
				return this.penGraph.Color;
			}
		}

		[Category("グラフカラー")]
		public Color ThresholdPenColor
		{
			set 
			{
				this.penThreshold.Color = value;
				this.Invalidate();
			}
			get 
			{
				return this.penThreshold.Color;
			}
		}
		#endregion
	}
}
