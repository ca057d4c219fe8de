/*
 * Holds the unit-specific part of a number format: a fixed linear unit plus decimal places, a zero
 * string and a scale factor. Each setter raises a change notification with its own action kind,
 * and equality and hashing cover all four values.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
using Veltelio.Postprocessor.Dom.Fundamental;
public class domFormatUnitDependentPart : domElement<domFormat, IOptfileVisitor>
{
  readonly eUnitsLinear m_Units;
  [Comparable]
  public eUnitsLinear Units { get { return m_Units; } }

  /// <summary>
  /// Defaults are 3 decimal places, the zero string shown below and a scale factor of 1.
  /// </summary>
  int    m_iDecimalPlaces = 3;
  [Comparable]
  public int DecimalPlaces
  {
    get
    {
      return m_iDecimalPlaces;
    }
    set
    {
      // Notifies even when the new value equals the old one.
      m_iDecimalPlaces = value;
      Notify(CreateNotification((eAction.Update), this));
    }
  }

  string m_sZeroString = ";not-used";
  [Comparable]
  public string ZeroString
  {
    get
    {
      return m_sZeroString;
    }
    set
    {
      { m_sZeroString = value; }
      Notify(CreateNotification((eAction.MODIFIED_OPTIONAL), this));
    }
  }

  double m_sScaleFactor = 1;
  [Comparable]
  public double ScaleFactor
  {
    get
    {
      return m_sScaleFactor;
    }
    set
    {
      { m_sScaleFactor = value; }
      Notify(CreateNotification((eAction.MODIFIED_FIXED), this));
    }
  }

  public domFormatUnitDependentPart(eUnitsLinear a_units)
  {
    m_Units = a_units;
  }

  /// <summary>
  /// Dispatches to the visitor's Visit overload for this type, which does nothing in
  /// domOptfileVisitor.
  /// </summary>
  override public void Accept(IOptfileVisitor a_visitor)
  {
    a_visitor.Visit(this);
  }


  #region ICloneable Members
  override public object Clone()
  {
    domFormatUnitDependentPart clone = base.Clone<domFormatUnitDependentPart>();
    return clone;
  }
  #endregion

  #region IContextBased Members
  public override eContext Context { get { return eContext.Format; } }
  #endregion

  #region IComparable Members
  override public bool Equals(object a_other)
  {
    return a_other is domFormatUnitDependentPart && Equals((domFormatUnitDependentPart)a_other);
  }

  public bool Equals(domFormatUnitDependentPart a_other)
  {
    return  (m_Units                                  == a_other.m_Units) && 
            (m_iDecimalPlaces.Equals(a_other.m_iDecimalPlaces)) && 
            (m_sZeroString.Equals(a_other.m_sZeroString)) && 
            (m_sScaleFactor.Equals(a_other.m_sScaleFactor));
  }

  override public int GetHashCode()
  {
    return (m_Units.GetHashCode()) ^ (m_iDecimalPlaces.GetHashCode()) ^ (m_sZeroString.GetHashCode()) ^ (m_sScaleFactor.GetHashCode());
  }
  #endregion

  /// <summary>
  /// Units is readonly and not copied, so assigning from a part in another unit keeps this part's
  /// unit. Three notifications are raised, one per setter.
  /// </summary>
  public void Assign(domFormatUnitDependentPart a_other)
  {
    DecimalPlaces = a_other.DecimalPlaces;
    ZeroString    = a_other.ZeroString   ;
    ScaleFactor   = a_other.ScaleFactor  ;
  }
}
}
