using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// class for delegation
    /// </summary>
    public class domMCFork : domMCBase, IModificationCommandFork, ICloneable
    {
        /// <summary>
        /// class for delegation
        /// </summary>
        private class domForkDent : IModificationCommandFork, ICloneable
        {
            private readonly System.Converter<System.Collections.IList, IModificationCommand> m_delegate;
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="a_delegate"></param>
            public domForkDent(System.Converter<System.Collections.IList, IModificationCommand> a_delegate)
            {
                m_delegate = a_delegate;
            }
            /// <summary>
            /// returns method by parameters
            /// </summary>
            /// <param name="a_parameters"></param>
            /// <returns></returns>
            public IModificationCommand GetMC(IList a_parameters) { return m_delegate(a_parameters); }
            /// <summary>
            /// clone method
            /// </summary>
            /// <returns></returns>
            public object Clone() { return this.MemberwiseClone(); }
        }

        /// <summary>
        /// field for cache of actual command
        /// </summary>
        private IModificationCommand m_mc;
        /// <summary>
        /// Dents are tried in the order they were added, and the first non-null command wins.
        /// </summary>
        private List<IModificationCommandFork> m_dents = new List<IModificationCommandFork>();

        public domMCFork(string a_sId) : base(a_sId) { }
        /// <summary>
        /// command selection
        /// </summary>
        /// <param name="a_parameters"></param>
        /// <returns></returns>
        public IModificationCommand GetMC(System.Collections.IList a_parameters)
        {
            foreach (IModificationCommandFork mcf in m_dents)
            {
                IModificationCommand mc = mcf.GetMC(a_parameters);
                // Returns a clone, so setting Parameters never changes the registered template
                // command.
                if (mc != null) { return mc.Clone() as IModificationCommand; }
            }
            // Null when no dent matches. Parameters therefore needs at least one dent to accept
            // the given list.
            return null;
        }
        /// <summary>
        /// add delegate method like generic type request
        /// </summary>
        /// <typeparam name="C"></typeparam>
        /// <param name="a_iIndex"></param>
        /// <param name="a_mc"></param>
        public void AddDent<C>(int a_iIndex, IModificationCommand a_mc)
        {
            // The list passed to GetMC must have at least a_iIndex + 1 entries.
            m_dents.Add(new domForkDent(delegate(IList a_parameters)
            {
                // A null at that index never passes the type test.
                if (a_parameters[a_iIndex] is C) { return a_mc; }
                return null;
            }));
        }
        /// <summary>
        /// add delegate method like generic type request
        /// </summary>
        /// <param name="a_iIndex"></param>
        /// <param name="a_value"></param>
        /// <param name="a_mc"></param>
        public void AddDent(int a_iIndex, object a_value, IModificationCommand a_mc)
        {
            m_dents.Add(new domForkDent(delegate(IList a_parameters)
            {
                // Uses the parameter's own Equals, so the entry at a_iIndex must not be null when
                // this dent is tested.
                if (a_parameters[a_iIndex].Equals(a_value)) { return a_mc; }
                return null;
            }));
        }
        /// <summary>
        /// parameters
        /// </summary>
        public override IList Parameters
        {
            set
            {
                // The chosen command gets these parameters, and the log text is taken from it
                // afterwards.
                m_mc = GetMC(value).Clone() as IModificationCommand;
                m_mc.Parameters = value;
                m_sLogText = m_mc.ToString();
            }
        }
        /// <summary>
        /// Executes modification itself.
        /// </summary>
        public override void Execute()
        {
            // Parameters must be set before Execute or Unexecute is called.
            m_mc.Execute();
        }
        /// <summary>
        /// Unexecutes modification itself.
        /// </summary>
        public override void Unexecute()
        {
            m_mc.Unexecute();
        }
        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone gets its own dent list and no selected command, so Parameters must be set
            // on it again.
            domMCFork mc = this.MemberwiseClone() as domMCFork;
            mc.m_dents = domCloner.CloneArrayList<List<IModificationCommandFork>,IModificationCommandFork>(this.m_dents) as List<IModificationCommandFork>;
            mc.m_mc = null;
            return mc;
        }
    }
}
