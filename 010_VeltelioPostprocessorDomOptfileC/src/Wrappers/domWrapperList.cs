/*
 * A generic list wrapper that keeps its items in a private List<C> and forwards most collection
 * calls to it through the virtual List property. Both the typed IList<C> members and the
 * object-based IList members go through that property, so a subclass that overrides List redirects
 * them all. Object-based calls convert their argument with "as C", so a value of another type
 * becomes null.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    public class domWrapperList<C> : domWrapperBase, IList<C>, IWrapperList
        where C : class
    {
        /// <summary>
        /// Starts empty. The wrapped calls reach it only through List.
        /// </summary>
        private List<C> m_list = new List<C>();
        public domWrapperList()
        {
        }
        /// <summary>
        /// Copies a_items into the backing list in their order. A null a_items makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public domWrapperList(IEnumerable<C> a_items)
        {
            m_list.AddRange(a_items);
        }
        /// <summary>
        /// Virtual so a subclass can supply another list. The members below read List, not m_list.
        /// </summary>
        public virtual List<C> List
        {
            get { return m_list; }
        }
        #region IList<C> Members

        public void AddRange(IEnumerable<C> a_list)
        {
            List.AddRange(a_list);
        }
        public void Sort(Comparison<C> a_comparison)
        {
            List.Sort(a_comparison);
        }
        public int IndexOf(C item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, C item)
        {
            List.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        public C this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public void Add(C item)
        {
            List.Add(item);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(C item)
        {
            return List.Contains(item);
        }

        public void CopyTo(C[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return List.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(C item)
        {
            return List.Remove(item);
        }

        /// <summary>
        /// List&lt;C&gt;.GetEnumerator returns a struct enumerator, which the cast boxes. Changing
        /// the list during enumeration throws InvalidOperationException.
        /// </summary>
        public IEnumerator<C> GetEnumerator()
        {
            return (IEnumerator<C>)List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)List.GetEnumerator();
        }

        #endregion

        #region IList Members

        /// <summary>
        /// Only instances of C are stored, and the call returns their new index: with 3 items
        /// already present, it returns 3. Null and other types are not stored, and the call returns
        /// -1.
        /// </summary>
        public int Add(object value)
        {
            if (value is C)
            {
                List.Add(value as C);
                return List.Count - 1;
            }
            return -1;
        }

        /// <summary>
        /// A value of another type becomes null here, so the search looks for a null entry instead
        /// of throwing.
        /// </summary>
        public bool Contains(object value)
        {
            return List.Contains(value as C);
        }

        public int IndexOf(object value)
        {
            return List.IndexOf(value as C);
        }

        /// <summary>
        /// Values that are not C are skipped without an exception.
        /// </summary>
        public void Insert(int index, object value)
        {
            if (value is C)
            {
                List.Insert(index, value as C);
            }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            List.Remove(value as C);
        }

        /// <summary>
        /// Setting a value that is not C stores null at that index.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                List[index] = value as C;
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
        }

        public bool IsSynchronized
        {
            get { return true; }
        }

        public object SyncRoot
        {
            get { return true; }
        }

        #endregion
    }
}
