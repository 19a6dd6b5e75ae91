/*
 * Saves a Graphics state when constructed and restores it in Dispose, so a using block rolls back
 * any transform, clip or quality changes made inside it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DataLibrary.Util
{
	public class GraphicsStateSaver : IDisposable
	{
		private Graphics graphics;
		private GraphicsState state;

		public GraphicsStateSaver(Graphics g)
		{
			graphics = g;
			state = g.Save();
		}

		public void Dispose()
		{
			graphics.Restore(state);
		}
	}
}
