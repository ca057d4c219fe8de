using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    /// <summary>
    /// Represents sequental stream wrapper.
    /// </summary>
    public class uilSequentialStreamWrapper
    {
        /// <summary>
        /// Load objects.
        /// </summary>
        readonly IEnumerator m_objects;

        /// <summary>
        /// Previous character.
        /// </summary>
        char m_previousCharacter;

        /// <summary>
        /// Next character.
        /// </summary>
        char m_nextCharacter;

        /// <summary>
        /// Active queue.
        /// </summary>
        Queue m_active = new Queue();

        /// <summary>
        /// Start position.
        /// </summary>
        int m_iStart = -1;

        /// <summary>
        /// Initializes a new instance of the SequentialStreamWrapper class.
        /// </summary>
        private uilSequentialStreamWrapper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SequentialStreamWrapper class.
        /// </summary>
        /// <param name="a_objects">Objects.</param>
        public uilSequentialStreamWrapper(IEnumerator a_objects)
        {
            m_objects = a_objects;
        }

        /// <summary>
        /// Gets active queue.
        /// </summary>
        public Queue Active
        {
            get { return m_active; }
        }

        /// <summary>
        /// Resets.
        /// </summary>
        public void Reset()
        {
            m_active.Clear();
            m_iStart = -1;

            m_objects.Reset();
        }

        /// <summary>
        /// Gets elements.
        /// </summary>
        /// <param name="a_iCount">Count of elements.</param>
        /// <returns>Elements.</returns>
        private IEnumerable GetElements(int a_iCount)
        {
            int i = 0;

            foreach (object item in m_active)
            {
                yield return item;

                i += item.ToString().Length;

                if (i >= a_iCount)
                {
                    yield break;
                }
            }

            while (m_objects.MoveNext())
            {
                m_active.Enqueue(m_objects.Current);

                yield return m_objects.Current;

                i += m_objects.Current.ToString().Length;

                if (i >= a_iCount)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Gets previous character.
        /// </summary>
        public char PreviousCharacter
        {
            get { return m_previousCharacter; }
        }

        /// <summary>
        /// Gets next character.
        /// </summary>
        public char NextCharacter
        {
            get { return m_nextCharacter; }
        }

        /// <summary>
        /// Reads string.
        /// </summary>
        /// <param name="a_iCount">Count of chars for reading.</param>
        /// <returns>String.</returns>
        public IEnumerable<string> Read(int a_iCount)
        {
            // A count of zero or less, or an empty source, yields nothing.
            if (a_iCount <= 0 || !m_objects.MoveNext())
            {
                yield break;
            }
            m_active.Enqueue(m_objects.Current);

            // Example: objects "ab" and "cde" with a count of 2 yield "ab", "bc", "cd", "de".
            while (MoveNext())
            {
                string sResult = string.Empty;
                foreach (object value in GetElements(a_iCount + m_iStart))
                {
                    sResult += value.ToString();
                }

                // Reading stops once fewer than a_iCount characters remain, and both neighbour
                // characters are reset.
                if (sResult.Length - m_iStart < a_iCount)
                {
                    m_previousCharacter = '\0';
                    m_nextCharacter = '\0';
                    yield break;
                }

                // NextCharacter is '\0' when the gathered text ends exactly at the window's end.
                if (m_iStart + a_iCount < sResult.Length)
                {
                    m_nextCharacter = sResult[m_iStart + a_iCount];
                }
                else
                {
                    m_nextCharacter = '\0';
                }

                yield return sResult.Substring(m_iStart, a_iCount);

                // The first character of this window becomes the character before the next one.
                m_previousCharacter = sResult[m_iStart];
            }
        }

        /// <summary>
        /// Moves next.
        /// </summary>
        /// <returns>True if operation is successfull false otherwise.</returns>
        private bool MoveNext()
        {
            // m_iStart starts at -1, so the first call lands on index 0. Exhausted leading
            // objects, including empty strings, are dropped from the queue.
            m_iStart++;
            string sValue = m_active.Peek().ToString();
            while (m_iStart >= sValue.Length)
            {
                m_iStart -= sValue.Length;

                m_active.Dequeue();

                if (m_active.Count == 0)
                {
                    if (!m_objects.MoveNext())
                    {
                        return false;
                    }

                    m_active.Enqueue(m_objects.Current);
                }

                sValue = m_active.Peek().ToString();
            }

            return true;
        }

        /// <summary>
        /// Reads string from enumerator.
        /// </summary>
        /// <param name="a_objects">Enumerator.</param>
        /// <param name="a_iCount">Count of symbols.</param>
        /// <returns>String.</returns>
        public static IEnumerable<string> Read(IEnumerator a_objects, int a_iCount)
        {
            uilSequentialStreamWrapper result = new uilSequentialStreamWrapper(a_objects);
            return result.Read(a_iCount);
        }
    }
}
