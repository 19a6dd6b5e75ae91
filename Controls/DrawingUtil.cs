/*
 * Static helpers that draw anchored text, radar-chart geometry and labels, and a grid of legend
 * items onto a Graphics. GetRaderChartPoint builds a closed vertex array that
 * GetRaderChartLabelPoint and DrawDiagonalLine consume. The label positions it yields feed
 * GetScorePoint through DrawSubLegendLabel, which writes score text under selected labels.
 * DrawLegendPicturePanel lays out image-and-text items in rows, and no state is kept between
 * calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Controls
{
	/// <summary>
	/// 描画に関するユーティリティを提供する静的クラス
	/// </summary>
	public class DrawingUtil
	{
		/// <summary>
		/// 文字列を描画座標を基準に位置決めして描画する
		/// </summary>
		/// <param name="g">描画先</param>
		/// <param name="text">描画する文字列</param>
		/// <param name="f">フォント</param>
		/// <param name="brush">ブラシ</param>
		/// <param name="p">描画座標</param>
		/// <param name="align">揃え方法</param>
		public static void DrawString(Graphics g, string text, Font f, Brush brush, PointF p, TextAlign align)
		{
			// The text is measured first so the point can be shifted from the requested anchor to
			// the top-left corner that Graphics.DrawString expects.
			SizeF textSize = g.MeasureString(text, f);

			// TopLeft and any value not listed leave p unchanged; for example MiddleCenter with
			// text 40 by 12 at (100, 50) draws at (80, 44).
			if (!align.Equals(TextAlign.TopLeft))
			{
				if (align.Equals(TextAlign.TopCenter))
				{
					p.X -= textSize.Width / 2;
				}
				else if (align.Equals(TextAlign.TopRight))
				{
					p.X -= textSize.Width;
				}
				else if(align.Equals(TextAlign.MiddleLeft))
				{
					p.Y -= textSize.Height / 2;
				}
				else if(align.Equals(TextAlign.MiddleCenter))
				{
					p.X -= textSize.Width / 2;
					p.Y -= textSize.Height / 2;
				}
				else if(align.Equals(TextAlign.MiddleRight))
				{
					p.X -= textSize.Width;
					p.Y -= textSize.Height / 2;
				}
				else if(align.Equals(TextAlign.BottomLeft))
				{
					p.Y -= textSize.Height;
				}
				else if(align.Equals(TextAlign.BottomCenter))
				{
					p.X -= textSize.Width / 2;
					p.Y -= textSize.Height;
				}
				else if(align.Equals(TextAlign.BottomRight))
				{
					p.X -= textSize.Width;
					p.Y -= textSize.Height;
				}
			}
			g.DrawString(text, f, brush, p);
		}
		/// <summary>
		/// レーダーチャートの軸頂点座標を求める
		/// </summary>
		/// <param name="polygonCnt">多角形の辺の数</param>
		/// <param name="radius">半径</param>
		/// <param name="centerPos">中心座標</param>
		/// <returns></returns>
		public static PointF[] GetRaderChartPoint(int polygonCnt,float radius,PointF centerPos)
		{
			{
				// One extra slot holds a copy of the first vertex so the array closes the polygon.
				PointF[] points = new PointF[polygonCnt + 1];
				float angle = (float)(Math.PI * 2) / polygonCnt;
				for(int i = 0; i < polygonCnt; i++)
				{
					// Vertex 0 is straight above the centre and later ones go clockwise on screen,
					// since Y grows downward: 4 sides with radius 10 around (0, 0) give (0,-10),
					// (10,0), (0,10), (-10,0), then (0,-10) again.
					points[i].Y = centerPos.Y - (float)Math.Cos(angle * i) * radius;
					points[i].X = centerPos.X + (float)Math.Sin(angle * i) * radius;
				}
				//始点と終点を結ぶために始点をコピーしておく
				points[polygonCnt] = points[0];
				return points;
			}
		}
		/// <summary>
		/// レーダーチャートの表示用ラベルの位置を求める
		/// </summary>
		/// <param name="centerPoint">レーダーチャートの中心</param>
		/// <param name="itemPoint">レーダーチャートの各頂点</param>
		/// <param name="graphic">ラベルのMeasureString算出用</param>
		/// <param name="font">フォント</param>
		/// <param name="textH">各テキスト項目の高さ</param>
		/// <returns>
		/// 0～4:アクセル以下
		/// 5～6:4の次
		/// 7:一番上
		/// 8~:右回り
		/// 側
		/// </returns>
		public static PointF[] GetRaderChartLabelPoint(PointF centerPoint, PointF[] itemPoint,int[] type,string[] legends, Graphics graphic, Font font, float textH,float radius)
		{
			// The last input point is skipped because it repeats the first; type and legends must
			// have at least as many entries as the remaining points.
			PointF[] outPoint = new PointF[itemPoint.Length - 1];
			float textHeight   = 0.0f;				//項目の種類に応じて高さ＊２または高さ＊３
			double lineLocationX = 0;				//各項目の端点のX座標
			double lineLocationY = 0;				//各項目の端点のY座標
			// Rounding to two decimals lets the on-axis tests treat vertices as exactly level with
			// or above the centre despite tiny sine and cosine errors.
			double centerLocationX = Math.Round(centerPoint.X, 2);//中心のX座標
			double centerLocationY = Math.Round(centerPoint.Y,2);//中心のY座標
			for(int i = 0; i < itemPoint.Length - 1 ; i++)
			{
				//文字列の高さを決める
				textHeight = GetLabelHight(type[i], textH);
				
				//X座標の比較判定では小数点以下第２位までで比較する
				lineLocationX = Math.Round(itemPoint[i].X,2);
				//Y座標の比較判定では小数点以下第２位までで比較する
				lineLocationY = Math.Round(itemPoint[i].Y,2);

				//1:上
				if(lineLocationX == centerLocationX && lineLocationY < centerLocationY)
				{
					// The top label is centred on the vertex and raised by its text height plus 3
					// pixels.
					outPoint[i].X = itemPoint[i].X - (graphic.MeasureString(legends[i], font).Width / 2);
					outPoint[i].Y = itemPoint[i].Y - textHeight - 3;
				}
				//2:右上1
				else if(itemPoint[i].X > centerPoint.X && itemPoint[i].Y < centerPoint.Y)
				{
					outPoint[i].X = itemPoint[i].X + 7;
					outPoint[i].Y = itemPoint[i].Y - textHeight / 2 - 6;
				}
				//3:右1
				else if(lineLocationX > centerLocationX && lineLocationY == centerLocationY)
				{
					outPoint[i].X = itemPoint[i].X + 7;
					outPoint[i].Y = itemPoint[i].Y - (textHeight / 2);
				}
				//9:右下3
				else if(itemPoint[i].X > centerPoint.X && itemPoint[i].Y > centerPoint.Y && itemPoint[i].Y > centerPoint.Y + radius / 2)
				{
					// Branches are tested in order and the first match wins; right-lower vertices
					// more than radius/2 below the centre get a label just below and right, and
					// the others are offset 10 pixels right.
					outPoint[i].X = itemPoint[i].X + 6;
					outPoint[i].Y = itemPoint[i].Y + 2;
				}
				//8,4：右下2
				else if(itemPoint[i].X > centerPoint.X && itemPoint[i].Y > centerPoint.Y)
				{
					outPoint[i].X = itemPoint[i].X + 10;
					outPoint[i].Y = itemPoint[i].Y - (textHeight / 2) + 6;
				}
				//7:下
				else if(lineLocationX == centerLocationX && lineLocationY > centerLocationY)
				{
					outPoint[i].X = itemPoint[i].X - (graphic.MeasureString(legends[i], font).Width / 2);
					outPoint[i].Y = itemPoint[i].Y + 3;
				}
				//14:左下3
				else if(itemPoint[i].X < centerPoint.X && itemPoint[i].Y > centerPoint.Y && itemPoint[i].Y > centerPoint.Y + radius / 2)
				{
					// Left-side labels are moved left by their measured width so they end 4 or 7
					// pixels before the vertex.
					outPoint[i].X = itemPoint[i].X - graphic.MeasureString(legends[i], font).Width - 4;
					outPoint[i].Y = itemPoint[i].Y + 2;
				}
				//15:左下2
				else if(itemPoint[i].X < centerPoint.X && itemPoint[i].Y > centerPoint.Y)
				{
					outPoint[i].X = itemPoint[i].X - graphic.MeasureString(legends[i], font).Width - 4;
					outPoint[i].Y = itemPoint[i].Y - (textHeight / 2) + 6;
				}
				//16:左1
				else if(lineLocationX < centerLocationX && lineLocationY == centerLocationY)
				{
					outPoint[i].X = itemPoint[i].X - graphic.MeasureString(legends[i], font).Width - 7;
					outPoint[i].Y = itemPoint[i].Y - (textHeight / 2);
				}
				//19:左上1
				else if(itemPoint[i].X < centerPoint.X && itemPoint[i].Y < centerPoint.Y)
				{	
					outPoint[i].X = itemPoint[i].X - graphic.MeasureString(legends[i], font).Width - 7;
					outPoint[i].Y = itemPoint[i].Y - (textHeight / 2) - 6;
				}
			}
			// A vertex matching no branch, such as one exactly at the centre, keeps the default
			// (0, 0).
			return outPoint;
		}

		/// <summary>
		/// 項目の種類に応じてラベルの文字の高さを求める
		/// </summary>
		/// <param name="type">項目の種類</param>
		/// <param name="defaultH"> defaultの高さ</param>
		/// <returns></returns>
		private static float GetLabelHight(int type, float defaultH)
		{
			float textHeight = 0;
			switch(type)
			{
				// Types 4 and 6 reserve three text lines and all others two; the result sets how
				// far labels are raised or centred.
				case 4:
				case 6:
					{
						textHeight = defaultH*3; //3行分の高さを使う
						break;
					}
				default:
					{
						textHeight = defaultH*2;  //2行分の高さを使う
						break;
					}
			}
			return textHeight;
		}

		/// <summary>
		/// スコアを描画するための座標を求める
		/// </summary>
		/// <param name="centerPoint">中心座標</param>
		/// <param name="peakPoint">各項目の頂点座標</param>
		/// <param name="legendPos">項目の座標</param>
		/// <param name="legendW">項目の横幅</param>
		/// <param name="defaultH">項目の高さ</param>
		/// <returns></returns>
		public static PointF GetScorePoint(PointF centerPoint, PointF peakPoint, PointF legendPos, float legendW, float defaultH)
		{
			PointF pos;
			pos = new PointF();

			//上
			if(peakPoint.X == centerPoint.X)
			{
				// X depends on which side of the centre the vertex lies, compared exactly;
				// right-side scores align with the label's left edge, and left-side ones end 7 or
				// 4 pixels before the vertex like their labels.
				pos.X = peakPoint.X - legendW / 2;
			}
			//1,2,9
			else if(peakPoint.X > centerPoint.X)
			{
				pos.X = legendPos.X;
			}
			//18,19,20
			else if(peakPoint.X < centerPoint.X && peakPoint.Y < centerPoint.Y)
			{
				pos.X = peakPoint.X - legendW - 7;
			}
			//16,17,14
			else if(peakPoint.X < centerPoint.X && peakPoint.Y >= centerPoint.Y)
			{
				pos.X = peakPoint.X - legendW - 4;
			}
			// Y is defaultH below the label's top; DrawSubLegendLabel passes twice the line
			// height, placing the score on the third line.
			pos.Y = legendPos.Y + defaultH;
			return pos;
		}

		/// <summary>
		/// スコアを描画する
		/// </summary>
		/// <param name="g">描画に使うグラフィック</param>
		/// <param name="font">描画に使うフォント</param>
		/// <param name="violationType">違反かどうかを表すコード</param>
		/// <param name="item">アイテム情報</param>
		/// <param name="centerPoint">中心座標</param>
		/// <param name="peakPoint">各項目の座標</param>
		/// <param name="legendPos">各項目の文字描画位置</param>
		/// <param name="defaultH">項目の高さ</param>
		public static void DrawSubLegendLabel(Graphics g, Font font, int[] violationType, EcoRaderChartItem item,
			PointF centerPoint, PointF[] peakPoint, PointF[] legendPos, float defaultH)
		{
			for(int i = 0; i < violationType.Length; i++)
			{
				// Only codes 4, 6 and 7 draw a score and other codes are skipped; violationType,
				// peakPoint and legendPos are read by the same index.
				switch(violationType[i])
				{
					case 4:
						g.DrawString(item.IdlingTotalTime, font, System.Drawing.Brushes.Gray,  
							GetScorePoint(centerPoint, peakPoint[i], legendPos[i],g.MeasureString(item.IdlingTotalTime, font).Width, defaultH*2));
						break;
					case 6:
						g.DrawString(item.DriveOverTime, font, System.Drawing.Brushes.Gray,  
							GetScorePoint(centerPoint, peakPoint[i], legendPos[i],g.MeasureString(item.DriveOverTime, font).Width, defaultH*2));
						break;
					case 7:
						g.DrawString(item.OverEngineSpeedTotalTime, font, System.Drawing.Brushes.Gray,  
							GetScorePoint(centerPoint, peakPoint[i], legendPos[i],g.MeasureString(item.OverEngineSpeedTotalTime, font).Width, defaultH*2));
						break;
				}
			}
		}

		/// <summary>
		/// レーダーチャートの斜め線
		/// 中央から外に補助線を引く
		/// </summary>
		/// <param name="graphic"></param>
		/// <param name="point">各項目の座標</param>
		/// <param name="centerPos">中央の座標</param>
		public static void DrawDiagonalLine(Graphics graphic, PointF[] point, PointF centerPos)
		{
			for(int i=0;i<point.Length;i++)
			{
				// With a closed vertex array the spoke to the first vertex is drawn twice, at the
				// same place.
				graphic.DrawLine(Pens.Gray, centerPos, point[i]);
			}

		}

		/// <summary>
		/// 画像と凡例を描画する。
		/// </summary>
		/// <param name="gra">描画用グラフィック</param>
		/// <param name="font">文字用フォント</param>
		/// <param name="foreColor">描画する文字の色</param>
		/// <param name="items">描画する凡例と画像の情報</param>
		/// <param name="rowItemNum">パネルの一列に表示する項目数</param>
		/// <param name="pointX">左上のX座標</param>
		/// <param name="pointY">左上のY座標</param>
		/// <param name="width">パネルの幅</param>
		/// <param name="height">パネルの高さ</param>
		public static void DrawLegendPicturePanel(System.Drawing.Graphics gra,
			System.Drawing.Font font, 
			Color foreColor, 
			LegendPictureItem[] items, 
			int rowItemNum,
			float pointX,
			float pointY,
			float width,
			float height)
		{
			if (items == null || items.Length == 0)
			{
				return;
			}

			// The hatch brush is disposed right after filling, while the text brush and pen are
			// kept until the end.
			HatchBrush h1WhiteLine = new HatchBrush(HatchStyle.DiagonalCross, System.Drawing.Color.Blue, System.Drawing.Color.Teal);
			gra.FillRectangle(h1WhiteLine, pointX, pointY, width, height);
			h1WhiteLine.Dispose();
			Brush b = new SolidBrush(foreColor);
			Pen p = new Pen(System.Drawing.Color.Black);

			float dx;
			// Column width divides the panel by rowItemNum, or by the item count when there are
			// fewer items; width 300 with rowItemNum 3 gives dx 100, so items start at X 8, 108
			// and 208 before wrapping.
			if(items.Length >= rowItemNum)
			{
				dx = width / (float)rowItemNum;
			}
			else
			{
				dx = width / (float)(items.Length);
			}
			float x = 8.0f + pointX;
			float y = 4.0f + pointY;
			for(int i = 0; i < items.Length; i++)
			{
				LegendPictureItem item = items[i];
				string text = item.Text;
				Image img = item.Image;
				// Each image is scaled into a 13-pixel square with a black border, and its text
				// starts 16 pixels to its right.
				gra.DrawImage(img, new Rectangle((int)x, (int)y, 13, 13));
				gra.DrawRectangle(p, (int)x, (int)y, 13, 13);
				gra.DrawString(text, font, b, x + 16.0f, y + 1.0f);
				// rowItemNum must be positive, since zero makes this modulo throw; after every
				// rowItemNum items a new row starts, lowered by the last item's text height plus
				// 3.
				if(((i + 1) % rowItemNum) == 0)
				{
					x = 8.0f + pointX;
					y += 3.0f + gra.MeasureString(text, font).Height;
				}
				else
				{
					x += dx;
				}
			}
			p.Dispose();
			p = new System.Drawing.Pen(System.Drawing.Color.White);
			// The white border is inset by one pixel on the right and bottom so it stays within
			// width by height.
			gra.DrawRectangle(p, pointX, pointY, width - 1, height - 1);
			p.Dispose();
			b.Dispose();
		}

	}
}
