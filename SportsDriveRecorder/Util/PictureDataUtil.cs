/*
 * Converts between one position counted across a whole chapter list and a pair made of a chapter
 * index and a frame within that chapter. Each chapter's FrameTimeSpan is treated as its last frame
 * index, so a chapter covers FrameTimeSpan + 1 positions. GetSumFrameTimeSpan goes one way and
 * GetPictureIndex goes back, clamping to the list. The camera frame and timestamp lookups resolve
 * a position with GetPictureIndex and then read that chapter's picture data.
 */
namespace SportsDriveRecorder.Util
{
    using System.Collections.Generic;
    using DataLibrary.Pictures.Types;
    using SportsDriveRecorder.Types;

    /// <summary>
    /// チャプターリストからのデータ取得ユーティリティ
    /// </summary>
    internal class PictureDataUtil
    {
        /// <summary>Initializes a new instance of the <see cref="T:SportsDriveRecorder.Util.PictureDataUtil" /> class.プライベートコンストラクタ</summary>
        private PictureDataUtil()
        {
        }

        /// <summary>
        /// 指定フレームまでの合計時間（フレーム数）をミリ秒に変換する
        /// </summary>
        /// <param name="chpList">チャプターリスト</param>
        /// <param name="index">インデックス</param>
        /// <param name="frame">フレーム数</param>
        /// <returns>ミリ秒</returns>
        public static int GetSumFrameTimeSpan(List<ChapterData> chpList, int index, int frame)
        {
            int result = 0;
            for (int i = 0; i < index; i++)
            {
                // Each earlier chapter adds its span plus one. With spans [10, 20], index 1 and
                // frame 5 give 10 + 1 + 5 = 16. An index larger than the list length throws.
                result += chpList[i].FrameTimeSpan;
                result++;
            }

            result += frame;
            return result;
        }

        /// <summary>
        /// チャプターリスト内のフレームの総数を取得
        /// </summary>
        /// <param name="chpList">チャプターリスト</param>
        /// <returns>合計フレーム数</returns>
        public static int GetTotalFrameTimeSpan(List<ChapterData> chpList)
        {
            if (chpList.Count <= 0)
            {
                return 0;
            }

            // Gives the position of the last frame of the last chapter. Spans [10, 20] give 11 +
            // 20 = 31. An empty list gives 0.
            int index = chpList.Count - 1;
            int frame = chpList[index].FrameTimeSpan;

            return GetSumFrameTimeSpan(chpList, index, frame);
        }

        /// <summary>
        /// 指定のフレーム数からインデックスとフレーム数を取得
        /// </summary>
        /// <param name="chpList">チャプターリスト</param>
        /// <param name="sumFrameTimeSpan">フレーム数</param>
        /// <param name="index">インデックス</param>
        /// <param name="frame">フレーム数</param>
        public static void GetPictureIndex(List<ChapterData> chpList, int sumFrameTimeSpan, out int index, out int frame)
        {
            if (chpList.Count <= 0)
            {
                index = 0;
                frame = 0;
                return;
            }

            index = 0;
            frame = sumFrameTimeSpan;

            foreach (ChapterData cd in chpList)
            {
                // A frame equal to the span still belongs to this chapter, because the span is its
                // last index.
                if (frame <= cd.FrameTimeSpan)
                {
                    break;
                }

                index++;
                frame -= cd.FrameTimeSpan;
                // Takes off the extra position each chapter adds. With spans [10, 20], position 16
                // becomes index 1, frame 5.
                frame--;
            }

            if (index > chpList.Count - 1)
            {
                // Positions past the end clamp to the last frame of the last chapter. With spans
                // [10, 20], position 40 gives (1, 20).
                index = chpList.Count - 1;
                frame = chpList[index].FrameTimeSpan;
            }
            else
            {
                // Keeps the frame within 0..span. A negative input therefore gives (0, 0).
                frame = System.Math.Max(System.Math.Min(frame, chpList[index].FrameTimeSpan), 0);
            }
        }

        /// <summary>
        /// 指定のフレーム数のCAMERA情報を取得
        /// </summary>
        /// <param name="chpList">チャプターリスト</param>
        /// <param name="sumFrameTimeSpan">フレーム数</param>
        /// <returns>取得できたフレームデータ</returns>
        public static VideoFrame GetCameraFrame(List<ChapterData> chpList, int sumFrameTimeSpan)
        {
            VideoFrame vf = null;

            int index, frame;
            GetPictureIndex(chpList, sumFrameTimeSpan, out index, out frame);
            // The index is out of range only for an empty list, where GetPictureIndex returns 0.
            // In that case the method returns null.
            if (chpList.Count > index)
            {
                vf = chpList[index].GetPictureData(true).Video.GetCameraFrames(0, frame, true);
            }

            return vf;
        }

        /// <summary>
        /// 指定フレーム数のムービーのタイムスタンプを取得する
        /// </summary>
        /// <param name="chpList">チャプターリスト</param>
        /// <param name="sumFrameTimeSpan">フレーム数</param>
        /// <returns>タイムスタンプ</returns>
        public static uint GetMovieTimeStamp(List<ChapterData> chpList, int sumFrameTimeSpan)
        {
            int index, frame;
            GetPictureIndex(chpList, sumFrameTimeSpan, out index, out frame);
            // An empty list returns timestamp 0 instead of reading picture data.
            if (chpList.Count <= index)
            {
                return 0;
            }

            return GetMovieTimeStamp(chpList[index].GetPictureData(true), frame);
        }

        /// <summary>
        /// 指定フレーム数のムービーのタイムスタンプを取得する
        /// </summary>
        /// <param name="picture">PictureData</param>
        /// <param name="frame">フレーム数</param>
        /// <returns>タイムスタンプ</returns>
        public static uint GetMovieTimeStamp(DataLibrary.Pictures.Types.PictureData picture, int frame)
        {
            // Reads the timestamp with a first argument of 1, whereas GetCameraFrame passes 0.
            return picture.Video.GetCameraFrames(1, frame, true).MovieTimeStamp;
        }
    }
}
