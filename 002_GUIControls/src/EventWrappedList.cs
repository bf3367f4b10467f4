/*
 * Wraps another IList<T> and forwards every read and write to it, raising events after each change
 * made through the wrapper. Each mutating member first changes the base list, then raises its
 * specific event (ItemAdded, ItemRemoved, ItemReplaced or ListCleared), then ListModified. If the
 * base list throws, no event is raised. Changes made directly on the base list, bypassing the
 * wrapper, raise nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GUI_Controls
{
    public class EventWrappedList<T> : IList<T>
    {
        /// <summary>
        /// Handlers receive the wrapper itself as the list argument, not the base list.
        /// </summary>
        public delegate void ListChanged1ObjDelegate(IList<T> list, T obj);
        public delegate void ListChanged2ObjDelegate(IList<T> list, T previous, T current);
        public delegate void ListChangedXobjDelegate(IList<T> list);

        /// <summary>
        /// Held by reference, so whoever supplied the list still sees, and can make, the same
        /// changes.
        /// </summary>
        private IList<T> i_listBaseList;

        public EventWrappedList() : this(new List<T>()) { }
        public EventWrappedList(IList<T> baseList)
        {
            i_listBaseList = baseList;
        }

        /// <summary>
        /// Each event keeps its handlers in a private delegate field; null means no handler is
        /// attached, which the raising code checks before calling.
        /// </summary>
        private ListChanged1ObjDelegate itemAdded;
        public event ListChanged1ObjDelegate ItemAdded
        {
            add { itemAdded += value; }
            remove { itemAdded -= value; }
        }

        private ListChanged1ObjDelegate itemRemoved;
        public event ListChanged1ObjDelegate ItemRemoved
        {
            add { itemRemoved += value; }
            remove { itemRemoved -= value; }
        }

        private ListChanged2ObjDelegate itemReplaced;
        public event ListChanged2ObjDelegate ItemReplaced
        {
            add { itemReplaced += value; }
            remove { itemReplaced -= value; }
        }

        private ListChangedXobjDelegate listCleared;
        public event ListChangedXobjDelegate ListCleared
        {
            add { listCleared += value; }
            remove { listCleared -= value; }
        }

        private ListChangedXobjDelegate listModified;
        public event ListChangedXobjDelegate ListModified
        {
            add { listModified += value; }
            remove { listModified -= value; }
        }

        #region IList<T> Members

        public int IndexOf(T item)
        {
            return i_listBaseList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            i_listBaseList.Insert(index, item);
            if (itemAdded != null) itemAdded(this, item);
            if (listModified != null) listModified(this);
        }

        public void RemoveAt(int index)
        {
            // The item is read before removal so ItemRemoved can report it; an out-of-range index
            // throws here, before anything changes.
            T t = i_listBaseList[index];
            i_listBaseList.RemoveAt(index);
            if (itemRemoved != null) itemRemoved(this, t);
            if (listModified != null) listModified(this);
        }

        public T this[int index]
        {
            get { return i_listBaseList[index]; }
            set
            {
                // The old item is captured first so ItemReplaced gets both the previous and the
                // new value; the event fires even when the two are equal.
                T t = i_listBaseList[index];
                i_listBaseList[index] = value;
                if (itemReplaced != null) itemReplaced(this, t, value);
                if (listModified != null) listModified(this);
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            i_listBaseList.Add(item);
            if (itemAdded != null) itemAdded(this, item);
            if (listModified != null) listModified(this);
        }

        public void Clear()
        {
            i_listBaseList.Clear();
            // Clear reports one ListCleared, not an ItemRemoved per element, and fires even if the
            // list was already empty.
            if (listCleared != null) listCleared(this);
            if (listModified != null) listModified(this);
        }

        public bool Contains(T item)
        {
            return i_listBaseList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            i_listBaseList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return i_listBaseList.Count; }
        }

        public bool IsReadOnly
        {
            get { return i_listBaseList.IsReadOnly; }
        }

        public bool Remove(T item)
        {
            // Events fire only when the base list reports that something was removed; a missing
            // item just returns false.
            bool b = i_listBaseList.Remove(item);
            if (b && itemRemoved != null) itemRemoved(this, item);
            if (b && listModified != null) listModified(this);
            return b;
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return i_listBaseList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return i_listBaseList.GetEnumerator();
        }

        #endregion
    }
}
