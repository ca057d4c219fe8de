/*
 * Wraps a List<T> as an ordered buffer that can grow from either end. A single-item insert that
 * pushes Count above MaxSize trims the opposite end. First and Last do not throw on an empty list
 * but return a new T, which is why T needs a parameterless constructor. The default bounds are
 * int.MinValue and int.MaxValue, so nothing is trimmed unless MaxSize is changed.
 */
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.GeneralControls 
{
    public class uicOutputDataList<T> : System.Collections.Generic.IEnumerable<T> where T : new()
    {
        public uicOutputDataList() : this(int.MinValue, int.MaxValue)
        {}

        public uicOutputDataList(IEnumerable<T> a_list) : this(int.MinValue, int.MaxValue)
        {
            // Copies the given sequence into a fresh list and keeps the unbounded size limits.
            m_list = new List<T>(a_list);
        }

        List<T> m_list = new List<T>();
        
        public uicOutputDataList(int a_minSize, int a_maxSize) 
        {
            m_minSize = a_minSize;
            m_maxSize = a_maxSize;
        }

        /// <summary>
        /// Adds at index 0 and drops the last item on overflow; with MaxSize 3, inserting d into
        /// [a, b, c] gives [d, a, b].
        /// </summary>
        public virtual void InsertToStart(T a_obj)
        {
            m_list.Insert(0, a_obj);

            if (Count > this.MaxSize)
            {
                RemoveFromEnd();
            }
        }

        /// <summary>
        /// Each item goes to the front in turn, so the range ends up reversed: inserting [x, y]
        /// into [a] gives [y, x, a].
        /// </summary>
        public void InsertRangeToStart(IEnumerable<T> a_range)
        {
            foreach (T item in a_range)
            {
                InsertToStart(item);
            }
        }

        /// <summary>
        /// Appends the whole sequence without checking MaxSize, unlike the single-item overload
        /// below.
        /// </summary>
        public virtual void InsertToEnd(IEnumerable<T> a_list)
        {
            m_list.AddRange(a_list);
        }

        /// <summary>
        /// Adds at the end and drops the first item on overflow, so the list keeps the newest
        /// MaxSize items.
        /// </summary>
        public virtual void InsertToEnd(T a_obj)
        {
            m_list.Add(a_obj);

            if (Count > this.MaxSize)
            {
                RemoveFromStart();
            }
        }

        public void InsertRangeToEnd(IEnumerable<T> a_range)
        {
            foreach (T item in a_range)
            {
                InsertToEnd(item);
            }
        }

        public void RemoveFromEnd()
        {
            // Both end removals do nothing on an empty list instead of throwing.
            if (this.Empty)
            {
                return;
            }

            m_list.RemoveAt(Count - 1);
            
        }

        public void RemoveFromStart()
        {
            if (this.Empty)
            {
                return;
            }
            
            m_list.RemoveAt(0);
           
        }
     
        public bool Empty
        {
            get
            {
                return Count == 0;
            }
        }

        public void Clear()
        {
            m_list.Clear();
        }

        public int Count 
        { 
            get
            {
                return m_list.Count;
            }
        }

        public int MinSize 
        { 
            get
            {
                return m_minSize;
            }
            
            set
            {
                m_minSize = value;
            }
        }

        public int MaxSize
        {
            get
            {
                return m_maxSize;
            }

            set
            {
                m_maxSize = value;
            }
        }

        private int m_minSize;
        private int m_maxSize;

        /// <summary>
        /// Joins the items with '\n' and adds no trailing newline; an empty list gives an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            int index = 0;

            foreach (var item in m_list)
            {
                result += item.ToString();

                if (index != Count - 1)
                {
                    result += '\n';
                }

                index++;
            }

            return result;
        }

        public T this[int index]
        {
            get
            {
                // The index is not range-checked here, so an out-of-range index throws from
                // List<T>.
                return m_list[index];
            }
        }

        public T First
        {
            get
            {
                if (Empty)
                {
                    return new T();
                }
                return this[0];
            }
        }

        public T Last
        {
            get
            {
                if (Empty)
                {
                    return new T();
                }
                return this[Count - 1];
            }
        }

        public List<T> ToList()
        {
            // Returns the backing list itself, not a copy, so changes made through it bypass the
            // MaxSize trimming.
            return m_list;
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion
    }
}
