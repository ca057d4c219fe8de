/*
 * Exposes a read-only revision list to COM under a fixed class id by forwarding every call to the
 * wrapped list.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Properties and methods:
    /// <see cref="domRevisionListComWrapper.Get(int)"/>
    /// <see cref="domRevisionListComWrapper.Count"/>
    /// </summary>
    [Guid("4F162E7A-33B4-4BEE-B416-621B5E18F526")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IRevisionListRO))]
    [ComVisible(true)]
    public class domRevisionListComWrapper : IRevisionListRO
    {
        #region IRevisionListRO Members

        private IRevisionListRO m_revisionList;

        /// <summary>
        /// The wrapper holds the given list itself, so later changes to that list show through it.
        /// </summary>
        public domRevisionListComWrapper(IRevisionListRO a_revisionList)
        {
            m_revisionList = a_revisionList;
        }

        public IRevisionRO Get(int iIndex)
        {
            return m_revisionList.Get(iIndex);
        }

        public int Count { get { return m_revisionList.Count; } }

        #endregion
    }
}
