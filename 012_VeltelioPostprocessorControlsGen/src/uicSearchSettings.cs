/*
 * Holds the options of one text search: whole-word and case matching, wrap-around, the FindName
 * flag, and an optional SearchType that defaults to null. The private constructor leaves the
 * five-argument one as the only public way to create it.
 */
using System;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicSearchSettings
    {
        private uicSearchSettings()
        {

        }

        public uicSearchSettings(bool a_matchWholeWord , bool a_matchCase, bool a_wrapAround , bool a_findName, Type a_searchType = null) 
        {
            MatchWholeWord = a_matchWholeWord;
            MatchCase = a_matchCase;
            WrapAround = a_wrapAround;
            FindName = a_findName;
            SearchType = a_searchType;
        }

        public bool MatchWholeWord { get; set; }

        public bool MatchCase { get; set; }

        public bool WrapAround { get; set; }

        public bool FindName { get; set; }

        public Type SearchType { get; set; }
    }
}
