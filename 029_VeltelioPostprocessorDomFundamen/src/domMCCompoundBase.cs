/*
 * Base for commands built from a sequence of child commands. Execute runs the children in list
 * order, and Unexecute undoes all of them in reverse order. Clone gives the copy its own list of
 * cloned children through domCloner.
 */
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public abstract class domMCCompoundBase : domMCBase
    {
        protected List<IModificationCommand> m_mcSequence = new List<IModificationCommand>();

        public domMCCompoundBase(string a_sId) : base(a_sId) { }

        public override void Execute()
        {
            for (int i = 0; i < m_mcSequence.Count; i++)
            {
                // A child without effect (domExceptionNull) is skipped. Any other failure undoes
                // the children already run, and its exception reaches the caller.
                try { m_mcSequence[i].Execute(); }
                catch (domExceptionNull) { }
                catch
                {
                    // Only the children before index i are undone; the failing child itself is not
                    // unexecuted.
                    for (int j = i - 1; j >= 0; j--)
                        m_mcSequence[j].Unexecute();
                    throw;
                }
            }
        }

        public override void Unexecute()
        {
            // Reverse order mirrors Execute, so the last change made is the first one undone.
            for (int i = m_mcSequence.Count - 1; i >= 0; i--)
            {
                m_mcSequence[i].Unexecute();
            }
        }

        public override object Clone()
        {
            domMCCompoundBase mcSecond = base.Clone() as domMCCompoundBase;
            mcSecond.m_mcSequence = domCloner.CloneArrayList<List<IModificationCommand>, IModificationCommand>(m_mcSequence) as List<IModificationCommand>;
            return mcSecond;
        }
    }
}
