/*
 * Marker item that starts a comment in a block. It adds no data to the base item, visitors get
 * their own Visit overload for it, and Clone makes a shallow copy.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// 
  /// </summary>
  public class domBlockItemCommentStart : domBlockItemBase
  {
    #region INotificationReceiver

    public override void Accept (IOptfileVisitorOfBlockItem a_visitor)
    {
      a_visitor.Visit (this);
    }

    public override object Clone ()
    {
      return this.MemberwiseClone ();
    }
    #endregion

      public override eContext Context
      {
          get { return eContext.BlockItem; }
      }
  }
}
