using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   List of relation links. </summary>
public class domLinkList: domNamedElementList<domLink,domBlockItemBase,IOptfileVisitorOfBlockItem>
{
        /// <summary>   Default constructor. </summary>
        public domLinkList()
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
                if(a_visitor.VisitStart(this))
                {
                        foreach(domLink link in Values)
                                link.Accept(a_visitor);
                
                        a_visitor.VisitEnd(this);
                }
        }


    /// <summary>
    /// These overrides only forward to the base list.
    /// </summary>
    public override domLink Add(domLink a_obj)
                {
                        return base.Add(a_obj);
                }

                public override bool Remove(string a_id)
                {
                        return base.Remove(a_id);
                }

                /// <summary>   Clone. </summary>
                ///
                /// <returns>   A copy of this object. </returns>
                public override object Clone()
                {
                        return domCloner.CloneMapList<domLinkList,domLink>(this);
                }

                public override eContext Context
                {
                        get {return eContext.Link;}
                }
}
}
