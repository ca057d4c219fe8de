using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    /// <summary>
    /// Keeps one undo history per option file. The history of the current file lives in Sequence;
    /// the other files' command nodes are parked here, so every node keeps its identity.
    /// </summary>
    public class domComparerModificationManager : domModificationManager
    {
        private domOptfile m_currentOptfile;
        private Dictionary<domOptfile, LinkedList<IModificationCommand>> m_parkedSequences = new Dictionary<domOptfile, LinkedList<IModificationCommand>>();
        private Dictionary<domOptfile, LinkedListNode<IModificationCommand>> m_parkedCurrents = new Dictionary<domOptfile, LinkedListNode<IModificationCommand>>();

        /// <summary>
        /// Undo, redo and new commands act on this file's history.
        /// </summary>
        public domOptfile CurrentOptfile
        {
            get { return m_currentOptfile; }
            set
            {
                if (value == m_currentOptfile)
                {
                    return;
                }
                if (m_currentOptfile != null)
                {
                    // Every node after the head moves out, in order.
                    var parked = new LinkedList<IModificationCommand>();
                    while (Sequence.Count > 1)
                    {
                        var node = Sequence.Last;
                        Sequence.RemoveLast();
                        parked.AddFirst(node);
                    }
                    m_parkedSequences[m_currentOptfile] = parked;
                    m_parkedCurrents[m_currentOptfile] = m_current;
                }
                m_currentOptfile = value;
                m_current = Sequence.First;
                if (value != null && m_parkedSequences.ContainsKey(value))
                {
                    var parked = m_parkedSequences[value];
                    while (parked.Count > 0)
                    {
                        var node = parked.First;
                        parked.RemoveFirst();
                        Sequence.AddLast(node);
                    }
                    m_current = m_parkedCurrents[value];
                    m_parkedSequences.Remove(value);
                    m_parkedCurrents.Remove(value);
                }
            }
        }

        /// <summary>
        /// The last applied command of that file's history; the head when it has none.
        /// </summary>
        public LinkedListNode<IModificationCommand> GetCurrentMCbyOptfile(domOptfile a_optfile)
        {
            if (a_optfile == m_currentOptfile)
            {
                return Current;
            }
            return a_optfile != null && m_parkedCurrents.ContainsKey(a_optfile) ? m_parkedCurrents[a_optfile] : Sequence.First;
        }

        /// <summary>
        /// Drops the histories of all files.
        /// </summary>
        public override void Clear()
        {
            m_parkedSequences.Clear();
            m_parkedCurrents.Clear();
            base.Clear();
        }
    }
}
