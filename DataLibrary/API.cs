/*
 * Exposes Win32 functions from user32, gdi32, shell32 and kernel32 through P/Invoke, with
 * constants some of them take or return, as static members of an abstract class so they are called
 * without an instance. FormUtil combines GetSystemMenu, RemoveMenu, SC_CLOSE and MF_BYCOMMAND to
 * take the close command off a form's window menu.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DataLibrary
{
    public abstract class API
    {
        [DllImport("USER32.DLL")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        /// <summary>
        /// With MF_BYCOMMAND, nPosition is read as a command identifier such as SC_CLOSE rather
        /// than as a zero-based menu position.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

        public static uint SC_CLOSE = 0xF060;
        public static uint MF_BYCOMMAND = 0x00000000;

        [DllImport("gdi32.dll", EntryPoint = "BitBlt", ExactSpelling = true, SetLastError = true)]
        private static extern int BitBltNative(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Forwards to the native call unchanged and only widens its int result to long; a zero
        /// result means the copy failed.
        /// </summary>
        public static long BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, int dwRop)
        {
            return BitBltNative(hObject, nXDest, nYDest, nWidth, nHeight, hObjSource, nXSrc, nYSrc, dwRop);
        }

		[DllImport("shell32.dll")]
        public static extern uint SHFormatDrive(IntPtr hwnd, uint drive, uint fmtID, uint options);

		/// <summary>
		/// SHFMT_ID_DEFAULT is passed as fmtID; the three values after it are compared against what
		/// SHFormatDrive returns.
		/// </summary>
		public static uint SHFMT_ID_DEFAULT = 0xFFFF;
		public static uint SHFMT_ERROR = 0xFFFFFFFF;
		public static uint SHFMT_CANCEL = 0xFFFFFFFE;
		public static uint SHFMT_NOFORMAT = 0xFFFFFFFD;

        /// <summary>
        /// The StringBuilder passed as lpReturnedString needs a capacity of at least nSize
        /// characters.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(
            string lpAppName, 
            string lpKeyName, 
            string lpDefault, 
            System.Text.StringBuilder lpReturnedString, 
            uint nSize, 
            string lpFileName);

        /// <summary>
        /// Bound to the ANSI entry point, so the value arrives as raw bytes in the system code
        /// page; nSize must not exceed the array length.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileStringA")]
        public static extern uint GetPrivateProfileStringByByteArray(string lpAppName,
            string lpKeyName,
            string lpDefault,
            byte[] lpReturnedString,
            uint nSize,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);


        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("User32.DLL")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("User32.DLL")]
		public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
	}
}
