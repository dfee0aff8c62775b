// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPortal.Vegas
{
    // Base of every collection: enumerates a snapshot, so callers may add and remove while looping.
    public abstract class ItemList<T> : ICollection, IEnumerable<T> where T : class
    {
        internal readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }
        public bool Contains(T item) { return items.Contains(item); }
        public int IndexOf(T item) { return items.IndexOf(item); }

        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)items.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items.ToArray()).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }

        internal void SortBy(Func<T, Timecode> key)
        {
            var sorted = items.OrderBy(key).ToList();   // stable
            items.Clear();
            items.AddRange(sorted);
        }
    }
}
