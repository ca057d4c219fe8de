/*
 * Keyed collection of character substitutions belonging to an optfile, plus a flag for removing
 * international characters. Entries live in a Dictionary, are walked for visitors between start
 * and end callbacks, and are exposed to read-only callers through explicitly implemented
 * interfaces. Changing the flag and clearing the list both raise notifications.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domCharacterSubstitutionList :
    domIdentifiedElementList<
      domCharacterSubstitution,
      domOptfile,
      IOptfileVisitor>,
      IOptfileElementMapListRO,
      ICharacterSubstitutionListRO
  {
    private bool m_removeInternationalCharacters;

    #region IOptFileElementMapList<domCharacterSubstitution> Members

    protected override void CreateDictionary()
    {
      // A Dictionary keeps no key order, so Values and visitor traversal follow its enumeration
      // order rather than any sorted order.
      m_sortedList = new Dictionary<string, domCharacterSubstitution>();
    }

    [Comparable]
    public bool RemoveInternationalCharacters
    {
      get
      {
        return m_removeInternationalCharacters;
      }
      set
      {
        m_removeInternationalCharacters = value;
        Notify(CreateNotification(eAction.RemoveInternationalCharacters, value));
      }
    }

    #endregion IOptFileElementMapList<domCharacterSubstitution> Members

    public override void Accept(IOptfileVisitor a_visitor)
    {
      // If the start callback returns false, neither the entries nor the end callback are visited.
      if (a_visitor.VisitCharacterSubstitutionListStart(this))
      {
        foreach (domCharacterSubstitution entry in Values)
        {
          entry.Accept(a_visitor);
        }
        a_visitor.VisitCharacterSubstitutionListEnd(this);
      }
    }

    public override object Clone()
    {
      domCharacterSubstitutionList nobj =
        domCloner.CloneMapList<domCharacterSubstitutionList, domCharacterSubstitution>(this) as domCharacterSubstitutionList;
      // The flag is set separately after the map clone; assigning it through the property raises a
      // notification on the copy.
      nobj.RemoveInternationalCharacters = RemoveInternationalCharacters;

      return nobj;
    }

    public override void Clear()
    {
      base.Clear();
      // Notifying after the base clear means listeners already see an empty list.
      Notify(CreateNotification(eAction.CharactersCleared, this));
    }

    public override eContext Context
    {
      get
      {
        return eContext.Optfile;
      }
    }

    #region IOptfileElementMapListRO Members

    object IOptfileElementMapListRO.this[string key]
    {
      get
      {
        // Returns the typed entry as object; a missing key behaves as the typed indexer does.
        return this[key];
      }
    }

    bool IOptfileElementMapListRO.ContainsKey(string key)
    {
      return ContainsKey(key);
    }

    #endregion IOptfileElementMapListRO Members

    #region ICharacterSubstitutionListRO Members

    ICharacterSubstitutionRO ICharacterSubstitutionListRO.Get(string key)
    {
      // Hands out the stored entry through its read-only interface.
      return this[key];
    }

    #endregion ICharacterSubstitutionListRO Members
  }
}
