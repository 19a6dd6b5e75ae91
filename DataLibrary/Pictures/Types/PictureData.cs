/*
 * Loads one recorded video through VideoInfo and presents it as frames, decoded images and
 * playback metadata. A constructor picks a VersionInfo and asks VideoInfo to read the file, or
 * only the division file for thumbnails. It then copies a few playback fields and runs two passes
 * over camera 0's frames: one writes a running distance backwards from the detect position, and
 * the other writes a compass direction and a display flag on each frame. Most metadata properties
 * forward to video.Playback, which is read from and saved to playback.inf in the video's
 * directory.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataLibrary;
using DataLibrary.Setting;
using DataLibrary.Setting.Types;
using DataLibrary.Util;
using DataLibrary.Db;
using DataLibrary.Db.Types;
using DataLibrary.Map;

namespace DataLibrary.Pictures.Types {
	public class PictureData {
		/// <summary>
		/// Passed to the VideoInfo loaders, so it holds whatever messages they add while a
		/// constructor runs.
		/// </summary>
		public List<String> Errors = new List<string>();
		string soundTempName;

		public PictureData() {
			ver = new VersionInfo(TargetType.Gyomu12);
			video = new VideoInfo();
		}

		public int GetFrameTimeSpan
		{
			get { return video.TimeSpan; } 
		}
		
		public UInt32 GetFramePreTimeSpan
		{
			get { return video.PreTimeSpan; }
		}

		public string SoundTempName {
			get { return soundTempName; }
			set { soundTempName = value; }
		}
		/// <summary>
		/// The delegating constructors pass DateTime.MinValue and the largest four-digit-year time
		/// as left and right, which spans the whole DateTime range.
		/// </summary>
		public PictureData(String fullPath, RecType recType, byte[] fileInfoData)
			: this(fullPath, PictureDataType.All, DateTime.MinValue, new DateTime(9999, 12, 31, 23, 59, 59), null, recType, fileInfoData) {
		}
		public PictureData(String path, PictureDataType pictureDataType)
			: this(path, pictureDataType, DateTime.MinValue, new DateTime(9999, 12, 31, 23, 59, 59), null) {
		}

		public PictureData(String path, PictureDataType pictureDataType, FullTimeDataInfo fullTimeDataInfo, RecType recType)
			: this(path, pictureDataType, DateTime.MinValue, new DateTime(9999, 12, 31, 23, 59, 59), fullTimeDataInfo, recType, null) {
		}


		public PictureData(String path, PictureDataType pictureDataType, DateTime left, DateTime right)
			: this(path, pictureDataType, left, right, null) {
		}

		/// <summary>
		/// Takes the version from VideoInfo.GetTargetType(path). For Thumbnail it returns right
		/// after loading the division file, so D2US, EventFPS and MovieFPS keep their field
		/// defaults and no frame gets a distance or direction.
		/// </summary>
		public PictureData(String path, PictureDataType pictureDataType, DateTime left, DateTime right, FullTimeDataInfo fullTimeDataInfo) {
			this.fullPath = path;
			this.mLeft = left;
			this.mRight = right;
			this.mPdtType = pictureDataType;
			this.mFullTimeDataInfo = fullTimeDataInfo;


			if (VideoInfo.GetTargetType(path) == Db.Types.TargetType.Common) {
				ver = new VersionInfo(TargetType.Common);
			} else {
				ver = new VersionInfo(TargetType.Gyomu12);
			}


			if (pictureDataType == PictureDataType.Thumbnail) {
				video = VideoInfo.FromDivisionFile(path, Errors);
				return;
			}

			video = VideoInfo.FromFile(fullPath, ver, Errors, left, right, pictureDataType, fullTimeDataInfo);

			this.D2US = video.Playback.D2US;

			this.EventFPS = video.Playback.EventFPS;
			this.MovieFPS = video.Playback.MovieFPS;

			VideoFrameSetDistance();
			VideoFrameSetDirection();

		}
		/// <summary>
		/// Unlike the five-argument form, a Yohin14Rec is forced to Classify with the Gyomu12
		/// version. Other record types ask VersionInfo.Check on the file's directory and fall back
		/// to Gyomu12 if it throws. The loader also receives recType and fileInfoData, and the
		/// sound-mute flag is copied.
		/// </summary>
		public PictureData(String path, PictureDataType pictureDataType, DateTime left, DateTime right, FullTimeDataInfo fullTimeDataInfo, RecType recType, byte[] fileInfoData) {
			if (recType == RecType.Yohin14Rec) {
				pictureDataType = PictureDataType.Classify;
			}

			this.fullPath = path;
			this.mLeft = left;
			this.mRight = right;
			this.mPdtType = pictureDataType;
			this.mFullTimeDataInfo = fullTimeDataInfo;

			try {
				if (recType == RecType.Yohin14Rec) {
					ver = new VersionInfo(TargetType.Gyomu12);
				} else {
					// DataPath is derived from fullPath, so fullPath must be assigned before this
					// call.
					ver = DataLibrary.Setting.Types.VersionInfo.Check(DataPath);
				}
			} catch (Exception) {
				ver = new VersionInfo(TargetType.Gyomu12);
			}

			if (pictureDataType == PictureDataType.Thumbnail) {
				video = VideoInfo.FromDivisionFile(path, Errors);
				return;
			}

			video = VideoInfo.FromFile(fullPath, ver, Errors, left, right, pictureDataType, fullTimeDataInfo, recType, fileInfoData);
			this.D2US = video.Playback.D2US;

			this.EventFPS = video.Playback.EventFPS;
			this.MovieFPS = video.Playback.MovieFPS;
			
			this.SoundMute = video.bMoveSoundMute;

			VideoFrameSetDistance();
			VideoFrameSetDirection();

		}

		public String DataPath {
			get { return Path.GetDirectoryName(fullPath); }
		}

		public String FullPath {
			get { return fullPath; }
		}

		public string D2US {
			get { return d2us; }
			set { d2us = value; }
		}

		public Boolean SoundMute {
			get { return soundmute; }
			set { soundmute = value; }
		}

		public string EventFPS {
			get { return eventFPS; }
			set { eventFPS = value; }
		}

		public string MovieFPS {
			get { return movieFPS; }
			set { movieFPS = value; }
		}

		public VersionInfo VersionInfo {
			get { return ver; }
		}

		public VideoInfo Video {
			get { return video; }
			set { video = value; }
		}
		#region Application

		/// <summary>
		/// Writes Ex.Distance on camera 0 frames from the detect position backwards. The clamped
		/// detect frame starts at 0, and i becomes the 1-based position of that key in Keys order,
		/// or the key count if the key is absent. The loop then walks positions i-1 down to 1,
		/// adding Speed times the timestamp gap to the previous key divided by 3600, and stores the
		/// running sum on each frame it visits.
		/// </summary>
		private void VideoFrameSetDistance() {
			int detectPosition = Math.Max(0, Math.Min(video.Playback.DetectPosition, video.TimeSpan));
			float distance = 0.0f;
			video.GetCameraFrames(0)[detectPosition].Ex.Distance = distance;

			int[] indices = new int[video.GetCameraFrames(0).Keys.Count];
			video.GetCameraFrames(0).Keys.CopyTo(indices, 0);
			int i = 0;
			foreach (int index in indices) {
				i++;
				if (index == detectPosition) {
					break;
				}
			}

			for (int n = i - 1; n > 0; n--) {
				System.UInt32 frameDuration = video.GetCameraFrames(0, indices[n], true).TimeStamp - video.GetCameraFrames(0, indices[n - 1], true).TimeStamp;
				// 3600 / (0.001 × gap) equals 3,600,000 / gap. With Speed 36 and a gap of 100,
				// movedistance is 36000 and the step adds 36 × 1000 / 36000 = 1. A zero gap makes
				// movedistance infinite, so the step adds 0.
				float movedistance = (float)((3600.0 / (0.001 * frameDuration)));
				if (movedistance != 0.0) {
					distance += video.GetCameraFrames(0, indices[n], true).Speed * 1000f / movedistance;
				}
				video.GetCameraFrames(0, indices[n], true).Ex.Distance = distance;
			}
		}

		/// <summary>
		/// Visits camera 0's frames in Values order and gives each frame the direction from the
		/// previous frame's position to its own. A frame that did not move inherits the previous
		/// direction. The first frame is compared with frame 0, which is itself when key 0 comes
		/// first, so it gets None.
		/// </summary>
		private void VideoFrameSetDirection() {
			int x1 = video.GetCameraFrames(0)[0].Longitude;
			int y1 = video.GetCameraFrames(0)[0].Latitude;
			IconId ic = IconId.None;
			int x2 = 0;
			int y2 = 0;
			bool? gps = null;
			int xx2 = 0;
			int yy2 = 0;
			int? firstDirectionIndex = null;
			int? lastDirectionIndex = null;

			var frames = this.Video.GetCameraFrames(0);
			int index = 0;
			foreach (var val in frames.Values) {
				int x3 = val.Longitude;
				int y3 = val.Latitude;

				val.Ex.Direction = CalculateDirection(x3, y3, x1, y1);
				x1 = x3;
				y1 = y3;
				if (val.Ex.Direction == IconId.None && ic != IconId.None) {
					val.Ex.Direction = ic;
				}
				if (val.Ex.Direction != IconId.None) {
					lastDirectionIndex = index;
					if (!firstDirectionIndex.HasValue) {
						firstDirectionIndex = index;
					}
				}
				ic = val.Ex.Direction;
				// A frame is enabled only if its position differs from both of the two preceding
				// positions, or its GPS flag changed. For example, in an A, B, A sequence the
				// third frame stays disabled. The first two frames are compared against (0,0).
				if (x3 != x2 || y3 != y2 || (gps.HasValue && gps.Value != val.GPS)) {
					if (x3 != xx2 || y3 != yy2 || (gps.HasValue && gps.Value != val.GPS)) {
						val.Ex.IsFrameEnable = true;
					}
				}
				xx2 = x2;
				yy2 = y2;
				x2 = x3;
				y2 = y3;
				gps = val.GPS;
				index++;
			}
			// Leading frames that had not moved yet take the first computed direction. For
			// example, None, None, East becomes East, East, East.
			if (frames.First().Value.Ex.Direction == IconId.None && firstDirectionIndex.HasValue) {
				for (int i = 0; i < firstDirectionIndex.Value; i++) {
					frames.ElementAt(i).Value.Ex.Direction = frames.ElementAt(firstDirectionIndex.Value).Value.Ex.Direction;
				}
			}
			if (frames.Last().Value.Ex.Direction == IconId.None && lastDirectionIndex.HasValue) {
				for (int i = lastDirectionIndex.Value + 1; i < frames.Count; i++) {
					frames.ElementAt(i).Value.Ex.Direction = frames.ElementAt(lastDirectionIndex.Value).Value.Ex.Direction;
				}
			}
		}

		/// <summary>
		/// x is longitude and y is latitude, and the angle is measured counter-clockwise from east.
		/// acos yields 0..180, and a negative y difference turns it into 360 minus that value. The
		/// circle is split into 16 sectors of 22.5 degrees, with East covering 348.75 through
		/// 11.25. Identical points return None.
		/// </summary>
		IconId CalculateDirection(int x1, int y1, int x2, int y2) {
			double xDifference = x1 - x2;
			double yDifference = y1 - y2;
			if (xDifference == 0 && yDifference == 0) {
				return IconId.None;
			}
			double distance = Math.Sqrt(xDifference * xDifference + yDifference * yDifference);
			// For example, a difference of (0, -5) gives acos 90, and the negative asin makes it
			// 270, which falls in 258.75..281.25 and gives South. A difference of (1, 1) gives 45,
			// which is NorthEast.
			double rad = (Math.Acos(xDifference / distance) * 180) / Math.PI;

			double deg = (Math.Asin(yDifference / distance) >= 0) ? rad : 360 - rad;

			if (deg < 11.25 || 11.25 + 22.5 * 15 <= deg) return IconId.East;
			if (deg < 22.5 + 11.25 * 1) return IconId.NorthEE;
			if (deg < 22.5 + 11.25 * 3) return IconId.NorthEast;
			if (deg < 22.5 + 11.25 * 5) return IconId.NNEast;
			if (deg < 22.5 + 11.25 * 7) return IconId.North;
			if (deg < 22.5 + 11.25 * 9) return IconId.NNWest;
			if (deg < 22.5 + 11.25 * 11) return IconId.NorthWest;
			if (deg < 22.5 + 11.25 * 13) return IconId.NorthWW;
			if (deg < 22.5 + 11.25 * 15) return IconId.West;
			if (deg < 22.5 + 11.25 * 17) return IconId.SouthWW;
			if (deg < 22.5 + 11.25 * 19) return IconId.SouthWest;
			if (deg < 22.5 + 11.25 * 21) return IconId.SSWest;
			if (deg < 22.5 + 11.25 * 23) return IconId.South;
			if (deg < 22.5 + 11.25 * 25) return IconId.SSEast;
			if (deg < 22.5 + 11.25 * 27) return IconId.SouthEast;

			return IconId.SouthEE;
		}

		public String UserCarCode {
			get { return video.Playback.UserCarCode; }
			set { video.Playback.UserCarCode = value; }
		}

		public String NumberPlate {
			get { return video.Playback.NumberPlate; }
			set { video.Playback.NumberPlate = value; }
		}

		/// <summary>
		/// Stored here rather than in video.Playback, so SavePlaybackInfo does not write it.
		/// </summary>
		public Int32 CarType {
			get { return m_CarType; }
			set {
				m_CarType = value;
			}
		}

		public String UserDriverCode {
			get { return video.Playback.UserDriverCode; }
			set { video.Playback.UserDriverCode = value; }
		}

		public String DriverName {
			get { return video.Playback.DriverName; }
			set { video.Playback.DriverName = value; }
		}

		public String OrganizeCode {
			get { return video.Playback.OrganizeCode; }
			set { video.Playback.OrganizeCode = value; }
		}

		public String OrganizeName {
			get { return video.Playback.OrganizeName; }
			set { video.Playback.OrganizeName = value; }
		}

		/// <summary>
		/// UrgencySW replaces the playback value only when D2US is "00" or "01" and the video's
		/// DetectType is 34.
		/// </summary>
		public DetectionType DetectionType {
			get {
				if (this.D2US == "00" || this.D2US == "01") {
					if (this.Video.DetectType == 34)
						return DetectionType.UrgencySW;
				}
				return this.Video.Playback.DetectionType;
			}
		}

		public DateTime DetectTime {
			get { return video.Playback.DetectTime; }
		}

		public int DetectPosition {
			get { return video.Playback.DetectPosition; }
		}

		/// <summary>
		/// Snaps DetectPosition to a stored camera 0 key before indexing, so a position between
		/// stored frames still finds a frame.
		/// </summary>
		public VideoFrame DetectFrame {
			get {
				int index = GetEffectiveFrame(DetectPosition);
				return video.GetCameraFrames(0)[index];
			}
		}

		public bool PowerDown {
			get { return video.PowerDown; }
		}

		public String Title {
			get { return video.Playback.Title; }
			set { video.Playback.Title = value; }
		}

		public DateTime StartTime {
			get { return (video.FirstTime); }
		}

		public Int32 Cameras {
			get { return Math.Min(video.Cameras, 5); }
		}

		public Boolean HasSubCamera {
			get { return (video.Cameras > 1); }
		}

		public void ReloadPlaybackInfo() {
			video.Playback.Load(this.DataPath + "\\playback.inf");
		}
		public void SavePlaybackInfo() {
			video.Playback.Save(this.DataPath + "\\playback.inf");
		}
		public Boolean ShowViewAngle {
			get { return showViewAngle; }
			set { showViewAngle = value; }
		}

		public Boolean ShowVirtualDistance {
			get { return showVirtualDistance; }
			set { showVirtualDistance = value; }
		}

		/// <summary>
		/// Returns null when the frame lookup gives nothing or when the bytes fail to decode.
		/// </summary>
		public System.Drawing.Image GetImage(int frame, int camera) {
			VideoFrame picture = video.GetCameraFrames(camera, frame, true);
			if (picture != null) return LoadImage(picture);
			return null;
		}

		public System.Drawing.Image GetImage(int frame, bool qvga, int camera) {
			VideoFrame picture = video.GetCameraFrames(camera, frame, true);
			if (picture != null) {
				return this.LoadImage(picture, qvga, camera);
			}
			return null;
		}


		/// <summary>
		/// Common targets use this object's VideoInfo lookup and other targets use the static 0401
		/// variant. In both cases only the returned Thumbnail frame is decoded.
		/// </summary>
		public System.Drawing.Image GetImageByRealTimestamp(string filepath, int realTimestamp, TargetType targetType) {
			VideoInfo videoInfo = null;
			if (targetType == DataLibrary.Db.Types.TargetType.Common) {
				videoInfo = video.GetVideoInfoByRealTimestamp(filepath, realTimestamp);
			} else {
				videoInfo = VideoInfo.GetVideoInfoByRealTimestamp0401(filepath, realTimestamp);
			}
			VideoFrame picture = videoInfo.Thumbnail;
			if (picture != null) {
				return LoadImage(picture);
			}
			return null;
		}

		/// <summary>
		/// ImageConverter turns the encoded byte array into a new Image on every call, and any
		/// decode exception yields null. Disposing the image is up to the caller.
		/// </summary>
		public System.Drawing.Image LoadImage(VideoFrame frame) {
			if (frame == null || frame.ImageData == null) {
				return null;
			}
			ImageConverter converter = new System.Drawing.ImageConverter();
			Image image = null;
			try {
				image = (Image)converter.ConvertFrom(frame.ImageData);
			} catch { }
			return image;
		}

		public System.Drawing.Image LoadImage(VideoFrame frame, bool qvga, int cameraNo) {
			if (frame == null || frame.ImageData == null) {
				return null;
			}

			ImageConverter converter = new System.Drawing.ImageConverter();
			Image image = null;
			try {
				image = (Image)converter.ConvertFrom(frame.ImageData);
			} catch { }
			return image;
		}

		public int GetEffectiveFrame(int index) {
			return GetEffectiveFrame(index, 0);
		}

		/// <summary>
		/// Walks camera 0's keys in order and returns the last key that camera cameraNo also has
		/// and that is not greater than index. With shared keys 0, 3 and 6, index 4 gives 3 and
		/// index 10 gives 6. If index is below the first shared key, or no keys are shared, the
		/// result is 0.
		/// </summary>
		public int GetEffectiveFrame(int index, int cameraNo) {
			int value = 0;
			foreach (int n in video.GetCameraFrames(0).Keys) {
				if (video.GetCameraFrames(cameraNo).ContainsKey(n)) {
					if (index < n) return value;
					value = n;
				}
			}
			return value;
		}

		private Boolean soundmute;
		private String d2us = "03";
		private String eventFPS = "00";
		private String movieFPS = "01";

		private DateTime mLeft;
		private DateTime mRight;
		private PictureDataType mPdtType;
		private FullTimeDataInfo mFullTimeDataInfo = null;

		private String fullPath;

		private VersionInfo ver;
		private VideoInfo video;
		private Int32 m_CarType = 0;
		private Boolean showViewAngle = false;
		private Boolean showVirtualDistance = false;
		#endregion
	}
}
