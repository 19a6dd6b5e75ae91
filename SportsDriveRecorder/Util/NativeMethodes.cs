namespace SportsDriveRecorder.Util
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Win32 API定義クラス
    /// </summary>
    internal sealed class NativeMethodes
    {
        /// <summary>
        /// 互換メモリデバイスコンテキストを作成
        /// </summary>
        /// <param name="hdc">デバイスコンテキスト</param>
        /// <returns>作成したデバイスコンテキスト</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// デバイスコンテキストを削除
        /// </summary>
        /// <param name="hdc">デバイスコンテキスト</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// GDIオブジェクトを削除
        /// </summary>
        /// <param name="hObject">GDIオブジェクト</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// GDIオブジェクトを選択
        /// </summary>
        /// <param name="hdc">デバイスコンテキスト</param>
        /// <param name="hgdiobj">GDIオブジェクト</param>
        /// <returns>以前に選択されていたオブジェクト</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        /// <summary>
        /// フォアグラウンドウィンドウを取得
        /// </summary>
        /// <returns>ウィンドウハンドル</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// ウィンドウを作成したプロセスのIDを取得
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="lpdwProcessId">プロセスID</param>
        /// <returns>スレッドID</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
    }
}
