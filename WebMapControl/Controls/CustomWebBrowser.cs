/*
 * Replaces the window procedure of the embedded "Internet Explorer_Server" window with a managed
 * callback that discards two-finger-tap gestures. Each message to the control runs SetWndProc,
 * which searches for that window and subclasses it. Once the window is found, SetWndProc stores
 * its handle and stops searching. The callback handles WM_GESTURE messages and passes every other
 * message to the saved previous procedure. Dispose puts the saved procedure back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace WebMapControl.Controls
{
    /// <summary>
    /// WebBrowserオブジェクトの2本指タップジェスチャーをキャンセルするクラス。
    /// </summary>
    internal class CustomWebBrowser : WebBrowser
    {
        /// <summary>
        /// This export is used in 32-bit processes through SetWindowLongAuto.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SetWindowLong(IntPtr hwnd, int nIndex, IntPtr dwNewLong);

        [DllImport("User32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern IntPtr SetWindowLongPtr64(IntPtr hwnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// Picks the export by pointer size: 8 bytes means a 64-bit process, which uses
        /// SetWindowLongPtr, and any other size uses SetWindowLong. For GWL_WNDPROC the returned
        /// value is the previous window procedure.
        /// </summary>
        private static IntPtr SetWindowLongAuto(IntPtr hwnd, int nIndex, IntPtr dwNewLong)
        {
            if (IntPtr.Size == 8)
            {
                return SetWindowLongPtr64(hwnd, nIndex, dwNewLong);
            }
            return SetWindowLong(hwnd, nIndex, dwNewLong);
        }

        [DllImport("User32.dll")]
        private static extern int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        private static extern IntPtr GetWindow(IntPtr hwnd, uint uCmd);

        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Fills the structure from the gesture handle that WM_GESTURE carries in lParam. cbSize
        /// must be set before the call.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool GetGestureInfo(IntPtr hGestureInfo, ref GESTUREINFO pGestureInfo);

        /// <summary>
        /// The managed name differs from the export, so EntryPoint maps it to
        /// CloseGestureInfoHandle.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "CloseGestureInfoHandle")]
        private static extern bool CloseGetGestureInfoHandle(IntPtr hGestureInfo);


        // WebBrowserコントローラのハンドルを取得する際に、
        // 検索するクラス名。見つからなかったらあきらめる。
        private const string PIEHTML = "PIEHTML";
        /// <summary>
        /// This is compared with exact string equality against the class names of descendant
        /// windows.
        /// </summary>
        private const string IESERVER = "Internet Explorer_Server";
        /// <summary>
        /// Passed as nMaxCount, so a longer class name is cut short and will not match.
        /// </summary>
        private const int MAX_CLASSNAME = 64;

        // SetWindowLong / GetWindowで使うDefineの定義
        private const int GWL_WNDPROC = -4;
        private const uint GW_HWNDNEXT = 2;
        /// <summary>
        /// Each call returns the topmost child, so repeated calls go one level deeper each time.
        /// </summary>
        private const uint GW_CHILD = 5;

        // WebBrowserで発生するマルチタッチUI関連のイベントに関するDefineの宣言
        private const uint WM_GESTURE = 0x0119;
        private const int GID_BEGIN = 1;
        private const int GID_END = 2;
        private const int GID_ZOOM = 3;
        private const int GID_PAN = 4;
        private const int GID_ROTATE = 5;
        /// <summary>
        /// This is the only gesture ID that the replacement procedure drops.
        /// </summary>
        private const int GID_TWOFINGERTAP = 6;
        private const int GID_ROLLOVER = 7;

        /// <summary>
        /// Two 16-bit coordinates, in the same layout as the native POINTS structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINTS
        {
            public short x;
            public short y;
        }

        // ジェスチャーの情報を受け取る構造体
        [StructLayout(LayoutKind.Sequential)]
        private struct GESTUREINFO
        {
            /// <summary>
            /// 構造体のサイズ
            /// </summary>
            public Int32 cbSize;

            /// <summary>
            /// 状態表示（フラグ）
            /// </summary>
            public Int32 dwFlags;

            /// <summary>
            /// ジェスチャーID
            /// </summary>
            public Int32 dwID;

            /// <summary>
            /// 対象ウィンドウのハンドル
            /// </summary>
            public IntPtr hwndTarget;

            /// <summary>
            /// 座標
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            public POINTS ptsLocation;

            /// <summary>
            /// インスタンスID
            /// </summary>
            public Int32 dwInstanceID;

            /// <summary>
            /// シーケンスID
            /// </summary>
            public Int32 dwSequenceID;

            /// <summary>
            /// 64ビットの引数
            /// </summary>
            public UInt64 ullArguments;

            /// <summary>
            /// 引数の長さ
            /// </summary>
            public UInt32 cbExtraArgs;
        }

        /// <summary>
        /// Matches the native window procedure signature so the delegate can be handed to Win32 as
        /// a function pointer.
        /// </summary>
        private delegate int WndProcDelegate(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Keeps the delegate reachable while native code holds the pointer made from it. If the
        /// delegate were collected, that pointer would no longer be valid.
        /// </summary>
        private WndProcDelegate _wndProc;
        /// <summary>
        /// The procedure returned during subclassing. It receives forwarded messages and is
        /// restored on dispose.
        /// </summary>
        private IntPtr _oldWndProcPtr;
        private IntPtr _newWndProcPtr;
        /// <summary>
        /// Zero until the server window is found. A nonzero value marks that subclassing has been
        /// done.
        /// </summary>
        private IntPtr _hWndIESERVER;

        /// <summary>
        /// WebBrowserオブジェクトのホストウィンドウのWndProcを元に戻す。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The procedure is restored only on an explicit Dispose, not when disposing is false.
            if (disposing)
            {
                if (IntPtr.Zero != _hWndIESERVER)
                {
                    SetWindowLongAuto(_hWndIESERVER, GWL_WNDPROC, _oldWndProcPtr); // 元のWndProcに戻す
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// マネージコードにサブクラス化したWndProc化
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Until the server window exists, every message retries the search. After that, the
            // early return costs one comparison per message.
            SetWndProc();
            base.WndProc(ref m);
        }

        /// <summary>
        /// ホストウィンドウのWndProc
        /// WM_GESTUREメッセージで、GID_TWOFINGERTAPイベントの場合は捨てる（かえす）。
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        protected virtual int WndProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            if (WM_GESTURE == msg)
            {
                GESTUREINFO gi = new GESTUREINFO();
                gi.cbSize = Marshal.SizeOf(typeof(GESTUREINFO));
                // If GetGestureInfo fails or the ID is any other gesture, the handle is left open
                // and the message goes on to the old procedure.
                if (GetGestureInfo(lParam, ref gi) && GID_TWOFINGERTAP == gi.dwID)
                {
                    // The message is not forwarded, so the handle is closed here. Returning 0
                    // reports the message as handled.
                    CloseGetGestureInfoHandle(lParam);
                    return 0;
                }
            }
            return CallWindowProc(_oldWndProcPtr, hwnd, msg, wParam, lParam);
        }

        private void SetWndProc()
        {
            if (IntPtr.Zero != _hWndIESERVER) return;

            // ホストウィンドウのハンドルを探す
            _hWndIESERVER = IntPtr.Zero;
            IntPtr hWndChild1 = GetWindow(Handle, GW_CHILD);
            if (IntPtr.Zero != hWndChild1)
            {
                // Follows only the first-child chain below this control's first child, never
                // siblings. For Handle → A → B → C, B and C are checked but A is not.
                for (IntPtr hWndChild2 = GetWindow(hWndChild1, GW_CHILD); IntPtr.Zero != hWndChild2; hWndChild2 = GetWindow(hWndChild2, GW_CHILD))
                {
                    StringBuilder sbClassName = new StringBuilder(MAX_CLASSNAME);
                    GetClassName(hWndChild2, sbClassName, sbClassName.Capacity);
                    if (IESERVER == sbClassName.ToString())
                    {
                        _hWndIESERVER = hWndChild2;
                        break;
                    }
                }
            }

            if (IntPtr.Zero != _hWndIESERVER)
            {
                // The delegate is bound to this instance and kept in a field so it is not
                // collected while native code can still call it.
                _wndProc = WndProc; // マネージコードのWndProcに差し替え
                _newWndProcPtr = Marshal.GetFunctionPointerForDelegate(_wndProc);
                // The previous procedure is kept so the callback can forward messages to it and
                // Dispose can restore it.
                _oldWndProcPtr = SetWindowLongAuto(_hWndIESERVER, GWL_WNDPROC, _newWndProcPtr);
            }
        }
    }
}
