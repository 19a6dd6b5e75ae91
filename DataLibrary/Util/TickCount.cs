/*
 * Times a using block. The constructor starts a TickTime and Dispose stops it. ElapsedMilliseconds
 * reads the elapsed time from the same TickTime.
 */
using System;

namespace DataLibrary.Util
{
	/// <summary>
	/// 使い方
	/// using(new TickCount("えくせる出力"))
	/// {
	///	}
	/// </summary>
	public class TickCount : IDisposable
	{
		private TickTime time;

		public TickCount(string text) : this(new TickTime(text))
		{}

		/// <summary>
		/// A TickTime passed in is restarted here, so any earlier measurement in it is lost.
		/// </summary>
		public TickCount(TickTime time)
		{
			this.time = time;
			this.time.Start();
		}

		public int ElapsedMilliseconds
		{
			get { return this.time.ElapsedMilliseconds; }
		}

		public void Dispose()
		{
			this.time.Stop();
		}
	}
}
