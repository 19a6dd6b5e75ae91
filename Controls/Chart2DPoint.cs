/*
 * Holds a two-dimensional chart point together with its colour and its enable and drag flags.
 * Every point starts enabled and black, and the parameterless constructor leaves X and Y at zero.
 */
using System;
using System.Drawing;

namespace Controls{
	/// <summary>
	/// 2次元のグラフ点
	/// </summary>
	public class Chart2DPoint : IComparable {
		/// <summary>
		/// X and Y are plain settable values; nothing in this class checks or clamps them.
		/// </summary>
		protected float x;
		protected float y;
		protected bool isDragable;

		public float X{
			get{return x;}
			set{x = value;}
		}
		public float Y{
			get{return y;}
			set{y = value;}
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

		public Chart2DPoint(float x,float y){
			this.x = x;
			this.y = y;
		}
		public Chart2DPoint(){}

		public int CompareTo(object obj){
			Chart2DPoint p = (Chart2DPoint)obj;
			return this.X.CompareTo(p.X);
		}
	}
}
