/*
 * Scans the top-level boxes of an MP4 file and records the ftyp, moov, udat and mdat boxes. It
 * then reads the udat payload as a table of (offset, byte count) pairs that point to entries
 * elsewhere in the file. The constructor opens the file and scans it at once. EntryDataList builds
 * its list lazily on first access. Every box and entry object shares the reader's single
 * FileStream and seeks before each read, so reads must not run concurrently and all of them fail
 * once Dispose has closed the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DataLibrary.Util
{
    /// <summary>
    /// MP4形式の動画データを解析するリーダー。<br/>
    /// このクラスはインスタンス破棄時に、オープンしているファイルのクローズを行う<br/>
    /// このクラスではエラーは発生しない。エラーが発生した場合はそれなりの動きをするが、何らかの問題があるはずなので、
    /// データチェックをしている部分で不正に気が付く必要がある。
    /// </summary>
    public class Mp4Reader : IDisposable
    {
        /// <summary>
        /// ファイルの先頭４バイトが入ります。
        /// </summary>
        public const string BOXTYPE_FTYP = "ftyp";

        /// <summary>
        /// メタデータ的なものが入っています。
        /// </summary>
        public const string BOXTYPE_MOOV = "moov";
        
        /// <summary>
        /// ユーザーの私有頒布のあるデータが入ります。
        /// </summary>
        public const string BOXTYPE_UDAT = "udat";
        
        /// <summary>
        /// データ本体のあるデータが入ります。
        /// </summary>
        public const string BOXTYPE_MDAT = "mdat";

        /// <summary>
        /// Null until EntryDataList is first read; after that the cached list is returned
        /// unchanged.
        /// </summary>
        private List<EntryData> dataList;

        /// <summary>
        /// BOXの読み込み済みのデータを確認して
        /// 運転操作データに返す。
        /// </summary>
        public List<EntryData> EntryDataList
        {
            get
            {
                if (dataList == null)
                {
                    dataList = new List<EntryData>();
                    // BOX
                    foreach (var pair in this.GetEntryAddress())
                    {
                        // Each EntryData keeps a reference to the same stream; nothing is read
                        // until its GetBuff is called.
                        dataList.Add(new EntryData(fsMp4, pair.Key, pair.Value));
                    }
                }
                return dataList;
            }
        }

        public byte[] UdatData
        {
            get
            {
                // Returns an empty array rather than null when the scan found no udat box.
                if (!boxData.ContainsKey(BoxType.Udat) || boxData[BoxType.Udat] == null)
                {
                    return new byte[0];
                }
                return boxData[BoxType.Udat].GetBuff();
            }
        }

        /// <summary>
        /// MP4ファイルのファイルオブジェクト。閉じられていなければ、ファイルディスクリプタ。
        /// </summary>
        private System.IO.FileStream fsMp4;

        /// <summary>
        /// ファイルを開く。
        /// </summary>
        /// <param name="filePath">ファイルを表す文字列</param>
        public Mp4Reader(string filePath)
        {
            // FileStream throws if the file cannot be opened; the box scan then runs immediately.
            fsMp4 = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            this.Read();
        }

        /// <summary>
        /// ファイルディスクリプタを閉じる。このメソッドは MP4Readerの破棄時に必ず呼ばれる。
        /// </summary>
        public void Dispose()
        {
            if (fsMp4 != null)
            {
                fsMp4.Close();
                fsMp4 = null;
            }
        }

        /// <summary>
        /// BoxTypeの列挙型リスト
        /// </summary>
        private enum BoxType
        {
            Ftyp,
            Moov,
            Udat,
            Mdat,
        }

        /// <summary>
        /// BOXをタプルにし、BOXのタイプをキーとし、BOXデータへの参照を値とする。
        /// </summary>
        private Dictionary<BoxType, MP4Box> boxData = new Dictionary<BoxType, MP4Box>();

        /// <summary>
        /// Walks boxes from offset 0, jumping ahead by each box's declared length; for example, a
        /// 24-byte ftyp at 0 puts the next header at 24. A later box of the same type replaces an
        /// earlier one.
        /// </summary>
        private void Read()
        {

            uint nOffset = 0;
            long fileSize = fsMp4.Length;
            while (fileSize > nOffset)
            {
                // BOX
                MP4Box box = new MP4Box(fsMp4, nOffset);
                // Stops when a box claims to run past the end of the file, or is shorter than its
                // own 8-byte header. The second check also prevents an endless loop on a size of
                // 0.
                if (fileSize < (long)nOffset + box.BoxLen || box.BoxLen < 8)
                {
                    break;
                }

                switch (box.BoxType)
                {
                    case BOXTYPE_FTYP:
                        boxData[BoxType.Ftyp] = box;
                        break;
                    case BOXTYPE_MOOV:
                        boxData[BoxType.Moov] = box;
                        break;
                    case BOXTYPE_UDAT:
                        boxData[BoxType.Udat] = box;
                        break;
                    case BOXTYPE_MDAT:
                        boxData[BoxType.Mdat] = box;
                        break;
                    default:
                        break;
                }

                // Boxes after the point where both udat and mdat have been seen are never
                // examined.
                if (boxData.ContainsKey(BoxType.Udat) && boxData.ContainsKey(BoxType.Mdat))
                {
                    // mdat, udat は後方へ
                    break;
                }

                nOffset += box.BoxLen;
            }

        }

        /// <summary>
        /// uDat 解析
        /// </summary>
        private Dictionary<int, int> GetEntryAddress()
        {
            if (!boxData.ContainsKey(BoxType.Udat) || boxData[BoxType.Udat] == null)
            {
                return new Dictionary<int, int>();
            }

            byte[] udatBuff = boxData[BoxType.Udat].GetBuff();
            if (udatBuff.Length < 8)
            {
                return new Dictionary<int, int>();
            }
            Dictionary<int, int> address = new Dictionary<int, int>();

            int off = 0;
            // バージョンを飛ばす 4バイト
            off += 4;

            // 呪文(見ればわかる)
            Array.Reverse(udatBuff, off, 4);
            // BitConverter reads little-endian on Windows, so the bytes are reversed in place
            // first; 00 00 00 03 reads as 3. GetBuff returns a fresh copy, so the box data itself
            // is not altered.
            int count = BitConverter.ToInt32(udatBuff, off);
            off += 4;

            long fileLength = fsMp4.Length;
            // Ends when fewer than 8 bytes remain or when count entries have been accepted,
            // whichever comes first.
            while (udatBuff.Length - off >= 8 && count > address.Count)
            {
                Array.Reverse(udatBuff, off, 4);
                int offset = BitConverter.ToInt32(udatBuff, off);
                off += 4;                     // オフセット 4バイト分

                Array.Reverse(udatBuff, off, 4);
                int byteCount = BitConverter.ToInt32(udatBuff, off);
                off += 4;                     // エントリのバイト数 4バイト分

                // Negative values, or an entry ending past the file length, are skipped without
                // counting toward count, so reading continues with the next record.
                if (offset < 0 || byteCount < 0 || (long)offset + byteCount > fileLength)
                {
                    continue;
                }

                // A repeated offset overwrites its earlier byte count without raising Count.
                address[offset] = byteCount;
            }

            return address;
        }

        /// <summary>
        /// Reads only the 8-byte header (size and type) when constructed; the payload is read on
        /// demand by GetBuff.
        /// </summary>
        private class MP4Box
        {
            private const int SIZE_LENGTH = 4;
            private const int TYPE_LENGTH = 4;

            // ファイルオブジェクト(コンストラクタで渡す)
            private System.IO.FileStream fsMp4;

            // ファイルの先頭からの位置
            private uint offset;
            public uint Offset { get { return this.offset; } }

            // ボックスの名前
            private string boxType;
            public string BoxType { get { return this.boxType; } }

            // Box の長さ
            private uint boxLen;
            public uint BoxLen { get { return this.boxLen; } }

            public MP4Box(FileStream fs, uint offset)
            {
                this.fsMp4 = fs;
                this.offset = offset;
                this.Read();
            }

            // バイト列を返す
            public byte[] GetBuff()
            {
                // The payload excludes the header, so a box of length 20 yields 12 bytes read from
                // offset + 8.
                byte[] buff = new byte[boxLen - SIZE_LENGTH - TYPE_LENGTH];
                fsMp4.Seek(offset + SIZE_LENGTH + TYPE_LENGTH, System.IO.SeekOrigin.Begin);
                fsMp4.Read(buff, 0, buff.Length);
                return buff;
            }

            // ボックスの情報をとる
            private void Read()
            {
                // とおり抜け可
                byte[] data = new byte[SIZE_LENGTH + TYPE_LENGTH];
                fsMp4.Seek(offset, SeekOrigin.Begin);
                fsMp4.Read(data, 0, data.Length);
                // 無反応の可能性
                Array.Reverse(data, 0, SIZE_LENGTH);
                // The size is big-endian, hence the reversal of the first 4 bytes; the type is the
                // next 4 bytes read as ASCII.
                boxLen = BitConverter.ToUInt32(data, 0);
                boxType = Encoding.ASCII.GetString(data, 4, 4);
            }
        }

        /// <summary>
        /// BOXの読み込み済みのデータを確認して
        /// 運転操作データに返す。
        /// </summary>
        public class EntryData
        {
            // ファイルオブジェクト(コンストラクタで渡す)
            private System.IO.FileStream fsMp4;

            // ファイルの先頭からの位置
            private int offset;
            public int Offset { get { return this.offset; } }

            // BOXのバイト数
            private int byteCount;
            public int ByteCount { get { return this.byteCount; } }

            /// <summary>
            /// offset is absolute from the start of the file, exactly as stored in the udat table.
            /// </summary>
            public EntryData(FileStream fs, int offset, int byteCount)
            {
                this.fsMp4 = fs;
                this.offset = offset;
                this.byteCount = byteCount;
            }

            public byte[] GetBuff()
            {
                byte[] buff = new byte[byteCount];
                fsMp4.Seek(offset, System.IO.SeekOrigin.Begin);
                fsMp4.Read(buff, 0, buff.Length);
                return buff;
            }
        }
    }
}
