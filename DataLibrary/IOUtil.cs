/*
 * Static file-system helpers: path joining, file-name comparison, writers and streams that first
 * create missing parent folders, attribute-clearing delete and copy, recursive directory copy,
 * delete, listing and size, free-space lookup and display, and a shared Shift_JIS encoding.
 * Deletes and copies reset attributes to Normal first so read-only entries do not stop them, and
 * most deletes swallow failures instead of throwing. CopyFiles recurses through itself and
 * CopyFile, while GetDirectories orders folders with the nested CreationTimeComparer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using DataLibrary.Util;

namespace DataLibrary
{
	/// <summary>
	/// システム IO 補助ユーティリティ
	/// </summary>
	public abstract class IOUtil
	{
		/// <summary>
		/// ファイルシステム依存のパス結合
		/// </summary>
		public static string CombinePath(string path1, string path2, params string[] args)
		{
			// Segments are joined left to right, and a rooted later segment discards everything
			// before it, so CombinePath("C:\a", "b", "D:\c") gives "D:\c".
			string s = Path.Combine(path1, path2);
			foreach (string s2 in args)
			{
				s = Path.Combine(s, s2);
			}
			return s;
		}

		/// <summary>
		/// ファイル名、拡張子を除いた部分のファイル名で比較する
		/// </summary>
		/// <param name="path1"></param>
		/// <param name="path2"></param>
		/// <returns></returns>
		public static int CompareFileNameWithoutExtension(string path1, string path2)
		{
			try
			{
                string name1 = Path.GetFileNameWithoutExtension(path1);
                string name2 = Path.GetFileNameWithoutExtension(path2);
                // Culture-sensitive comparison of the bare names, so "a.txt" and "a.dat" compare
                // as equal.
                return name1.CompareTo(name2);
			}
			catch (Exception)
			{
				// Any exception maps to 0, so a failed comparison counts as equal when sorting.
				return 0;
			}
		}

		/// <summary>
		/// ファイル名、拡張子を除いた部分のファイル名で比較する
		/// </summary>
		/// <param name="file1">ファイル１</param>
		/// <param name="file2">ファイル２</param>
		/// <returns></returns>
		public static int CompareFileNameWithoutExtension(FileInfo file1, FileInfo file2)
		{
			return CompareFileNameWithoutExtension(file1.Name, file2.Name);
		}

		/// <summary>
		/// ファイル名、拡張子を含む部分のファイル名で比較する
		/// </summary>
		/// <param name="file1">ファイル１</param>
		/// <param name="file2">ファイル２</param>
		/// <returns></returns>
		public static int CompareFileName(FileInfo file1, FileInfo file2)
		{
			// The extension takes part here, so "a.dat" sorts before "a.txt".
			return string.Compare(file1.Name, file2.Name);
		}

		/// <summary>
		/// ファイルストリームライターを生成(ディレクトリも自動作成)
		/// </summary>
		/// <param name="path">パス</param>
		/// <param name="append">追記</param>
		/// <param name="encoding">エンコーディング</param>
		/// <returns></returns>
		public static StreamWriter CreateStreamWriter(string path, bool append, Encoding encoding)
		{
			try
			{
				// Creates the whole missing parent chain; a failure here is ignored so that the
				// StreamWriter constructor reports any real problem.
				Directory.GetParent(path).Create();
			}
			catch (Exception)
			{
			}
			// With append false an existing file is truncated.
			return new StreamWriter(path, append, encoding);
		}

		/// <summary>
		/// ストリーム作成(ディレクトリも自動作成)
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns></returns>
		public static Stream CreateFile(string path)
		{
			try
			{
				Directory.GetParent(path).Create();
			}
			catch (Exception)
			{
			}
			// File.Create overwrites an existing file; the caller owns the returned stream and
			// must dispose it.
			return File.Create(path);
		}

		/// <summary>
		/// ファイルを削除
		/// </summary>
		/// <param name="path">削除パス</param>
		public static void DeleteFile(string path)
		{
			try
			{
				// Read-only is cleared so Delete can remove the file; a missing path makes
				// SetAttributes throw, which is swallowed, so deleting nothing is silent.
				File.SetAttributes(path, FileAttributes.Normal);
				File.Delete(path);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// ファイルのコピー
		/// </summary>
		/// <param name="from">コピー元ファイルパス</param>
		/// <param name="to">コピー先ファイルパス</param>
		public static void CopyFile(string from, string to)
		{
			File.Copy(from, to, true);
			// Attributes reset to Normal so a copied read-only file can itself be overwritten or
			// deleted later.
			File.SetAttributes(to, FileAttributes.Normal);
		}

		/// <summary>
		/// ディレクトリ再帰的なコピー
		/// </summary>
		/// <param name="sourceDir">コピー元ディレクトリパス</param>
		/// <param name="destDir">コピー先ディレクトリパス</param>
		/// <exception cref="IOException">コピー失敗</exception>
		public static void CopyFiles(string sourceDir, string destDir)
		{
			// A missing source returns silently without creating the destination.
			if (!Directory.Exists(sourceDir))
				return;

			if (!Directory.Exists(destDir))
				Directory.CreateDirectory(destDir);

			// Subfolders are copied depth-first before the files of this folder.
			DirectoryInfo srcDirInfo = new DirectoryInfo(sourceDir);

			// ディレクトリを列挙して再帰的に CopyFiles メソッドを実行して、
			// コピー元ディレクトリ以下に含まれるディレクトリもコピーする
			foreach (DirectoryInfo info in srcDirInfo.GetDirectories())
				CopyFiles(info.FullName, Path.Combine(destDir, info.Name));

			//ファイルのコピー
			foreach (FileInfo fileInfo in srcDirInfo.GetFiles())
			{
				string destFileName = Path.Combine(destDir, fileInfo.Name);
				// File.Copy with overwrite still fails on a read-only target, so an existing
				// destination is made writable and removed first.
				if (File.Exists(destFileName))
				{
					File.SetAttributes(destFileName, FileAttributes.Normal);
					File.Delete(destFileName);
				}
				CopyFile(fileInfo.FullName, destFileName);
			}
		}

		/// <summary>
		/// ファイル名に使用できない文字があるかどうかをチェックする
		/// </summary>
		/// <param name="s">チェックする文字列</param>
		/// <returns>使用可能かどうか(true:使用可能, false:使用不可)</returns>
		public static bool ValidateFileName(string s)
		{
			// Path separators and ':' are in the invalid set, so a name with a folder part is
			// rejected; an empty string passes.
			List<char> invalidChars = new List<char>(Path.GetInvalidFileNameChars());
			for (int i = 0; i < s.Length; i++)
			{
				if (invalidChars.Contains(s[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		///  ディレクトリー名取得(ディレクトリ作成日時の新しい順)
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns></returns>
		public static string[] GetDirectories(string path)
		{
			try
			{
				// Any failure, such as a missing folder or denied access, returns an empty array
				// instead of throwing.
				string[] result = Directory.GetDirectories(path);

				ValueNamePair[] pairs = new ValueNamePair[result.Length];
				for (int i = 0; i < result.Length; i++)
				{
					pairs[i] = new ValueNamePair(Directory.GetCreationTime(result[i]), result[i]);
				}
				// Sorts newest first: folders created at 10:00 and 09:00 come back in that order.
				Array.Sort(pairs, new CreationTimeComparer());
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = pairs[i].Name;
				}

				return result;
			}
			catch (Exception)
			{
				return new string[] {};
			}
		}

		/// <summary>
		/// ディレクトリ自身の削除
		/// </summary>
		/// <param name="path">ディレクトリ名</param>
		public static void DeleteDirectory(string path)
		{
			// A null lockedPaths means no subfolder is protected.
			DeleteDirectory(path, null);
		}

		/// <summary>
		/// ディレクトリ自身の削除
		/// </summary>
		/// <param name="path">ディレクトリ名</param>
		public static void DeleteDirectory(string path, Dictionary<string, object> lockedPaths)
		{
			// Files go first, then subfolders not listed in lockedPaths, then the folder itself;
			// keys must match full paths as Directory.GetDirectories builds them. A kept subfolder
			// leaves its parent non-empty, so that parent's Directory.Delete fails quietly and it
			// stays.
			if (!Directory.Exists(path))
				return;

			// ディレクトリ配下のファイルを削除
			string[] files = Directory.GetFiles(path);
			foreach (string file in files)
			{
				try
				{
					// 読み取りオンリーか何か→削除できなくても無視
					File.SetAttributes(file, FileAttributes.Normal);
					File.Delete(file);
				}
				catch
				{
				}
			}

			// ディレクトリが入っていたらディレクトリ先を削除する
			string[] dirs = Directory.GetDirectories(path);
			foreach (string dir in dirs)
			{
				if (lockedPaths == null || !lockedPaths.ContainsKey(dir))
					DeleteDirectory(dir, lockedPaths);
			}

			// ディレクトリ自身を削除
			try
			{
				// 読み取りオンリーか何か→削除できなくても無視
				File.SetAttributes(path, FileAttributes.Normal);
				Directory.Delete(path);
			}
			catch
			{
			}
		}

		/// <summary>
		/// ディレクトリサイズ再帰的取得
		/// </summary>
		/// <param name="dirInfo">ディレクトリーインフォーメーション</param>
		/// <returns></returns>
		private static long GetDirectorySizeCore(DirectoryInfo dirInfo)
		{
			// Sums file lengths in bytes over the whole tree; access errors propagate to the
			// caller.
			long total = 0;
			foreach (FileInfo fi in dirInfo.GetFiles())
				total += fi.Length;
			foreach (DirectoryInfo di in dirInfo.GetDirectories())
				total += GetDirectorySizeCore(di);
			return total;
		}

		/// <summary>
		/// ドライブ空き容量を取得する
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns>ドライブ空き容量。取得失敗の場合は-1</returns>
		public static long GetFreeDriveSpace(string path)
		{
			try
			{
				// GetFullPath resolves a relative path against the current directory before the
				// drive root is taken; AvailableFreeSpace counts only what the current user may
				// use, and any failure yields -1.
				DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
				return driveInfo.AvailableFreeSpace;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// ドライブ空き容量を数値から表示可能な形式に変換する
		/// </summary>
		/// <param name="n">空き容量 [byte]</param>
		/// <returns>変換後テキスト</returns>
		public static string GetFreeDriveSpaceString(long n)
		{
			// Only above 1024 * 1024 * 1024 bytes are gigabytes shown, truncated to two decimals
			// (1610612736 gives "1.50"); 2621440 gives "2.5" megabytes; exactly 1048576 falls
			// through to "1,048,576 バイト"; zero or the -1 failure value gives "不明".
			if (n > 1024 * 1024 * 1024)
			{
				return string.Format("{0} ギガバイト", (Math.Floor(n / (1024.0 * 1024.0 * 1024.0) * 100) / 100.0).ToString("0.00"));
			}
			else if (n > 1024 * 1024)
			{
				return string.Format("{0} メガバイト", (Math.Floor(n / (1024.0 * 1024.0) * 100) / 100.0).ToString("0.0"));
			}
			else if (n > 0)
			{
				return string.Format("{0} バイト", n.ToString("#,##0"));
			}
			else
			{
				return string.Format("不明");
			}
		}

		/// <summary>
		/// rootの下位ディレクトリにあるすべての
		/// ファイル一覧を取得する
		/// </summary>
		/// <param name="root">ルートディレクトリー</param>
		/// <exception cref="UnauthorizedAccessException">呼び出し元に、必要なアクセス許可がありません。</exception>
		/// <returns></returns>
		public static FileInfo[] GetFiles(DirectoryInfo root)
		{
			// Files from subfolders are listed before the root's own files; an inaccessible folder
			// throws and aborts the whole listing.
			List<FileInfo> allFiles = new List<FileInfo>();

			DirectoryInfo[] subDirs = root.GetDirectories();
			foreach (DirectoryInfo subDir in subDirs)
			{
				FileInfo[] subFiles = GetFiles(subDir);
				foreach (FileInfo subFile in subFiles)
				{
					allFiles.Add(subFile);
				}
			}

			FileInfo[] files = root.GetFiles();
			foreach (FileInfo file in files)
			{
				allFiles.Add(file);
			}

			return allFiles.ToArray();
		}

		/// <summary>
		/// フォルダ配下の検索パターンに一致するファイルを再帰的に取得する
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="searchPattern"></param>
		/// <param name="files"></param>
		public static void GetAllFiles(string folder, string searchPattern, ref System.Collections.ArrayList files)
		{
			// Matching files of this folder are appended before descending; every subfolder is
			// visited whatever the pattern.
			string[] filePaths = Directory.GetFiles(folder, searchPattern);
			files.AddRange(filePaths);

			string[] folderPaths = Directory.GetDirectories(folder);
			foreach (string subFolder in folderPaths)
			{
				GetAllFiles(subFolder, searchPattern, ref files);
			}
		}

		/// <summary>
		/// シフトJIS
		/// </summary>
		public static Encoding ShiftJIS = Encoding.GetEncoding("Shift_JIS");

		class CreationTimeComparer : IComparer<ValueNamePair>
		{
			public int Compare(ValueNamePair x, ValueNamePair y)
			{
				// Arguments are swapped so that a later creation time sorts first; Value holds the
				// DateTime stored by GetDirectories.
				return ((DateTime)y.Value).CompareTo(x.Value);
			}
		}
	}
}
