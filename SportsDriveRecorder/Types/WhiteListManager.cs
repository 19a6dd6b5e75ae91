/*
 * The white list of the player: the video formats that the decoder of a clip may hand to the
 * video renderer, which are the formats whose frame rate PlayMovieFilter reads. CheckResult is read
 * after the graph was built and is true only when the renderer's input is connected with one of
 * them, so a graph whose video did not reach the renderer through an allowed decoder output is
 * refused.
 */
using System;
using System.Runtime.InteropServices;
using DirectShowLib;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 再生に使用を許可するビデオフィルターの判定（ホワイトリスト）
    /// </summary>
    public class WhiteListManager
    {
        /// <summary>ビデオレンダラーへの入力として許可する映像の形式</summary>
        private static readonly Guid[] WHITE_LIST = { FormatType.VideoInfo, FormatType.VideoInfo2 };

        /// <summary>ビデオレンダラー</summary>
        private readonly IBaseFilter renderer;

        /// <summary>
        /// インスタンスを初期化する
        /// </summary>
        /// <param name="renderer">判定するビデオレンダラー</param>
        public WhiteListManager(IBaseFilter renderer)
        {
            this.renderer = renderer;
        }

        /// <summary>
        /// ビデオレンダラーが許可された形式の映像を受け取っているか
        /// </summary>
        public bool CheckResult
        {
            get
            {
                IPin pin = DsFindPin.ByConnectionStatus(this.renderer, PinConnectedStatus.Connected, 0);
                if (pin == null)
                {
                    return false;
                }

                AMMediaType mediaType = new AMMediaType();
                pin.ConnectionMediaType(mediaType);
                if (Marshal.IsComObject(pin))
                {
                    Marshal.ReleaseComObject(pin);
                }
                if (mediaType.formatPtr != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(mediaType.formatPtr);
                }
                return Array.IndexOf(WHITE_LIST, mediaType.formatType) >= 0;
            }
        }
    }
}
