using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Function definition. </summary>
public class domFunction: domIdentifiedElement<domFunctionList,IOptfileVisitor>
{
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="a_sId">    The identifier. </param>
        public domFunction(string a_sId): base(a_sId)
        {
        }

        /// <summary>
        /// Id is overridden only to carry the attributes: it takes part in comparison and serves as
        /// the element's key inside its list.
        /// </summary>
        [ComparableAttribute]
        [ListElementIdentifierAttribute]
        public override string Id
        {
                get{return base.Id;}
                set{base.Id = value;}
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                a_visitor.Visit(this);
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                // No state beyond the base members, so the base member clone is the whole copy.
                domFunction function = Clone<domFunction>();
                return function;
        }

        public override eContext Context
        {
                get {return eContext.Script;}
        }
}
}
