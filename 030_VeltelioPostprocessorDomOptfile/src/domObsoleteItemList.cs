/*
 * A keyed collection of obsolete-item records that translates ids. GetReplacement maps an id to
 * the id that should be used in its place. IsIgnored reports whether an id has been removed
 * outright. Ids that have no entry pass through both methods unchanged or not ignored.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Optfile
{

  /// <summary>
  /// List of Obsolete items.
  /// </summary>
  public class domObsoleteItemList : domMapList< domObsoleteItem >
  {
    public domObsoleteItemList()
    {
    }
    /// <summary>
    /// Fills the list by calling Add once for each item, in enumeration order.
    /// </summary>
    public domObsoleteItemList( IEnumerable<domObsoleteItem> a_list )
    {
      foreach (domObsoleteItem item in a_list)
      {
        this.Add(item);
      }
    }
    /// <summary>
    /// Unknown ids come back unchanged. A BehaviourChanged entry with a null or empty replacement
    /// also returns the original id. Any other kind returns ReplacementId as stored, even when it
    /// is empty. For example, an entry built with only a kind and the id "X", of a kind other than
    /// BehaviourChanged, returns string.Empty rather than "X".
    /// </summary>
    public string GetReplacement(string a_sId)
    {
      if ( this.ContainsKey( a_sId ) )
      {
        if( this[a_sId].Type == eObsolescence.BehaviourChanged )
        {
          if( !string.IsNullOrEmpty( this[a_sId].ReplacementId ) )
          {
            return this[a_sId].ReplacementId;
          }
          else
          {
            return a_sId;
          }
        }
        else
        return this[a_sId].ReplacementId;
      }
      else
      {
        return a_sId;
      }
    }
    /// <summary>
    /// Only entries of type Removed count as ignorable; unknown ids never do.
    /// </summary>
    public bool IsIgnored( string a_id )
    {
      if( this.ContainsKey( a_id ) && this[a_id].Type == eObsolescence.Removed )
      {
       return true;
      }
      else
       return false;
    }
  }
}
