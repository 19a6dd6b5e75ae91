using System;

namespace SportsDriveRecorder.Interface
{
    /// <summary>
    /// 動画の再生に使えるフィルターが見つからない時に発生する例外。
    /// </summary>
    public class FilterNotFoundException : Exception
    {
        /// <summary>
        /// メッセージを指定してインスタンスを初期化する
        /// </summary>
        /// <param name="message">メッセージ</param>
        public FilterNotFoundException(string message) : base(message)
        {
        }
    }
}
