/*
 * Gathers small Windows-specific helpers: version data for the running assembly, a probe for the
 * DirectShow VMR9 renderer, string-table lookup, a check of one ffdshow registry value, and a
 * lookup of the foreground window's process. The static constructor runs Init once before any
 * member is used, so the version properties are already set when read. Registry reads go through
 * the native P/Invoke declarations. ffdshowInstallstatus opens a key, RegQueryValue decodes the
 * value's raw bytes by their registry type, and the key is closed before the result is checked.
 */
namespace SportsDriveRecorder.Util
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using DataLibrary.Util;
    using DirectShowLib;
    using SportsDriveRecorder.Const;

    /// <summary>リソースやアプリケーション汎用性クラス</summary>
    internal class AppUtil
    {
        /// <summary>
        /// WOW64オプション
        /// </summary>
        public enum RegWow64Options
        {
            /// <summary>
            /// WOW64オプション無し
            /// </summary>
            None = 0,

            /// <summary>
            /// 64bit
            /// </summary>
            KEY_WOW64_64KEY = 0x0100,

            /// <summary>
            /// 32bit
            /// </summary>
            KEY_WOW64_32KEY = 0x0200,
        }

        /// <summary>
        /// レジストリセキュリティ
        /// </summary>
        public enum RegistryRights
        {
            /// <summary>
            /// 読み込み
            /// </summary>
            ReadKey = 131097,

            /// <summary>
            /// 書き込み
            /// </summary>
            WriteKey = 131078,
        }

        /// <summary>
        /// Predefined root key handles. The values exceed int.MaxValue, so they are cast unchecked
        /// and become negative ints that IntPtr sign-extends, which is how these handles are passed
        /// on 64-bit as well.
        /// </summary>
        public static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
        public static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
        public const int KEY_READ = 131097;
        public const int REG_NONE = 0;
        public const int REG_SZ = 1;
        public const int REG_EXPAND_SZ = 2;
        public const int REG_BINARY = 3;
        public const int REG_DWORD = 4;
        public const int REG_DWORD_BIG_ENDIAN = 5;
        public const int REG_LINK = 6;
        public const int REG_MULTI_SZ = 7;
        public const int REG_RESOURCE_LIST = 8;
        public const int REG_FULL_RESOURCE_DESCRIPTOR = 9;
        public const int REG_RESOURCE_REQUIREMENTS_LIST = 10;
        public const int REG_QWORD = 11;

        /// <summary>アプリケーションAssembly情報</summary>
        private static Assembly appAssembly;

        /// <summary>アプリケーションAssemblyバージョン情報</summary>
        private static FileVersionInfo fileVer;

        /// <summary>アプリケーションAssembly上位バージョン</summary>
        private static int verMajor;

        /// <summary>アプリケーションAssembly下位バージョン</summary>
        private static int verMinor;

        /// <summary>
        /// standard win32 apis
        /// </summary>
        /// <param name="hInstance">0</param>
        /// <param name="uID">string id</param>
        /// <param name="lpBuffer">retval</param>
        /// <param name="nBufferMax">buffer size</param>
        /// <returns>文字数</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        /// <summary>
        /// レジストリキーを開く
        /// </summary>
        /// <param name="hKey">レジストリベースキー</param>
        /// <param name="subKey">レジストリサブキー</param>
        /// <param name="ulOptions">オプション（0）</param>
        /// <param name="samDesired">アクセス権</param>
        /// <param name="hkResult">アクセス結果</param>
        /// <returns>開くのに成功したら0</returns>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(IntPtr hKey, string subKey, int ulOptions, int samDesired, out IntPtr hkResult);

        /// <summary>
        /// レジストリキーの値を取得
        /// </summary>
        /// <param name="hKey">Registry key</param>
        /// <param name="lpValueName">レジストリキー値の名前</param>
        /// <param name="lpReserved">常にNULLでなければならないパラメータ</param>
        /// <param name="lpType">lpdataの型を格 納しているバッファへのポインタ</param>
        /// <param name="lpData">取得データを格納しているバッファへのポインタ</param>
        /// <param name="lpcbData">データバッファの現在のサイズ(バイト単位）を格納しているバッファへのポインター</param>
        /// <returns>結果</returns>
        [DllImport("Advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, IntPtr lpReserved, out int lpType, [Out] byte[] lpData, ref int lpcbData);

        /// <summary>
        /// レジストリ値を列挙
        /// </summary>
        /// <param name="hKey">Registry Key</param>
        /// <param name="dwIndex">取得する値</param>
        /// <param name="lpValueName">レジストリキー値の名前</param>
        /// <param name="lpcValueName">レジストリキー値の長</param>
        /// <param name="lpReserved">Reserved</param>
        /// <param name="lpType">レジストリキー値のタイプ</param>
        /// <param name="lpData">レジストリキー値のデータ</param>
        /// <param name="lpcbData">値のデータ長</param>
        /// <returns>結果</returns>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegEnumValue(
            IntPtr hKey,
            uint dwIndex,
            StringBuilder lpValueName,
            ref uint lpcValueName,
            IntPtr lpReserved,
            IntPtr lpType,
            IntPtr lpData,
            IntPtr lpcbData);

        /// <summary>
        /// レジストリキーを閉じる
        /// </summary>
        /// <param name="hKey">アクセス結果</param>
        /// <returns>閉じるのに成功したら0</returns>
        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(IntPtr hKey);

        /// <summary>
        /// アプリケーションアセンブリを取得
        /// </summary>
        public static Assembly AppAssembly
        {
            get { return appAssembly; }
        }

        /// <summary>
        /// アプリケーションファイルバージョン
        /// </summary>
        public static FileVersionInfo FileVerInfo
        {
            get { return fileVer; }
        }

        /// <summary>
        /// アプリケーションアセンブリメジャーバージョン
        /// </summary>
        public static int FileVersionMajor
        {
            get { return verMajor; }
        }

        /// <summary>
        /// アプリケーションアセンブリマイナーバージョン
        /// </summary>
        public static int FileVersionMinor
        {
            get { return verMinor; }
        }

        /// <summary>
        /// Runs Init exactly once, before the first access to any static member. An exception that
        /// escapes Init here would surface as a TypeInitializationException on every later use of
        /// the class.
        /// </summary>
        static AppUtil()
        {
            Init();
        }

        /// <summary>
        /// DirectX9で得られる機能であるVMR9が使用可能かを調べる
        /// </summary>
        /// <returns>使用可能：true, 使用不可：false</returns>
        public static bool CheckVMR9Supported()
        {
            IBaseFilter vmr9 = null;
            try
            {
                // Creating the COM object is the whole test. If the renderer's class is not
                // registered, the constructor throws and control goes to the catch block.
                vmr9 = (IBaseFilter)new VideoMixingRenderer9();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whatever its type, is logged as a warning and reported as "not
                // supported". It is not passed to the caller.
                new Loggers().Warn(ex.Message);
                return false;
            }
            finally
            {
                if (vmr9 != null)
                {
                    // Releases the probe's COM reference at once so the test leaves no filter
                    // alive. The finally block also runs on the success path, after the true
                    // return value has already been set.
                    if (Marshal.IsComObject(vmr9)) Marshal.ReleaseComObject(vmr9);
                    vmr9 = null;
                }
            }
        }

        /// <summary>
        /// Winodws上で汎用可能なStringの取得
        /// </summary>
        /// <param name="uiStringID">文字ID</param>
        /// <returns>String</returns>
        public static string GetStringResource(uint uiStringID)
        {
            // LoadString fills this builder. The count it returns is ignored, so the result is
            // whatever text was written into the builder.
            StringBuilder sb = new StringBuilder(255);
            LoadString(
                Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]),
                uiStringID,
                sb,
                sb.Capacity + 1);
            return sb.ToString();
        }

        /// <summary>
        /// ffdshowインストール状態判定
        /// </summary>
        /// <returns>bool</returns>
        public static bool ffdshowInstallstatus()
        {
            bool retvalue = false;

            IntPtr hkResult;
            // Adds the 64-bit view flag to read access so the 64-bit registry branch is read even
            // when the process runs as 32-bit.
            int samDesired = KEY_READ | (int)RegWow64Options.KEY_WOW64_64KEY;

            // A non-zero result means the key could not be opened. The method then returns false
            // without querying anything.
            if (RegOpenKeyEx(HKEY_CURRENT_USER, @"SOFTWARE\GNU\ffdshow64", 0, samDesired, out hkResult) == 0)
            {
                int[] regInstall = null;
                try
                {
                    // The value is read as int[] only when it is stored as a DWORD. A missing
                    // value returns null, and a value of another supported type fails the "as"
                    // cast and also gives null. Both cases end in false.
                    regInstall = RegQueryValue(hkResult, "h264") as int[];
                }
                finally
                {
                    // The key is closed even when the query throws. A Win32Exception or
                    // NotSupportedException then still reaches the caller.
                    RegCloseKey(hkResult);
                }
                if (regInstall != null)
                {
                    // Only a DWORD equal to exactly 1 counts as installed. Any other number
                    // returns false.
                    if (regInstall[0] == 1)
                    {
                        retvalue = true;
                    }
                }
            }

            return retvalue;
        }

        /// <summary>
        /// レジストリ値取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        /// <returns>レジストリ値</returns>
        private static object RegQueryValue(IntPtr key, string value)
        {
            return RegQueryValue(key, value, null);
        }

        /// <summary>
        /// レジストリ値取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        /// <param name="defaultValue">初期値</param>
        /// <returns>レジストリ値</returns>
        private static object RegQueryValue(IntPtr key, string value, object defaultValue)
        {
            int hr;
            int type = 0;
            // Starts with a 65000-byte buffer. The loop below repeats the query with a doubled
            // buffer, first 130000 and then 260000 bytes, for as long as the call returns 234.
            // size is reset each time because the call overwrites it.
            int max_length = 65000;
            int size = max_length;
            byte[] _data = new byte[max_length];

            while ((hr = RegQueryValueEx(key, value, IntPtr.Zero, out type, _data, ref size)) == 234)
            {
                max_length *= 2;
                size = max_length;
                _data = new byte[max_length];
            }

            // Result 2 returns the caller's default instead of throwing. The one-argument overload
            // passes null as that default.
            if (hr == 2)
            {
                return defaultValue;
            }

            if (hr != 0)
            {
                // Every other non-zero result is thrown as a Win32Exception that carries the code.
                throw new System.ComponentModel.Win32Exception(hr);
            }

            switch (type)
            {
                case REG_SZ:
                    // size now holds the number of bytes the call wrote, so only that part of the
                    // buffer is decoded as UTF-16.
                    return Encoding.Unicode.GetString(_data, 0, size);

                case REG_MULTI_SZ:
                    List<string> strings = new List<string>();
                    string all = Encoding.Unicode.GetString(_data, 0, size);
                    // Splits the text at each null character. The loop ends at the first empty
                    // entry or when no null is left. For "a\0bc\0\0" it yields ["a", "bc"].
                    for (int start = 0, end = all.IndexOf('\0', start); end > start; start = end + 1, end = all.IndexOf('\0', start))
                    {
                        strings.Add(all.Substring(start, end - start));
                    }

                    return strings.ToArray();

                case REG_DWORD:
                    // A DWORD is read as a little-endian Int32 from the first four bytes and
                    // wrapped in a one-element array, the shape ffdshowInstallstatus expects.
                    return new int[] { BitConverter.ToInt32(_data, 0) };

                // Every type other than string, multi-string and DWORD is rejected, including
                // binary and QWORD.
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// アクティブプロセス
        /// </summary>
        /// <returns>アクティブなプロセス</returns>
        public static Process GetActiveProcess()
        {
            int actProcessId;
            try
            {
                // Gets the foreground window and then the ID of the process that owns it.
                IntPtr result = NativeMethodes.GetForegroundWindow();
                NativeMethodes.GetWindowThreadProcessId(result, out actProcessId);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // user32 の無い環境(Mono/X11)では前面のプロセスは分からないので自プロセスとする
                return Process.GetCurrentProcess();
            }
            // Turns the ID into a Process object.
            return Process.GetProcessById(actProcessId);
        }

        /// <summary>
        /// 静的初期化
        /// </summary>
        private static void Init()
        {
            appAssembly = Assembly.GetExecutingAssembly();
            // Reads the file version resource of the assembly's file on disk.
            fileVer = FileVersionInfo.GetVersionInfo(appAssembly.Location);
            try
            {
                string fileVersion = ResTemplId.FILE_VERSION;
                // Takes the last four characters of the version string as hex pairs. For a string
                // ending in "0A03", major is 10 and minor is 3. A string shorter than four
                // characters or with non-hex digits throws, which sends control to the fallback.
                string major = fileVersion.Substring(fileVersion.Length - 4, 2);
                string minor = fileVersion.Substring(fileVersion.Length - 2, 2);
                verMajor = int.Parse(major, NumberStyles.HexNumber);
                verMinor = int.Parse(minor, NumberStyles.HexNumber);
            }
            catch (Exception ex)
            {
                new Loggers().Warn(ex.Message);
                // The fallback parses the default version string the same way. A failure here is
                // not caught.
                string defaultFileVersion = CommonConst.DEFAULT_FILE_VERSION;
                string major = defaultFileVersion.Substring(defaultFileVersion.Length - 4, 2);
                string minor = defaultFileVersion.Substring(defaultFileVersion.Length - 2, 2);
                verMajor = int.Parse(major, NumberStyles.HexNumber);
                verMinor = int.Parse(minor, NumberStyles.HexNumber);
            }
        }
    }
}
