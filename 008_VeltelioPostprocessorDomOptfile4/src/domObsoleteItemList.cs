using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   List of obsolete items. </summary>
public class domObsoleteItemList: domMapList<domObsoleteItem>
{
        /// <summary>   Default constructor. </summary>
        public domObsoleteItemList()
        {
        }

        /// <summary>   Gets a replacement. </summary>
        ///
        /// <param name="a_paramId">    The parameter identifier. </param>
        ///
        /// <returns>   The replacement. </returns>
        public string GetReplacement(string a_paramId)
        {
                // Lookup order: an attached object wins, then a non-empty replacement id;
                // otherwise the id itself is returned. For example, with "A" registered as
                // replaced by "B", "A" yields "B" and an unknown "X" yields "X".
                if(ContainsKey(a_paramId))
                {
                        if(this[a_paramId].Object != null)
                                return this[a_paramId].Object.Id;
                        else if(this[a_paramId].ReplacmentId != string.Empty)
                                return this[a_paramId].ReplacmentId;
                }
                return a_paramId;
        }

        /// <summary>   Query if 'a_id' is ignored. </summary>
        ///
        /// <param name="a_id"> The identifier. </param>
        ///
        /// <returns>   True if ignored, false if not. </returns>
        public bool IsIgnored(string a_id)
        {
                if(!ContainsKey(a_id))
                        return false;
                // An item is ignored when it has neither an object nor a replacement id, meaning
                // it was dropped with nothing to map to. Ids that are not registered are never
                // ignored.
                if((this[a_id].Object == null) && (this[a_id].ReplacmentId == string.Empty))
                        return true;
                return false;
        }
}
}
