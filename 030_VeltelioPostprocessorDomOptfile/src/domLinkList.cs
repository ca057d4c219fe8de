/*
 * A keyed collection of links that plays the part of a block item. Accept brackets the visits of
 * its links between VisitLinkListStart and VisitLinkListEnd. Add and Remove only forward to the
 * base list. Cloning goes through domCloner. The IOptfileElementMapListRO members expose lookup by
 * key as untyped objects.
 */
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domLinkList : domNamedElementList< domLink, domBlockItemBase, IOptfileVisitorOfBlockItem >, IOptfileElementMapListRO
  {
    #region Constructor...

    public domLinkList()
    {
    }

    #endregion

    #region Public virtual functions...

    public override void Accept( IOptfileVisitorOfBlockItem a_visitor )
    {
      // A false result from VisitLinkListStart skips every link and also VisitLinkListEnd.
      if( a_visitor.VisitLinkListStart( this ) )
      {
        foreach( domLink link in this.Values )
        {
          link.Accept( a_visitor );
        }
        a_visitor.VisitLinkListEnd( this );
      }
    }

    public override domLink Add( domLink a_obj )
    {
      return base.Add( a_obj );
    }

    public override bool Remove( string a_id )
    {
      return base.Remove( a_id );
    }

    public override object Clone()
    {
      return domCloner.CloneMapList< domLinkList, domLink >( this );
    }

    public override eContext Context
    {
      get { return eContext.Link; }
    }
    #endregion

    object IOptfileElementMapListRO.this[string key]
    {
      // Uses the typed indexer and returns the domLink typed as object.
      get{ return this[key]; }
    }

    bool IOptfileElementMapListRO.ContainsKey(string key)
    {
      return( ContainsKey( key ) );
    }

  }
}
