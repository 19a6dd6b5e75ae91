/*
 * Per-frame results attached to VideoFrame, plus a comparer that orders frames by TimeStamp.
 */
using System.Collections;
using System.Collections.Generic;
using DataLibrary.Db.Types;
using DataLibrary.Map;

namespace DataLibrary.Pictures.Types {
	public class VideoFrameExtendedInfo {
		public DetectionType DetectionType = DetectionType.All;
		public ViolationType ViolationType = ViolationType.All;
		public bool SpeedOver;
		public double Distance;
		public IconId Direction = IconId.None;
		public bool IsFrameEnable;
	}

	public class VideoFrameSort : IComparer {
		#region IComparer members

		public int Compare(object x, object y) {
			VideoFrame f1 = (VideoFrame)x;
			VideoFrame f2 = (VideoFrame)y;
			// The unsigned difference is cast to int, so 5 minus 7 wraps and then casts to -2. The
			// sign stays right while the gaps are under 2^31.
			return (int)(f1.TimeStamp - f2.TimeStamp);
		}

		#endregion
	}
}
