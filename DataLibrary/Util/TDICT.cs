/*
 * Exposes a dictionary-shaped set of members over two type parameters but holds no state: Keys and
 * Values return null, ContainsKey returns false, Count returns 0, and Remove and the indexer
 * setter do nothing.
 */
using System.Collections.Generic;

namespace DataLibrary.Util
{
    public class TDICT<T1, T2>
    {
        public System.Collections.Generic.ICollection<T1> Keys
        {
            get { return null; }
        }

        public System.Collections.Generic.ICollection<T2> Values
        {
            get { return null; }
        }

        public bool ContainsKey(T1 key)
        {
            return false;
        }

        public void Remove(T1 key)
        {
        }

        public int Count
        {
            get { return 0; }
        }

        public T2 this[T1 key]
        {
            set
            { }
        }

    }
}
