using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   List of formats. </summary>
public class domFormatList: domNamedElementList<domFormat,domOptfile,IOptfileVisitor>
{
        /// <summary>   Default constructor. </summary>
        public domFormatList()
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                // When VisitStart returns false, neither the formats nor VisitEnd are visited.
                if(a_visitor.VisitStart(this))
                {
                        foreach(domFormat format in Values)
                                format.Accept(a_visitor);
                
                        a_visitor.VisitEnd(this);
                }
        }

        /// <summary>
        /// No copy is made; this always returns null.
        /// </summary>
        public object AddCopyOf(string a_id_src, string a_idNew, string a_nameNew)
        {
                return null;
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                // The cloner builds a new list holding clones of the formats, so changes to the
                // copy do not reach this list.
                return domCloner.CloneMapList<domFormatList,domFormat>(this);
        }

        public override eContext Context
        {
                get {return eContext.Format;}
        }
}
}
