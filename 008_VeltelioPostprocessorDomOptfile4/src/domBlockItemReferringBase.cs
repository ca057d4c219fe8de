/*
 * Base for items that point at a named object of type R, giving a typed view of the reference and
 * comparing items by reference identity.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// Base class for BlockItems containing reference to INamed objects.
  /// </summary>
  /// <typeparam name="R">A precise type of a referrend.</typeparam>
  public abstract class domBlockItemReferringBase<R> :
    domBlockItemBase,
    IReferring<R>
    where R : class
  {
    public virtual new R Reference
    {
      get { return m_oReference as R; }
      set
      {
        // A value that is not a domNamedElement<IOptfileVisitor> is stored as null.
        m_oReference = value as domNamedElement<IOptfileVisitor>;
        Notify (CreateNotification (eAction.Reference, this));
      }
    }

    public override bool Equals (IBlockItem a_other)
    {
      var l_otherReferring = a_other as IReferring<R>;
      if (l_otherReferring == null)
        return false;
      // Two items are equal only if they point at the very same object and also have the same
      // OutputToTape.
      if (!object.ReferenceEquals (m_oReference, l_otherReferring.Reference))
        return false;

      return base.Equals (a_other);
    }
  }
}
