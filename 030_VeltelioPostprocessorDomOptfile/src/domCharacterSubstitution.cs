/*
 * Identified optfile element that keeps one substitution string under its Id. Setting Value raises
 * a notification, visitors are dispatched to VisitCharacterSubstitution, and cloning goes through
 * the generic base clone.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domCharacterSubstitution :
    domIdentifiedElement<
      domCharacterSubstitutionList,
      IOptfileVisitor>,
      ICharacterSubstitutionRO
  {
    protected string m_Value = String.Empty;

    public domCharacterSubstitution(string a_sId) : base(a_sId) { }

    public domCharacterSubstitution(string a_sId, string a_value)
      : this(a_sId)
    {
      // Assigning through the property rather than the field means this constructor also raises a
      // Value notification.
      this.Value = a_value;
    }

    /// <summary>
    /// Overridden only to carry the ListElementIdentifier attribute; get and set forward unchanged
    /// to the base Id.
    /// </summary>
    [ListElementIdentifier]
    public override string Id
    {
      get
      {
        return base.Id;
      }
      set
      {
        base.Id = value;
      }
    }

    public override void Accept(IOptfileVisitor a_visitor)
    {
      a_visitor.VisitCharacterSubstitution(this);
    }

    /// <summary>
    /// Создает и возвращает копию экземпляра класса.
    /// Клонирует все атрибуты и элементы текущего экземпляра класса.
    /// </summary>
    /// <returns>
    /// Скопированный объект.
    /// </returns>
    public override Object Clone()
    {
      return base.Clone<domCharacterSubstitution>();
    }
    #region Attributes
    [Comparable, DisplayName("Value")]
    public string Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        // The field is stored before notifying, so listeners that read Value see the new string;
        // the notification is raised even when the value does not change.
        m_Value = value;
        Notify(CreateNotification(eAction.Value, this));
      }
    }
    #endregion Attributes

    public override eContext Context
    {
      get
      {
        return eContext.Optfile;
      }
    }

    
  }
}
