/*
 * Identifies which firmware target a directory or stream belongs to and carries its version line.
 * The first three characters of ver.txt's first line are a target code, which GetTargetType maps
 * to a TargetType. When ver.txt is absent, the presence of a marker file decides instead.
 * WriteVersionText writes the version line back out as ver.txt in Shift_JIS, the encoding Check
 * reads with.
 */
using DataLibrary.Db.Types;
using DataLibrary.Setting;
using System;
using System.IO;

namespace DataLibrary.Setting.Types
{
	/// <summary>
	/// ファームのバージョン情報クラス
	/// </summary>
	public class VersionInfo
	{
		/// <summary>
		/// 共通ターゲットコード
		/// </summary>
		public static string CommonTargetCode = "103";

		/// <summary>
		/// 12業務ターゲットコード
		/// </summary>
		public static string Gyomu12TargetCode = "104";

		/// <summary>
		/// 旧共通ファームの判定用ファイル名
		/// </summary>
		private const string FILE_FIRMINFO = "FIRMINFO.DAT";

		/// <summary>
		/// 旧12業務ファームの判定用ファイル名
		/// </summary>
		private const string FILE_SETINF = "SETINF.DAT";

		/// <summary>
		/// Fixed at construction. TargetCode and TargetName are derived from it on every read.
		/// </summary>
		private TargetType target;

		/// <summary>
		/// The whole first line of ver.txt when built by Check(StreamReader), or just the bare
		/// target code when built from a target alone.
		/// </summary>
		private string versionString;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VersionInfo(TargetType target, string version)
		{
			this.target = target;
			this.versionString = version;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VersionInfo(TargetType target) : this(target, VersionInfo.GetTargetCode(target))
		{
		}

		/// <summary>
		/// 対象
		/// </summary>
		public TargetType Target => this.target;

		/// <summary>
		/// ターゲットコード
		/// </summary>
		public string TargetCode => VersionInfo.GetTargetCode(this.target);

		/// <summary>
		/// ターゲットコード取得
		/// </summary>
		public static string GetTargetCode(TargetType target)
		{
			// Any other target maps to "XXX". GetTargetType rejects that code, so the round trip
			// throws for such targets.
			return target switch
			{
				TargetType.Common => VersionInfo.CommonTargetCode,
				TargetType.Gyomu12 => VersionInfo.Gyomu12TargetCode,
				_ => "XXX",
			};
		}

		/// <summary>
		/// 対象取得
		/// </summary>
		public static TargetType GetTargetType(string targetCode)
		{
			try
			{
				// A non-matching code, including null, falls through to the ArgumentException
				// below.
				if (VersionInfo.CommonTargetCode == targetCode)
				{
					return TargetType.Common;
				}
				if (VersionInfo.Gyomu12TargetCode == targetCode)
				{
					return TargetType.Gyomu12;
				}
			}
			catch (Exception)
			{
			}
			throw new ArgumentException(string.Format("未定義の向け先番号です: {0}", targetCode));
		}

		/// <summary>
		/// ターゲット名称
		/// </summary>
		public string TargetName => VersionInfo.GetTargetName(this.target);

		/// <summary>
		/// ターゲット名称取得
		/// </summary>
		public static string GetTargetName(TargetType target)
		{
			switch (target)
			{
				case TargetType.Common:
					// Both names are returned only when FormUtil.AppTarget is Common. Otherwise
					// every target gets the unknown-target text.
					if (FormUtil.AppTarget == AppTarget.Common)
					{
						return "G300";
					}
					break;
				case TargetType.Gyomu12:
					if (FormUtil.AppTarget == AppTarget.Common)
					{
						return "G400";
					}
					break;
			}
			return "不明な向け先";
		}

		/// <summary>
		/// バージョン情報
		/// </summary>
		public string VersionString => this.versionString;

		/// <summary>
		/// ver.txt 出力
		/// </summary>
		public void WriteVersionText(string dir)
		{
			string path = IOUtil.CombinePath(dir, "ver.txt");
			using (StreamWriter streamWriter = IOUtil.CreateStreamWriter(path, false, IOUtil.ShiftJIS))
			{
				TextWriter textWriter = TextWriter.Synchronized(streamWriter);
				// Writes the single line that Check(StreamReader) later reads back as the version.
				textWriter.WriteLine(this.versionString);
			}
		}

		/// <summary>
		/// ビット値から G値に変換する
		/// </summary>
		public double BinaryToGValue(int bits)
		{
			// A zero input returns 0 without the division.
			if (bits == 0)
			{
				return 0;
			}
			return bits / CommonConst.G_VALUE_MUL;
		}

		/// <summary>
		/// ディレクトリからファーム情報を判別 (ver.txt があればそれで判別， なければ 旧バージョンファームで判断する)
		/// </summary>
		public static VersionInfo Check(string dir)
		{
			// Checks in order: ver.txt if present, then FIRMINFO.DAT for Common, then SETINF.DAT
			// for Gyomu12.
			string fileName = IOUtil.CombinePath(dir, "ver.txt");
			try
			{
				if (File.Exists(fileName))
				{
					using (StreamReader reader = new StreamReader(fileName, IOUtil.ShiftJIS))
					{
						return VersionInfo.Check(reader);
					}
				}
				else
				{
					fileName = IOUtil.CombinePath(dir, FILE_FIRMINFO);
					if (File.Exists(fileName))
					{
						return new VersionInfo(TargetType.Common);
					}
					fileName = IOUtil.CombinePath(dir, FILE_SETINF);
					if (!File.Exists(fileName))
					{
						throw new ArgumentException("バージョン情報が不明です。");
					}
					return new VersionInfo(TargetType.Gyomu12);
				}
			}
			catch (Exception)
			{
				// Any failure above lands here, including an unreadable or invalid ver.txt and the
				// throw when neither marker file exists. The SETINF.DAT check is repeated, so with
				// no marker files the ArgumentException is thrown again.
				fileName = IOUtil.CombinePath(dir, FILE_SETINF);
				if (!File.Exists(fileName))
				{
					throw new ArgumentException("バージョン情報が不明です。");
				}
				return new VersionInfo(TargetType.Gyomu12);
			}
		}

		/// <summary>
		/// ストリームからファーム情報判別 ( ver.txt でのみ判別可能)
		/// </summary>
		public static VersionInfo Check(Stream stream)
		{
			// Disposing the StreamReader also disposes the caller's stream.
			using (StreamReader reader = new StreamReader(stream, IOUtil.ShiftJIS))
			{
				return VersionInfo.Check(reader);
			}
		}

		/// <summary>
		/// ストリームからファーム情報判別 ( ver.txt からのみ判別可能)
		/// </summary>
		public static VersionInfo Check(StreamReader reader)
		{
			// Only the first line is read. An empty stream or a line shorter than three characters
			// is rejected.
			string text = reader.ReadLine();
			if (text == null || text.Length < 3)
			{
				throw new ArgumentException("バージョン情報が不明です。");
			}
			// For example, the line "103…" yields Common, with the full line kept as the version
			// string.
			return new VersionInfo(VersionInfo.GetTargetType(text.Substring(0, 3)), text);
		}
	}
}
