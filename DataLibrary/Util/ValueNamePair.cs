/*
 * Pairs an arbitrary value with a display name, so ToString shows the name while sorting uses the
 * value. It can therefore be placed directly in list controls and sorted by value.
 */
using System;
using Controls;

namespace DataLibrary.Util
{
    /// <summary>
    /// Name/Valueの格納クラス
    /// </summary>
    public class ValueNamePair : IComparable, IValueNamePair
    {
        protected object val;
        protected string name;


        public object Value
        {
            get { return this.val; }
            set { this.val = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Name/Valueの格納クラスコンストラクタ
        /// </summary>
        public ValueNamePair(object val, string name)
        {
            this.Value = val;
            this.Name = name;
        }
        /// <summary>
        /// Name/Valueをコンボボックスの表示に使うとき
        /// <code>
        /// comboBox1.DisplayMember = "Name";
        /// comboBox1.ValueMember = "Value";
        /// </code>
        /// とすると、特別に扱う必要はなくなります。
        /// </summary>
        /// <returns>nameを返す。nameが文字列以外のときは使わないでください。</returns>
        public override string ToString()
        {
            // Returns Name unchanged, which is null if no name was given.
            return this.Name;
        }

        #region IComparable メンバ

        /// <summary>
        /// Compares by Value only, never by Name. obj must be a ValueNamePair and this Value must
        /// implement IComparable, or the casts throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {

            ValueNamePair af = (ValueNamePair)obj;

            return ((IComparable)this.Value).CompareTo(af.Value);
        }

        #endregion
    }
}
