/*
 * Reads an INI file encoded as IOUtil.ShiftJIS into one dictionary, keyed by the bracketed section
 * header joined to the key name. Get looks up "[section]" + key and turns a miss into
 * ArgumentException; GetInt and GetDateTime convert what Get returns. Any error while loading is
 * swallowed, so a missing or unreadable file behaves like an empty one.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DataLibrary.Util
{
    /// <summary>
    /// INIファイルの扱いを司るクラス。<br/>
    /// ファイルを開く際、ファイル解析にて例外が発生しても、無視して処理を続行する。
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// 見出しとキー、そしてエントリを格納するタプル。<br/>
        /// 見出しとキーは連結して１つのキーとする。
        /// </summary>
        private Dictionary<string, string> map;

        /// <summary>
        /// 与えられたパス上のファイルを開き、このインスタンスの扱えるデータ構造に変換する。
        /// </summary>
        /// <param name="path">ファイルへのパス</param>
        public IniFile(string path)
        {
            // The map is created before loading, so after a failed load every Get throws
            // ArgumentException instead of NullReferenceException.
            map = new Dictionary<string, string>();
            try
            {
                this.Load(path);
            }
            //Ignore ファイルエラー
            catch (Exception)
            { }
        }

        /// <param name="path">ファイルへのパス</param>
        protected void Load(string path)
        {
            using (StreamReader reader = new StreamReader(path, IOUtil.ShiftJIS))
            {
                string section = "";
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string text = line.Trim();
                    if (text.StartsWith("[") && text.EndsWith("]"))
                    {
                        // The header keeps its brackets, so stored keys look like "[Sec]key",
                        // matching how Get builds its lookup.
                        section = text;
                    }
                    else
                    {
                        int eq = text.IndexOf('=');
                        // Lines without '=' or starting with '=' are skipped, and so are lines
                        // before any header that lack '='. Key-value lines before the first header
                        // are stored with an empty section.
                        if (eq > 0)
                        {
                            string key = text.Substring(0, eq).Trim();
                            // The value is not trimmed. For "[A]" then "b = 1", the key "[A]b"
                            // maps to " 1". A repeated key keeps its last value.
                            string val = text.Substring(eq + 1);
                            map[section + key] = val;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指示された見出しとキーから該当する要素を探し出して返す。
        /// </summary>
        /// <param name="section">INIファイル内での見出し</param>
        /// <param name="key">INIファイル内でのキー</param>
        /// <returns>見つけた結果の文字列として与える。</returns>
        public string Get(string section, string key)
        {
            try
            {
                return map["[" + section + "]" + key];
            }
            catch (KeyNotFoundException)
            {
                throw new ArgumentException(String.Format("指定されたキーが見つかりません: {0}", section + key));
            }
        }
        /// <summary>
        /// 指示された見出しとキーから該当する要素を探し出して返す。
        /// </summary>
        /// <param name="section">INIファイル内での見出し</param>
        /// <param name="key">INIファイル内でのキー</param>
        /// <returns>見つけた結果をIntとして返す。</returns>
        public int GetInt(string section, string key)
        {
            // Convert.ToInt32 throws FormatException or OverflowException if the stored text is
            // not a valid Int32.
            return Convert.ToInt32(this.Get(section, key));
        }

        /// <summary>
        /// 指示された見出しとキーから該当する要素を探し出して返す。
        /// </summary>
        /// <param name="section">INIファイル内での見出し</param>
        /// <param name="key">INIファイル内でのキー</param>
        public DateTime GetDateTime(string section, string key)
        {
            // Parsed with the current culture's date rules; text that will not parse throws
            // FormatException.
            return System.Convert.ToDateTime(this.Get(section, key));
        }
    }
}
