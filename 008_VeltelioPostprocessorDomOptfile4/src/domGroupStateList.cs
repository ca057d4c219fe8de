using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Group state list. </summary>
public class domGroupStateList: domIdentifiedElementList<domGroupState,domParameterValueBase,IOptfileVisitor>
{
        /// <summary>   Default constructor. </summary>
        public domGroupStateList()
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                        // Unlike the other lists there is no VisitStart/VisitEnd pair; the states
                        // are handed to the visitor directly and cannot be skipped as a group.
                        foreach(domGroupState groupState in Values)
                                groupState.Accept(a_visitor);
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                return domCloner.CloneMapList<domGroupStateList,domGroupState>(this);
        }

        public override eContext Context
        {
                get {return eContext.GroupState;}
        }
}
}
