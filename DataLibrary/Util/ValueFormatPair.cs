/*
 * Uses the inherited Name as a composite format string and inserts Value at {0} when converted to
 * text. Sorting is still by Value through the inherited CompareTo.
 */
using System;

namespace DataLibrary.Util
{
    /// <summary>
    /// 文字列あればフォーマット的出力ができる
    /// </summary>
    public class ValueFormatPair : ValueNamePair
    {
        /// <summary>
        /// ValueとFormatを指定して作成する。
        /// 
        /// </summary>
        /// <param name="val">生成したい文字列の中に埋め込む値</param>
        /// <param name="fmt">ValueNamePair.Nameがフォーマットを表す文字列</param>
        public ValueFormatPair(object val, string fmt)
            : base(val, fmt)
        {
        }

        /// <summary>
        /// 値しか指定しない場合。
        /// </summary>
        /// <param name="val">生成したい文字列の中に埋め込む値</param>
        public ValueFormatPair(object val)
            : this(val, "{0}")
        {
        }

        /// <summary>
        /// ToString()メソッドが相当の働きをする
        /// </summary>
        public override string ToString()
        {
            // new ValueFormatPair(5, "{0} km") gives "5 km". Braces that are not valid
            // placeholders make String.Format throw FormatException.
            return String.Format(name, val);
        }
    }
}
