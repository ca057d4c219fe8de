/*
 * Gives COM read-only access to supported-cycle flags and their count by forwarding to the wrapped
 * collection.
 */
using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("AA43FB6A-0B9D-4860-BC82-6BC3E1D7D3C9")]
    [ComDefaultInterface(typeof(ISupportedCyclesCollectionRO))]
    public class domSupportedCyclesCollectionComWrapper : ISupportedCyclesCollectionRO
    {
        private ISupportedCyclesCollectionRO m_cyclesCollection = null;

        public domSupportedCyclesCollectionComWrapper(ISupportedCyclesCollectionRO a_cyclesCollection)
        {
            m_cyclesCollection = a_cyclesCollection;
        }

        #region ISupportedCyclesCollectionRO
        /// <summary>
        /// Only a getter is exposed, so COM callers cannot change flags through this wrapper.
        /// </summary>
        public bool this[eCycleType a_key]
        {
            get
            {
                return m_cyclesCollection[a_key];
            }
        }

        public int Count
        {
            get
            {
                return m_cyclesCollection.Count;
            }
        }
        #endregion
    }
}
