/*
 * Holds a video's descriptive metadata and reads and writes seven INFO keys of an INI-style
 * playback file, encoded in Shift-JIS when saved. The time, detection and FPS fields are neither
 * loaded nor saved here; other code fills them. Each key is read in its own try block, so a
 * missing key only resets that one value.
 */
using System;
using System.IO;

namespace DataLibrary.Pictures.Types {
	public class PlaybackInfo {

		private const String DATANOTHING_ZERO_8 = "00000000";

		public PlaybackInfo() { }

		public void Load(String path) {
			DataLibrary.Util.IniFile ini = new DataLibrary.Util.IniFile(path);
			try {
				UserCarCode = ini.Get("INFO", "USER_CAR_CODE");
			} catch {
				UserCarCode = null;
			}
			try {
				UserDriverCode = ini.Get("INFO", "USER_DRIVER_CODE");
			} catch {
				UserDriverCode = null;
			}
			try {
				Title = ini.Get("INFO", "TITLE");
			} catch {
				Title = "なし";
			}
			try {
				NumberPlate = ini.Get("INFO", "NUMBER_PLATE");
				// NumberPlate stays set only when both the car code and the plate are non-empty. A
				// null car code makes Equals throw, and the catch then sets the plate to null.
				if (UserCarCode.Equals("") || UserCarCode == null || NumberPlate.Equals("")) {
					NumberPlate = null;
				}
			} catch {
				NumberPlate = null;
			}
			try {
				DriverName = ini.Get("INFO", "DRIVER_NAME");
				if (UserDriverCode.Equals("") || UserDriverCode == null || DriverName.Equals("")) {
					DriverName = null;
				}
			} catch {
				DriverName = null;
			}
			try {
				OrganizeCode = ini.Get("INFO", "ORGANIZE_CODE");
			} catch {
				OrganizeCode = null;
			}
			try {
				OrganizeName = ini.Get("INFO", "ORGANIZE_NAME");
			} catch {
				OrganizeName = "不明";
			}
		}
		public void Save(String path) {
			using (StreamWriter sw = IOUtil.CreateStreamWriter(path, false, IOUtil.ShiftJIS)) {
				sw.WriteLine("[INFO]");
				sw.WriteLine("USER_CAR_CODE={0}", UserCarCode);
				sw.WriteLine("USER_DRIVER_CODE={0}", UserDriverCode);
				sw.WriteLine("TITLE={0}", Title);
				sw.WriteLine("NUMBER_PLATE={0}", NumberPlate);
				sw.WriteLine("DRIVER_NAME={0}", DriverName);
				sw.WriteLine("ORGANIZE_CODE={0}", OrganizeCode);
				sw.WriteLine("ORGANIZE_NAME={0}", OrganizeName);
			}
		}

		/// <summary>
		/// A car code of eight zeros makes the getter return "なし" whatever the stored value is.
		/// Save writes that returned text.
		/// </summary>
		public String NumberPlate {
			get {
				if (UserCarCode != null && UserCarCode.Equals(DATANOTHING_ZERO_8)) {
					return "なし";
				}
				return m_NumberPlate;
			}
			set { m_NumberPlate = value; }
		}

		public String UserCarCode = "不明";
		public String UserDriverCode = "不明";

		public String DriverName {
			get {
				if (UserDriverCode != null && UserDriverCode.Equals(DATANOTHING_ZERO_8)) {
					return "なし";
				}
				return m_DriverName;
			}
			set { m_DriverName = value; }
		}

		public String OrganizeName {
			get { return m_OrganizeName; }
			set { m_OrganizeName = value; }
		}

		private String m_NumberPlate = "不明";
		private String m_DriverName = "不明";
		public String OrganizeCode = DATANOTHING_ZERO_8;
		private String m_OrganizeName = "不明";

		static DateTime DefaultTime = new DateTime(2000, 1, 1, 0, 0, 0);
		public DateTime RecordTime = DefaultTime;
		public DateTime EndTime = DefaultTime;
		public DateTime DetectTime = DefaultTime;
		public DetectionType DetectionType = DetectionType.GSensor;
		public int DetectPosition;

		public String Title = "なし";
		public String D2US = "03";
		public String EventFPS = "00";
		public String MovieFPS = "99";
		public String GValue;

	}
}
