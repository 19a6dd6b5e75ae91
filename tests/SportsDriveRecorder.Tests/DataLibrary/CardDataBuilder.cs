using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SportsDriveRecorder.Tests.DataLib
{
    // Builds recorder card data for tests: a 2-second clip, the header entry and 64-byte frame
    // records of a chapter MP4, and the top-level udat box that points at them (big-endian,
    // as VideoInfo.readFileYohin14Move reads it); the same header and records also make a 0401
    // movie .DAT.
    public static class CardDataBuilder
    {
        public static readonly byte[] Keyword = { 0x4B, 0x45, 0x59, 0x31 };

        // Times on the card are seconds since 1970-01-01 in Tokyo wall-clock time.
        public static readonly DateTime T0 = new DateTime(2024, 5, 1, 9, 30, 0);

        // The viewer's SettingInfo.FileInfoData: a udat that starts with it holds a cut video.
        public static readonly byte[] FileInfoData = { 0x00, 0x01, 0x07, 0x13, 0xFF, 0xFF, 0xFF, 0xEA };

        public static void WriteClip(string mp4Path, int seconds = 2)
        {
            var psi = new ProcessStartInfo("ffmpeg", $"-v error -y -f lavfi -i testsrc=size=160x120:rate=10 -t {seconds} -pix_fmt yuv420p \"{mp4Path}\"") { UseShellExecute = false };
            using (var p = Process.Start(psi)) p.WaitForExit();
            if (!File.Exists(mp4Path)) throw new InvalidOperationException("ffmpeg made no clip");
        }

        // An 8-byte option: ids as written on the card (BCD), 5 data bytes, XOR of bytes 0-6.
        public static byte[] Option(byte id, byte param, params byte[] data)
        {
            var o = new byte[8];
            o[0] = id; o[1] = param;
            Array.Copy(data, 0, o, 2, Math.Min(5, data.Length));
            for (int i = 0; i < 7; i++) o[7] ^= o[i];
            return o;
        }

        public static byte[] Header(byte detectType, DateTime jst, uint detectPosition, params byte[][] options)
        {
            var h = new byte[80 + 8 * options.Length];
            h[0] = detectType;
            Put(h, 2, Seconds(jst), 4);
            Put(h, 40, detectPosition, 4);
            Keyword.CopyTo(h, 44);
            h[64] = (byte)options.Length;
            for (int i = 0; i < options.Length; i++) options[i].CopyTo(h, 80 + 8 * i);
            return h;
        }

        // One frame record; a NaN coordinate is written as FF FF FF (no fix), a negative one with
        // the west/south flag. Coordinates are in 1/10 arc-second on the card.
        public static byte[] Record(DateTime jst, uint timestamp, double lon, double lat, int kmh,
            double gx, double gy, double gz, byte id = 0x55, byte[] keyword = null)
        {
            var r = new byte[64];
            Put(r, 2, Seconds(jst), 4);
            Put(r, 6, Coord(lon), 3);
            Put(r, 9, Coord(lat), 3);
            Put(r, 12, (uint)(kmh * 10), 2);
            Put(r, 16, G(gx), 2);
            Put(r, 18, G(gy), 2);
            Put(r, 20, G(gz + 1), 2);
            r[31] = 0x04;           // GPS fix
            r[32] = 1;              // camera 1
            Put(r, 40, timestamp, 4);
            r[44] = id;
            (keyword ?? Keyword).CopyTo(r, 60);
            return r;
        }

        // A management record (VREC_MOV_MNG.DAT, MOV_PRCT.DAT): its type, a frame record, the chapter's name at 64.
        public static byte[] Entry(byte type, byte[] frame, string name, int size)
        {
            var r = new byte[size];
            frame.CopyTo(r, 0);
            r[0] = type;
            System.Text.Encoding.ASCII.GetBytes(name).CopyTo(r, 64);
            return r;
        }

        // Appends one udat box: version, entry count, (absolute offset, length) pairs, the entries.
        public static void AppendUdat(string mp4Path, params byte[][] entries)
        {
            long start = new FileInfo(mp4Path).Length;
            int table = 16 + 8 * entries.Length;
            var box = new byte[table + entries.Sum(e => e.Length)];
            Put(box, 0, (uint)box.Length, 4);
            box[4] = (byte)'u'; box[5] = (byte)'d'; box[6] = (byte)'a'; box[7] = (byte)'t';
            Put(box, 12, (uint)entries.Length, 4);
            int at = table;
            for (int i = 0; i < entries.Length; i++)
            {
                Put(box, 16 + 8 * i, (uint)(start + at), 4);
                Put(box, 20 + 8 * i, (uint)entries[i].Length, 4);
                entries[i].CopyTo(box, at);
                at += entries[i].Length;
            }
            using (var f = new FileStream(mp4Path, FileMode.Append)) f.Write(box, 0, box.Length);
        }

        // A 0401 movie .DAT: the header padded to 8192 bytes, then the blocks.
        public static byte[] MovieDat(byte[] header, params byte[][] blocks) =>
            Concat(new[] { header.Concat(new byte[8192 - header.Length]).ToArray() }.Concat(blocks).ToArray());

        // One block of a 0401 movie .DAT: a 48-byte block header, the frame payloads, then the
        // records, each with the size of its payload.
        public static byte[] MovieBlock(params (byte[] Record, byte[] Payload)[] frames)
        {
            int data = frames.Sum(f => f.Payload.Length);
            var b = new byte[48 + data + 64 * frames.Length];
            Put(b, 0, (uint)b.Length, 4);
            Put(b, 8, (uint)data, 4);
            Keyword.CopyTo(b, 28);
            int at = 48;
            foreach (var f in frames) { f.Payload.CopyTo(b, at); at += f.Payload.Length; }
            foreach (var f in frames) { f.Record.CopyTo(b, at); Put(b, at + 36, (uint)f.Payload.Length, 4); at += 64; }
            return b;
        }

        // One block of a 0401 event .DAT: a 32-byte block header, the frame record, then its payload.
        public static byte[] EventBlock(byte[] record, byte[] payload)
        {
            var b = Concat(new byte[32], record, payload);
            Put(b, 0, (uint)b.Length, 4);
            Put(b, 8, (uint)payload.Length, 4);
            Keyword.CopyTo(b, 28);
            return b;
        }

        public static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        private static uint Seconds(DateTime jst) => (uint)(jst - new DateTime(1970, 1, 1)).TotalSeconds;

        private static uint Coord(double deg) => double.IsNaN(deg) ? 0xFFFFFFu
            : (uint)Math.Round(Math.Abs(deg) * 36000) | (deg < 0 ? 0x800000u : 0u);

        // 12-bit signed value of 2 mG steps, left-justified in 16 bits.
        private static uint G(double g) => (uint)(((int)Math.Round(g * 500) & 0xFFF) << 4);

        private static void Put(byte[] b, int at, uint v, int n)
        {
            for (int i = n - 1; i >= 0; i--, v >>= 8) b[at + i] = (byte)v;
        }
    }
}
