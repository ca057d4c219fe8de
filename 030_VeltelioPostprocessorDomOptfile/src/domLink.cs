/*
 * Models a block item that points at a parameter. It takes its id and name from that parameter and
 * adds a Positive flag. Visitors receive it through VisitLink. Equality and hashing compare only
 * the referenced parameter and the flag, not the id or name.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domLink : domNamedElement< IOptfileVisitorOfBlockItem >, IReferring< domParameterBase >, ILinkRO
  {
    #region Member data...

    private bool m_positive;

    private domParameterBase m_reference;

    #endregion

    #region Constructor...

    /// <summary>
    /// The id and name are read from a_param while the base constructor runs, so a null parameter
    /// throws before Reference is set.
    /// </summary>
    public domLink(domParameterBase a_param) : base( a_param.Id, a_param.Name )
    {
      Reference = a_param;
    }

    #endregion

    #region Public virtual functions...

    public override void Accept( IOptfileVisitorOfBlockItem a_visitor )
    {
      a_visitor.VisitLink( this );
    }

    #endregion

    #region Public vars...

    [Comparable]
    public bool Positive
    {
      get{ return m_positive; }
      set
      {
        m_positive = value;
        // The notification carries the link itself, not the new bool value.
        Notify( CreateNotification( eAction.SetPositive, this ) );
      }
    }

    [Comparable]
    public domParameterBase Reference
    {
      get{ return m_reference; }
      // Reassigning the reference neither notifies nor updates the Id and Name copied at
      // construction.
      set{ m_reference = value; }
    }

    public override object Clone()
    {
      return base.Clone< domLink >();
    }

    public override eContext Context
    {
      get { return eContext.Link; }
    }


    IParameterRO ILinkRO.Reference
    {
      get{ return m_reference; }
    }
    #endregion

    #region IComparable implementation...

    public override bool Equals( object a_other )
    {
      return (a_other is domLink) && Equals( (domLink)a_other );
    }

    public virtual bool Equals( domLink a_other )
    {
      return m_reference.Equals( a_other.m_reference ) && m_positive.Equals( a_other.m_positive );
    }

    public override int GetHashCode()
    {
      // The XOR of the two hashes matches Equals, because both use only the reference and the
      // flag.
      return m_reference.GetHashCode() ^ m_positive.GetHashCode();
    }
    #endregion
  }
}
