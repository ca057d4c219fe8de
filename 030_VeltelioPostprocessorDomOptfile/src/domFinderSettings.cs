/*
 * Bundles the options of a text search into an immutable value: whether matching is case-sensitive
 * and whole-word, and which of three areas (output, names, aux) to search. All five values are
 * fixed by the constructor and only read afterwards, because the fields are private and have
 * getters only.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Being a struct, default(domFinderSettings) or the parameterless constructor yields all five
    /// options false.
    /// </summary>
    public struct domFinderSettings
    {
        #region Constructors

        public domFinderSettings(bool a_matchCase, bool a_matchWholeWord, bool a_bLookInOutput, bool a_bLookInNames, bool a_bLookInAux)
        {
            m_matchCase = a_matchCase;
            m_matchWholeWord = a_matchWholeWord;

            m_bLookInOutput = a_bLookInOutput;
            m_bLookInNames = a_bLookInNames;
            m_bLookInAux = a_bLookInAux;
        }

        #endregion

        #region Attributes

        public bool MatchCase
        {
            get { return m_matchCase; }
        }

        public bool MatchWholeWord
        {
            get { return m_matchWholeWord; }
        }

        public bool LookInOutput
        {
            get { return m_bLookInOutput; }
        }

        public bool LookInNames
        {
            get { return m_bLookInNames; }
        }

        public bool LookInAux
        {
            get { return m_bLookInAux; }
        }

        #endregion Attributes

        #region Fields

        private bool m_matchCase;
        private bool m_matchWholeWord;

        private bool m_bLookInOutput;
        private bool m_bLookInNames;
        private bool m_bLookInAux;

        #endregion Fields		
    }
}
