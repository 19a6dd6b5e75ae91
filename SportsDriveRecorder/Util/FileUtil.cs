/*
 * File helpers of the viewer: paths, temporary files and folders, and the card's naming rules. A
 * chapter file on the card is named m + 16 digits (or 12 digits _ 4 digits) + .MP4, and the records
 * of the DAT files hold the same 16 digits: the first 12 (YYMMDDhhmmss) name the trip and the last 4
 * are the chapter's number within it (oiban, 1 to 9999). A name of neither form has no trip name
 * and oiban 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using SportsDriveRecorder.Const;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ファイル操作ユーティリティクラス
    /// </summary>
    internal static class FileUtil
    {
        /// <summary>拡張子(DAT)</summary>
        public const string EXTENSION_DAT = ".dat";
        /// <summary>拡張子(MP4)</summary>
        public const string EXTENSION_MP4 = ".mp4";
        /// <summary>拡張子(テキスト)</summary>
        public const string EXTENSION_TXT = ".txt";

        /// <summary>
        /// パスを結合する
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            return DataLibrary.IOUtil.CombinePath(path1, path2);
        }

        /// <summary>
        /// パスをフォルダとファイル名に分ける（フォルダのパスならファイル名は空）
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="dirPath">フォルダのパス</param>
        /// <param name="fileName">ファイル名</param>
        public static void GetFileName(string path, out string dirPath, out string fileName)
        {
            if (string.IsNullOrEmpty(path) || Directory.Exists(path))
            {
                dirPath = path ?? string.Empty;
                fileName = string.Empty;
                return;
            }
            dirPath = Path.GetDirectoryName(path) ?? string.Empty;
            fileName = Path.GetFileName(path);
        }

        /// <summary>
        /// ファイル名に使用できない文字が無いか（true:使用可能）
        /// </summary>
        public static bool CheckInvalidFileName(string name)
        {
            return DataLibrary.IOUtil.ValidateFileName(name);
        }

        /// <summary>
        /// 拡張子が一致するか（大文字小文字を区別しない）
        /// </summary>
        public static bool ExtensionEquals(string path, string extension)
        {
            return string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// フォルダ（ファイルのパスならそのフォルダ）にある動画ファイルのリストを取得する。
        /// 直下と move[数字] フォルダ内の、カードの命名規則に合う MP4 ファイルが対象。
        /// </summary>
        /// <param name="path">フォルダまたはファイルのパス</param>
        /// <returns>動画ファイルのパスのリスト</returns>
        public static List<string> GetMoveFiles(string path)
        {
            List<string> result = new List<string>();
            GetFileName(path, out string dirPath, out string fileName);
            if (!Directory.Exists(dirPath))
            {
                return result;
            }

            foreach (string file in Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories))
            {
                string subPath = file.Substring(dirPath.Length).TrimStart(Path.DirectorySeparatorChar)
                    .Replace(Path.DirectorySeparatorChar, '\\');
                bool inFolder = !subPath.Contains("\\")
                    || Regex.IsMatch(subPath, CommonConst.PATTERN_MOVE_REGEX_DIR, RegexOptions.IgnoreCase);
                if (inFolder && ExtensionEquals(file, EXTENSION_MP4) && GetOiban(file) != 0)
                {
                    result.Add(file);
                }
            }
            return result;
        }

        /// <summary>
        /// トリップ名（YYMMDDhhmmss）を取得する。命名規則に合わなければ空文字。
        /// </summary>
        /// <param name="path">動画ファイルのパス、または記録時ファイル名</param>
        public static string GetTripName(string path)
        {
            string info = GetMoveInfo(path);
            return info == null ? string.Empty : info.Substring(0, 12);
        }

        /// <summary>
        /// おいばん（トリップ内のチャプター番号）を取得する。命名規則に合わなければ 0。
        /// </summary>
        /// <param name="path">動画ファイルのパス、または記録時ファイル名</param>
        public static int GetOiban(string path)
        {
            string info = GetMoveInfo(path);
            return info == null ? 0 : int.Parse(info.Substring(12, 4));
        }

        /// <summary>
        /// ファイル名から16桁の情報（トリップ名12桁＋おいばん4桁）を取り出す
        /// </summary>
        private static string GetMoveInfo(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            // 記録時ファイル名は 0 埋めの場合があるため Path は使わない
            string name = path.TrimEnd('\0', ' ');
            name = name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1);

            Match match = Regex.Match(name, CommonConst.PATTERN_MOVE_REGEX_FILE, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                return match.Value.Substring(1, 16);
            }
            match = Regex.Match(name, CommonConst.PATTERN_MOVE_REGEX_FILE2, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                return match.Value.Substring(0, 12) + match.Value.Substring(13, 4);
            }
            int dot = name.LastIndexOf('.');
            match = Regex.Match(dot < 0 ? name : name.Substring(0, dot), "^" + CommonConst.PATTERN_MOVE_REGEX_INFO + "$");
            return match.Success ? match.Value : null;
        }

        /// <summary>
        /// ファイルをロックせずに画像を読み込む
        /// </summary>
        public static Image CreateImage(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// ファイルを関連付けられたアプリケーションで開く
        /// </summary>
        public static void CreateProcess(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// 一時フォルダの下に新しいフォルダを作成する
        /// </summary>
        /// <returns>作成したフォルダのパス</returns>
        public static string CreateTempFolder()
        {
            string path = CombinePath(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// フォルダに内容を書いた一時ファイルを作成する
        /// </summary>
        /// <param name="encoding">文字コード</param>
        /// <param name="dirPath">作成先フォルダ</param>
        /// <param name="contents">内容</param>
        /// <returns>作成したファイルのパス</returns>
        public static string CreateTempFile(Encoding encoding, string dirPath, string contents)
        {
            Directory.CreateDirectory(dirPath);
            string path = CombinePath(dirPath, Path.GetRandomFileName());
            File.WriteAllText(path, contents, encoding);
            return path;
        }

        /// <summary>
        /// ファイルを１つだけ格納した一時ZIPファイルを作成する
        /// </summary>
        /// <param name="srcPath">格納するファイル</param>
        /// <param name="dirPath">作成先フォルダ</param>
        /// <param name="entryName">ZIP内のファイル名</param>
        /// <returns>作成したZIPファイルのパス</returns>
        public static string CreateTempArchiveFile(string srcPath, string dirPath, string entryName)
        {
            Directory.CreateDirectory(dirPath);
            string path = CombinePath(dirPath, Path.GetRandomFileName());
            using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(srcPath, entryName);
            }
            return path;
        }

        /// <summary>
        /// ファイルを移動する（移動先にあれば上書き）
        /// </summary>
        public static void Move(string src, string dst)
        {
            if (File.Exists(dst))
            {
                DataLibrary.IOUtil.DeleteFile(dst);
            }
            File.Move(src, dst);
        }
    }
}
