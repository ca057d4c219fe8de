/*
 * Exposes a character substitution list to COM by forwarding the removal flag, count, key test and
 * keyed retrieval to a concrete domCharacterSubstitutionList. Count, ContainsKey and Get are
 * explicit interface implementations. They can be reached only through an
 * ICharacterSubstitutionListRO reference, not on the wrapper class itself.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ICharacterSubstitutionListRO))]
    [GuidAttribute("6F44F133-3537-4105-9B33-78019378616A")]
    public class domCharacterSubstitutionListComWrapper : ICharacterSubstitutionListRO
    {
        public domCharacterSubstitutionListComWrapper(ICharacterSubstitutionListRO a_list)
        {
            // The as cast keeps the concrete domCharacterSubstitutionList type, whose indexer Get
            // relies on.
            m_list = a_list as domCharacterSubstitutionList;
        }

        #region Attributes

        public bool RemoveInternationalCharacters
        {
            get { return m_list.RemoveInternationalCharacters; }
        }

        #endregion Attributes

        #region Operations

        int ICharacterSubstitutionListRO.Count
        {
            get { return m_list.Count; }
        }

        bool ICharacterSubstitutionListRO.ContainsKey(string key)
        {
            return m_list.ContainsKey(key);
        }

        ICharacterSubstitutionRO ICharacterSubstitutionListRO.Get(string key)
        {
            return m_list[key];
        }

        #endregion Operations

        #region Fields

        private domCharacterSubstitutionList m_list;

        #endregion Fields
    }
}
