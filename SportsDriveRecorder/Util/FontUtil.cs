/*
 * Fonts carried in the resources. Each font's bytes are written once to a file under DIR_PATH_FONT
 * and added to a private font collection. Mono's libgdiplus draws such a font but cannot take its
 * height (FontFamilyNotFound), which every control needs; there the font is made by its family name
 * instead, which the system resolves to the installed font of that name or to its default font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// フォントユーティリティクラス
    /// </summary>
    internal static class FontUtil
    {
        /// <summary>読み込んだフォント（リソース名ごと）</summary>
        private static readonly Dictionary<string, PrivateFontCollection> collections = new Dictionary<string, PrivateFontCollection>();

        /// <summary>
        /// Eurostile フォントを取得する
        /// </summary>
        public static Font GetFontEurostile(float size)
        {
            return CreateFont("Eurostile", Resources.Eurostile, size, FontStyle.Regular);
        }

        /// <summary>
        /// Eurostile Bold フォントを取得する
        /// </summary>
        public static Font GetFontEurostileBold(float size)
        {
            return CreateFont("Eurostile_Bold", Resources.Eurostile_Bold, size, FontStyle.Bold);
        }

        /// <summary>
        /// Eurostile Bold Italic フォントを取得する
        /// </summary>
        public static Font GetFontEurostileBoldItalic(float size)
        {
            return CreateFont("Eurostile_Extended", Resources.Eurostile_Extended, size, FontStyle.Bold | FontStyle.Italic);
        }

        /// <summary>
        /// リソースのフォントを作成する
        /// </summary>
        /// <param name="name">リソース名</param>
        /// <param name="data">フォントファイルのデータ</param>
        /// <param name="size">サイズ（ポイント）</param>
        /// <param name="style">スタイル</param>
        private static Font CreateFont(string name, byte[] data, float size, FontStyle style)
        {
            PrivateFontCollection collection;
            lock (collections)
            {
                if (!collections.TryGetValue(name, out collection))
                {
                    Directory.CreateDirectory(CommonConst.DIR_PATH_FONT);
                    string path = FileUtil.CombinePath(CommonConst.DIR_PATH_FONT, name + ".ttf");
                    File.WriteAllBytes(path, data);
                    collection = new PrivateFontCollection();
                    collection.AddFontFile(path);
                    collections[name] = collection;
                }
            }
            FontFamily family = collection.Families[0];

            // フォントファイルに無いスタイルは指定できないため、有るスタイルにする
            foreach (FontStyle candidate in new[] { style, FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic })
            {
                if (family.IsStyleAvailable(candidate))
                {
                    style = candidate;
                    break;
                }
            }

            Font font = new Font(family, size, style);
            try
            {
                if (font.Height > 0)
                {
                    return font;
                }
            }
            catch (ArgumentException)
            {
            }
            font.Dispose();
            return new Font(family.Name, size, style);
        }
    }
}
