/*
 * Gathers static helpers for the Windows Forms application: removing a form's close command,
 * filtering database target types by the static AppTarget setting, a named mutex that refuses a
 * second instance, launching the migration tool, host name and address lookup, a host-name lock
 * file, and two string checks. CheckPreviousInstance keeps its mutex in a static field so that
 * ReleaseMutex can close it later. LockFile and UnlockFile share one format: the first line of the
 * lock file is the host name of the machine holding it, written and read as Shift_JIS through
 * IOUtil.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Management;

namespace DataLibrary
{
    /// <summary>
    /// フォーム補助ユーティリティ
    /// </summary>
    public abstract class FormUtil
    {
        /// <summary>
        /// フォームからコントロール[x]ボタンを除外する
        /// </summary>
        /// <param name="form">除外元フォーム</param>
        public static void RemoveControlBoxClose(Form form)
        {
            // GetSystemMenu with bRevert 0 returns the form's current window menu for editing, and
            // removing SC_CLOSE by command leaves the other entries in place; reading form.Handle
            // creates the window handle if it does not exist yet.
            API.RemoveMenu(API.GetSystemMenu(form.Handle, 0), API.SC_CLOSE, API.MF_BYCOMMAND);
        }

		/// <summary>
		/// アプリケーション二重起動防止ミューテックスインスタンス
		/// </summary>
		static System.Threading.Mutex startupMutex;

        /// <summary>
        /// アプリケーションの対象
        /// </summary>
        public static AppTarget AppTarget;

        /// <summary>
        /// Excelの起動確認をした時の合否を格納（永続版）
        /// C0092 リクエストNo.2
        /// </summary>
        private static bool bGetExcelCheck = false;

        /// <summary>
        /// Excelの起動確認をした時の合否を格納（永続版）
        /// C0092 リクエストNo.2
        /// </summary>
        public static bool GetExcelCheck
        {
            get { return bGetExcelCheck; }
        }

		/// <summary>
		/// AppTargetを返す
		/// </summary>
		public static string AppTargetDir
		{
			get { return AppTarget.ToString(); }
		}

        /// <summary>
        /// AppTargetに応じたデフォルトのTargetTypeを返す
        /// </summary>
        public static Db.Types.TargetType DefaultTargetType
        {
            get { return Db.Types.TargetType.Gyomu12; }
        }

        /// <summary>
        /// AppTargetに対応したTargetTypeの配列を返す
        /// </summary>
        public static Db.Types.TargetType[] GetAppropriateTargetTypes()
        {
            // Common and any unlisted value both allow Common and Gyomu12; only Gyomu12Only
            // narrows the list to Gyomu12. A new array is built on each call.
            switch (AppTarget)
            {
                case AppTarget.Common:
                    return new Db.Types.TargetType[] 
                    { 
                        Db.Types.TargetType.Common, Db.Types.TargetType.Gyomu12 
                    };
                case AppTarget.Gyomu12Only:
                    return new Db.Types.TargetType[] 
                    { 
                        Db.Types.TargetType.Gyomu12
                    };
                default:
                    return new Db.Types.TargetType[]
                    {
                        Db.Types.TargetType.Common, Db.Types.TargetType.Gyomu12
                    };
            }
        }

        /// <summary>
        /// Targettype が 現在のアプリケーションの対象 かを判定する
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsAppropriateTarget(Db.Types.TargetType target)
        {
            // Linear search over the allowed list; for example Common is rejected only while
            // AppTarget is Gyomu12Only.
            foreach (var t in GetAppropriateTargetTypes())
                if (t == target) return true;
            return false;
        }

        #region ----- アプリケーション多重起動を防ぐメソッド群(Link H6)-----

        /// <summary>
        /// データべースのマイグレーションを行なうツールを起動する
        /// </summary>
        public static void ExecuteMigrationTool()
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            // Runs RestoreTool.exe from the application's startup folder with the argument migrate
            // and returns without waiting for it.
            psi.FileName = IOUtil.CombinePath(Application.StartupPath, "RestoreTool.exe");
            psi.Arguments = "migrate";
            System.Diagnostics.Process.Start(psi);
        }

        public static void CheckPreviousInstance()
        {
            // The mutex is created without initial ownership, and WaitOne with a zero timeout
            // tries to take it without blocking; if another process holds the mutex named startup,
            // it returns false and startup is refused.
            startupMutex = new System.Threading.Mutex(false, "startup");
            if (!startupMutex.WaitOne(0, false))
            {
                throw new ApplicationStartupException("すでにアプリケーションを起動中です。");
            }
        }

        public static void ReleaseMutex()
        {
            try
            {
                // Calling this before CheckPreviousInstance does nothing, and any exception while
                // closing is swallowed so shutdown continues.
                if (startupMutex != null)
                {
                    startupMutex.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// アカウント制御
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <returns>成功失敗判定</returns>
        public static bool AdminAuth(IWin32Window owner)
        {
			return true;
        }
        #endregion ----- アプリケーションの起動明記(Link H6) ここまで -----

		/// <summary>
		/// ホスト名を取得
		/// </summary>
		/// <returns></returns>
		public static string GetHostName()
		{
			return System.Net.Dns.GetHostName();
		}

		/// <summary>
		/// このサーバのIPアドレスを文字列で取得
		/// </summary>
		/// <returns></returns>
		public static string GetIPAddress()
		{
			string ips = "";
			// Every address of the local host is appended followed by a space, so two addresses
			// give "x y " with a trailing space, and none gives an empty string.
			foreach (System.Net.IPAddress a in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
			{
				ips = ips + a.ToString() + " ";
			}
			return ips;
		}

		/// <summary>
		/// 指定したパスにPC名でロックする
		/// </summary>
		/// <param name="path">ロックするファイルパス</param>
		/// <exception cref="ExclusionException">ロック中に実行した場合</exception>
		private static void LockFile(string path)
		{
			LockFile(path, true);
		}

		/// <summary>
		/// 指定したパスにPC名でロックする
		/// </summary>
		/// <param name="path">ロックするファイルパス</param>
		/// <exception cref="ExclusionException">ロック中に実行した場合</exception>
		private static void LockFile(string path, bool checkTerminal)
		{
			string hostName = GetHostName();

			// An existing lock file blocks the caller unless checkTerminal is set and its first
			// line equals this host name, which lets the same machine lock again; without
			// checkTerminal any existing file throws ExclusionException.
			if (File.Exists(path))
			{
				// 自身がロックしていなければ、違う端末でロック中
				if (checkTerminal)
				{
					using (StreamReader sr = new StreamReader(path, IOUtil.ShiftJIS))
					{
						string terminalName = sr.ReadLine();
						if (!hostName.Equals(terminalName))
						{
							throw new ExclusionException(string.Format("この機能は他のパソコン端末で使用中です: {0}", terminalName));
						}
					}
				}
				else
				{
					throw new ExclusionException(string.Format("この機能は現在使用中です"));
				}
			}
			else
			{
				// No lock file yet: create it, with any missing folders, and write this host name
				// as its only line.
				using (StreamWriter sw = IOUtil.CreateStreamWriter(path, false, IOUtil.ShiftJIS))
				{
					sw.WriteLine(hostName);
					sw.Flush();
				}
			}
		}

		/// <summary>
		/// 指定したパスを自PC名のロックを解除する
		/// </summary>
		/// <param name="path">解除するロックファイル</param>
		private static void UnlockFile(string path)
		{
			string hostName = GetHostName();
			try
			{
				if (File.Exists(path))
				{
					bool locked = false;
					//ロックファイルから接続先チェック
					using (StreamReader reader = new StreamReader(path, IOUtil.ShiftJIS))
					{
						string terminalName = reader.ReadLine();
						// The file is deleted only when its first line matches this host name, so
						// a lock held by another machine stays; every error is ignored.
						locked = (hostName.Equals(terminalName));
					}
					if (locked)
					{
						File.SetAttributes(path, FileAttributes.Normal);
						File.Delete(path);
					}
				}
			}
			catch (System.Exception)
			{
				//何もしない
			}
		}

        /// <summary>
        /// C0289　リモートOpenで使用
        /// 半角文字禁止の処理を拡充
        /// 引数(checkstr)って値が半角文字の場合はtrue、全角文字が含まれている場合はfalseを返す。
        /// 引数(checkstr)空文字列の場合は、trueを返す。
        /// </summary>
        /// <param name="checkstr">チェックしたい文字列を渡す</param>
        /// <returns>戻り値（bool）</returns>
        public static bool isOneByteChar(string checkstr)
        {
            // Code page 932 encodes half-width characters in one byte and full-width ones in two,
            // so counts match only when every character is one byte: "ab" gives 2 bytes for 2
            // characters (true), "aあ" gives 3 for 2 (false).
            return (Encoding.GetEncoding(932).GetBytes(checkstr).Length == checkstr.Length);
        }

        /// <summary>
        /// C0339 IPのPortチェックを追加
        /// 数字かどうか
        /// 引数(checkstr)って値が数字の場合はtrue、数字以外の場合のfalseを返す。
        /// </summary>
        /// <param name="checkstr">チェックしたい文字列を渡す</param>
        /// <returns>戻り値（bool）</returns>
        public static bool CheckInteger(string checkstr)
        {
            int ret;
            // TryParse accepts an optional sign and surrounding spaces but fails on empty text,
            // decimals or values beyond Int32 such as "3000000000".
            if (int.TryParse(checkstr, out ret))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// アプリケーション起動エラー
        /// </summary>
        public class ApplicationStartupException : Exception
        {
            /// <summary>
            /// エラーコード
            /// </summary>
            public int errorcode;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="s"></param>
            public ApplicationStartupException(string s) : base(s)
            {
                errorcode = 0;
            }
        }
	}
}
