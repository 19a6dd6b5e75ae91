using System;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using DataLibrary.Db.Types;
using DataLibrary.Util;
using DataLibrary.Map;


namespace DataLibrary.Pictures.Types {
	/// <summary>
	/// One captured frame of one camera, carrying the image bytes, timestamps, position, speed,
	/// G-sensor readings and a switch bit field. PictureData computes per-frame results into the
	/// shared Ex object.
	/// </summary>
	public class VideoFrame: ILocation {
		public static DateTime InvalidTime = new DateTime(2000, 1, 1, 0, 0, 0);

		public int Camera = 1;
		public int Frame;
		public bool GDetected;
		public DateTime Time = InvalidTime;
		public double GX;
		public double GY;
		public double GZ;
		private int engineSpeed;
		public int Speed;
		private int longitude;
		private int latitude;
		public bool GPS = true;
		public VideoFrameExtendedInfo Ex = new VideoFrameExtendedInfo();
		private bool gps2 = true;
		public int Status;
		public int Switch;
		public bool PowerDown;
		public bool Lacked;

		private UInt16 posWest;
		private UInt16 posSouth;
		private byte[] imageData;
		private byte id;
		private UInt32 timeStamp;
		private UInt32 movieTimeStamp;
		public uint addrs;
		public UInt32 frameSize;
		public Int32 pictureChannel;

		public int blockNo;

		public VideoFrame() { }

		/// <summary>
		/// Copies the listed fields. Ex and ImageData are copied as references, so the copy and the
		/// original share the same extended info object and image bytes.
		/// </summary>
		public VideoFrame(VideoFrame other) {
			this.Camera = other.Camera;
			this.Frame = other.Frame;
			this.GDetected = other.GDetected;
			this.Time = other.Time;
			this.GX = other.GX;
			this.GY = other.GY;
			this.GZ = other.GZ;
			this.engineSpeed = other.EngineSpeed;
			this.Speed = other.Speed;
			this.longitude = other.longitude;
			this.latitude = other.latitude;
			this.Status = other.Status;
			this.Switch = other.Switch;
			this.GPS = other.GPS;
			this.Ex = other.Ex;
			this.Lacked = other.Lacked;
			this.ImageData = other.ImageData;
			this.ID = other.ID;
			this.TimeStamp = other.TimeStamp;
			this.blockNo = other.blockNo;
			this.gps2 = other.gps2;
			this.PowerDown = other.PowerDown;
			this.movieTimeStamp = other.movieTimeStamp;
			this.posWest = other.posWest;
			this.posSouth = other.posSouth;
			this.frameSize = other.frameSize;
		}

		public UInt16 PosWest {
			get { return posWest; }
			set { posWest = value; }
		}

		public UInt16 PosSouth {
			get { return posSouth; }
			set { posSouth = value; }
		}

		public Int32 Longitude {
			get { return longitude; }
			set { longitude = value; }
		}

		public Int32 Latitude {
			get { return latitude; }
			set { latitude = value; }
		}

		/// <summary>
		/// The Switch properties each test one bit. For example, Switch 0x31 makes D1, ACC and IG
		/// true and all the others false.
		/// </summary>
		public bool D1 {
			get { return ((this.Switch & 0x01) != 0); }
		}

		public bool D2 {
			get { return ((this.Switch & 0x02) != 0); }
		}

		public bool D3 {
			get { return ((this.Switch & 0x04) != 0); }
		}

		public bool D4 {
			get { return ((this.Switch & 0x08) != 0); }
		}

		public bool ACC {
			get { return ((this.Switch & 0x10) != 0); }
		}

		public bool IG {
			get { return ((this.Switch & 0x20) != 0); }
		}

		public bool DOUT {
			get { return ((this.Switch & 0x40) != 0); }
		}

		public bool GPS2 {
			get { return gps2; }
			set { this.gps2 = value; }
		}

		/// <summary>
		/// Only GX and GY are used, so GZ does not count. For example, GX 0.3 and GY 0.4 give 0.5.
		/// </summary>
		public double GValue {
			get { return Math.Sqrt(this.GX * this.GX + this.GY * this.GY); }
		}

		public byte[] ImageData {
			get { return this.imageData; }
			set { this.imageData = value; }
		}

		public byte ID {
			get { return this.id; }
			set { this.id = value; }
		}

		public UInt32 TimeStamp {
			get { return timeStamp; }
			set { timeStamp = value; }
		}
		public UInt32 MovieTimeStamp {
			get { return movieTimeStamp; }
			set { movieTimeStamp = value; }
		}
		public int EngineSpeed {
			get { return this.engineSpeed; }
			set { this.engineSpeed = value; }
		}

		public int SpeedMPH {
			// Speed divided by 1.6093 and floored, so a Speed of 100 gives 62.
			get { return (int)Math.Floor(this.Speed / 1.6093); }
		}
	}

}
