/*
 * Command whose effect is supplied as two delegates. Execute passes the stored parameter list to
 * Executor, and Unexecute passes the same list to Unexecutor. A null delegate makes that direction
 * do nothing. Setting Parameters stores the list and builds its log text.
 */
using System;
using System.Collections;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domMCSimple : domMCBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_sId"></param>
        public domMCSimple(string a_sId) : base(a_sId) { m_sId = a_sId; }

        private Action<IList> m_executor;
        private Action<IList> m_unexecutor;

        public Action<IList> Executor
        {
            get { return m_executor; }
            set { m_executor = value; }
        }
        public Action<IList> Unexecutor
        {
            get { return m_unexecutor; }
            set { m_unexecutor = value; }
        }
        /// <summary>
        /// Executes modification itself.
        /// </summary>
        public override void Execute()
        {
            if (m_executor == null) { return; }
            m_executor(m_parameters);
        }
        /// <summary>
        /// Unexecutes modification itself.
        /// </summary>
        public override void Unexecute()
        {
            if (m_unexecutor == null) { return; }
            m_unexecutor(m_parameters);
        }
        /// <summary>
        /// Holds the list as given, so changes the caller makes to it later are visible when
        /// Execute or Unexecute runs.
        /// </summary>
        private IList m_parameters;
        public override IList Parameters
        {
            set
            {
                m_parameters = value;
                // The log text is built once, when the parameters are set, not at execution.
                m_sLogText = LogParameters(value);
            }
        }
    }
}
