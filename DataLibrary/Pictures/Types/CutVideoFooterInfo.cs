/*
 * A serializable snapshot of one video frame's metadata: block number, time, position, speed,
 * three G axes, switch and GPS flags, channel, frame size, an id and two timestamps. The
 * constructor copies all of it from a VideoFrame so the values stay fixed even if the frame
 * changes later. CutVideoKihonInfo builds these per frame, then rebases MovieTimeStamp through its
 * setter so the timestamps count from the start of a cut clip.
 */
using System;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// [Serializable] puts every private field below into runtime serialization, so renaming or
    /// retyping a field changes the serialized form.
    /// </summary>
    [Serializable]
    public class CutVideoFooterInfo
    {
        private int blockNo;
        private DateTime time;
        private int longitude;
        private int latitude;
        private ushort posWest;
        private ushort posSouth;
        private int speed;
        private double gX;
        private double gY;
        private double gZ;
        private int iSwitch;
        private bool gps = true;
        private bool gps2 = true;
        private bool powerDown;
        private int pictureChannel;
        private uint frameSize;
        private uint timeStamp;
        private byte id;
        /// <summary>
        /// The one field CutVideoKihonInfo rewrites after construction: it subtracts the clip's
        /// start timestamp, or adds the running clip length when a further video is appended.
        /// </summary>
        private uint movieTimeStamp;

        public int BlockNo { get => this.blockNo; set => this.blockNo = value; }
        public DateTime Time { get => this.time; set => this.time = value; }
        public int Longitude { get => this.longitude; set => this.longitude = value; }
        public int Latitude { get => this.latitude; set => this.latitude = value; }
        public ushort PosWest { get => this.posWest; set => this.posWest = value; }
        public ushort PosSouth { get => this.posSouth; set => this.posSouth = value; }
        public int Speed { get => this.speed; set => this.speed = value; }
        public double GX { get => this.gX; set => this.gX = value; }
        public double GY { get => this.gY; set => this.gY = value; }
        public double GZ { get => this.gZ; set => this.gZ = value; }
        public int Switch { get => this.iSwitch; set => this.iSwitch = value; }
        public bool GPS { get => this.gps; set => this.gps = value; }
        public bool GPS2 { get => this.gps2; set => this.gps2 = value; }
        public bool PowerDown { get => this.powerDown; set => this.powerDown = value; }
        public int PictureChannel { get => this.pictureChannel; set => this.pictureChannel = value; }
        public uint FrameSize { get => this.frameSize; set => this.frameSize = value; }
        public uint TimeStamp { get => this.timeStamp; set => this.timeStamp = value; }
        public byte Id { get => this.id; set => this.id = value; }
        /// <summary>
        /// The setter here is what lets CutVideoKihonInfo shift this value without rebuilding the
        /// object.
        /// </summary>
        public uint MovieTimeStamp { get => this.movieTimeStamp; set => this.movieTimeStamp = value; }

        /// <summary>
        /// Copies field by field, so a new VideoFrame member has to be added both here and above to
        /// be kept. A null videoFrame throws NullReferenceException on the first read.
        /// </summary>
        public CutVideoFooterInfo(VideoFrame videoFrame)
        {
            this.blockNo = videoFrame.blockNo;
            this.time = videoFrame.Time;
            this.longitude = videoFrame.Longitude;
            this.latitude = videoFrame.Latitude;
            this.posWest = videoFrame.PosWest;
            this.posSouth = videoFrame.PosSouth;
            this.speed = videoFrame.Speed;
            this.gX = videoFrame.GX;
            this.gY = videoFrame.GY;
            this.gZ = videoFrame.GZ;
            this.iSwitch = videoFrame.Switch;
            // Both GPS flags are always overwritten from the frame, so their field defaults never
            // reach a built object.
            this.gps = videoFrame.GPS;
            this.gps2 = videoFrame.GPS2;
            this.powerDown = videoFrame.PowerDown;
            this.pictureChannel = videoFrame.pictureChannel;
            this.frameSize = videoFrame.frameSize;
            this.timeStamp = videoFrame.TimeStamp;
            this.id = videoFrame.ID;
            this.movieTimeStamp = videoFrame.MovieTimeStamp;
        }
    }
}
