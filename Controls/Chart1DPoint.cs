/*
 * Holds one chart value together with its colour and its enable and drag flags. CompareTo orders
 * points by ascending Coord so arrays of them can be sorted; the cast throws when a point is
 * compared with any other type.
 */
using System;
using System.Drawing;

namespace Controls{
	/// <summary>
	/// 1次元のグラフ点
	/// </summary>
	public class Chart1DPoint : IComparable{
		protected float coord;
		protected bool isDragable;

		public float Coord{
			get{return coord;}
			set{coord = value;}
		}
		public bool IsDragable{
			get{ return isDragable; }
			set{ isDragable = value; }
		}

		protected bool enabled = true;
		public bool Enabled{
			get{ return enabled; }
			set{ enabled = value; }
		}
		protected Color color = Color.Black;
		public Color Color{
			get{ return color; }
			set{ color = value; }
		}

		public Chart1DPoint(float coord){
			this.coord = coord;
		}
		public Chart1DPoint(){}

		public int CompareTo(object obj){
			Chart1DPoint p = (Chart1DPoint)obj;
			return this.Coord.CompareTo(p.Coord);
		}
	}
}
