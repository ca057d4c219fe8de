using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Group state protected. </summary>
public class domGroupStateProtected: domGroupState
{
        /// <summary>   Constructor. </summary>
        public domGroupStateProtected(string a_sId): base(a_sId)
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                // This override calls Visit with the protected type, so the visitor can treat
                // protected states apart from ordinary ones.
                a_visitor.Visit(this);
        }

        public override bool IsProtected
        {
                get { return true; }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                // Clone<domGroupStateProtected> keeps the runtime type, so a copy stays protected.
                domGroupStateProtected state = Clone<domGroupStateProtected>();
                return state;
        }
}
}
