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
                // A failing child is skipped silently, and the remaining children still run.
                try { m_mcSequence[i].Execute(); } catch { }
            }
        }

        public override void Unexecute()
        {
            // Undo runs in reverse order, so later steps are reverted before the earlier ones they
            // follow.
            for (int i = m_mcSequence.Count - 1; i >= 0; i--)
            {
                try { m_mcSequence[i].Unexecute(); } catch { }
            }
        }

        public override object Clone()
        {
            domMCCompoundBase mcSecond = base.Clone() as domMCCompoundBase;
            // Replaces the list reference shared by the base clone with a cloned list of children.
            mcSecond.m_mcSequence = domCloner.CloneArrayList<List<IModificationCommand>, IModificationCommand>(m_mcSequence) as List<IModificationCommand>;
            return mcSecond;
        }
    }
}
