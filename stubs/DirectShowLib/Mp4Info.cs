// Part of the DirectShowLib stand-in: stands in for the source filter's file parsing. Reads from an
// MP4's moov box the duration (mvhd), and per track the handler (hdlr), picture size (tkhd) and
// frame time (mdhd timescale and stts sample durations).
using System;
using System.IO;
using System.Text;

namespace DirectShowLib
{
    internal sealed class Mp4Info
    {
        /// <summary>総時間（100ns 単位）</summary>
        internal long Duration;
        internal int Width, Height;
        /// <summary>1 フレームの時間（100ns 単位）</summary>
        internal long TimePerFrame;
        internal bool HasVideo, HasAudio;

        private sealed class Track
        {
            internal string Handler;
            internal int Width, Height;
            internal long TimeScale, Samples, Ticks;
        }

        /// <summary>ファイルを読む。MP4 でなければ InvalidDataException。</summary>
        internal static Mp4Info Read(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                byte[] head = new byte[16];
                while (fs.Read(head, 0, 8) == 8)
                {
                    long size = BE(head, 0, 4);
                    int headLen = 8;
                    if (size == 1 && fs.Read(head, 8, 8) == 8)
                    {
                        size = BE(head, 8, 8);
                        headLen = 16;
                    }
                    else if (size == 0)
                    {
                        size = fs.Length - fs.Position + 8;
                    }
                    if (size < headLen)
                    {
                        break;
                    }
                    if (Encoding.ASCII.GetString(head, 4, 4) == "moov")
                    {
                        byte[] moov = new byte[size - headLen];
                        if (fs.Read(moov, 0, moov.Length) != moov.Length)
                        {
                            break;
                        }
                        Mp4Info info = new Mp4Info();
                        info.Walk(moov, 0, moov.Length, null);
                        return info;
                    }
                    fs.Seek(size - headLen, SeekOrigin.Current);
                }
            }
            throw new InvalidDataException("moov box not found: " + path);
        }

        private void Walk(byte[] b, int pos, int end, Track track)
        {
            while (pos + 8 <= end)
            {
                int size = (int)BE(b, pos, 4);
                if (size < 8 || size > end - pos)
                {
                    size = end - pos;
                }
                int p = pos + 8;
                int v1 = b[p] == 1 ? 1 : 0;  // FullBox の version
                switch (Encoding.ASCII.GetString(b, pos + 4, 4))
                {
                    case "mvhd":
                        long scale = BE(b, p + 4 + 8 + 8 * v1, 4);
                        this.Duration = BE(b, p + 4 + 12 + 8 * v1, 4 + 4 * v1) * 10000000 / Math.Max(scale, 1);
                        break;
                    case "trak":
                        Track t = new Track();
                        this.Walk(b, p, pos + size, t);
                        if (t.Handler == "vide")
                        {
                            this.HasVideo = true;
                            this.Width = t.Width;
                            this.Height = t.Height;
                            if (t.Samples > 0 && t.TimeScale > 0)
                            {
                                // AvgTimePerFrame is derived from the average of all stts sample
                                // durations. For example, 300 samples totalling 270000 ticks at a
                                // 90000 timescale give 333333 units of 100 ns.
                                this.TimePerFrame = t.Ticks * 10000000 / (t.TimeScale * t.Samples);
                            }
                        }
                        else if (t.Handler == "soun")
                        {
                            this.HasAudio = true;
                        }
                        break;
                    case "mdia":
                    case "minf":
                    case "stbl":
                        this.Walk(b, p, pos + size, track);
                        break;
                    case "tkhd":
                        int wPos = p + 4 + 20 + 12 * v1 + 52;  // 16.16 固定小数の幅・高さ
                        track.Width = (int)(BE(b, wPos, 4) >> 16);
                        track.Height = (int)(BE(b, wPos + 4, 4) >> 16);
                        break;
                    case "mdhd":
                        track.TimeScale = BE(b, p + 4 + 8 + 8 * v1, 4);
                        break;
                    case "hdlr":
                        track.Handler = Encoding.ASCII.GetString(b, p + 8, 4);
                        break;
                    case "stts":
                        int count = (int)BE(b, p + 4, 4);
                        for (int i = 0; i < count; i++)
                        {
                            long n = BE(b, p + 8 + i * 8, 4);
                            track.Samples += n;
                            track.Ticks += n * BE(b, p + 12 + i * 8, 4);
                        }
                        break;
                }
                pos += size;
            }
        }

        /// <summary>ビッグエンディアンの整数（len バイト）</summary>
        private static long BE(byte[] b, int pos, int len)
        {
            long v = 0;
            for (int i = 0; i < len; i++)
            {
                v = (v << 8) | b[pos + i];
            }
            return v;
        }
    }
}
