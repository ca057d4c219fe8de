/*
 * A group state is an identified element holding one string Value. Setting the value raises a
 * Value notification, a visitor receives the state as a single node, and ToString returns its id.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Group state. </summary>
public class domGroupState: domIdentifiedElement<domGroupStateList,IOptfileVisitor>
{
        /// <summary>   Constructor. </summary>
        public domGroupState(string a_sId): base(a_sId)
        {
        }

        public override string ToString()
        {
            return this.Id;
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                a_visitor.Visit(this);
        }
        
        /// <summary>
        /// Always false here; domGroupStateProtected overrides it to return true.
        /// </summary>
        [ComparableAttribute]
        public virtual bool IsProtected
        {
                get { return false; }
        }
        
        [ComparableAttribute]
        public string Value
        {
                get{return m_Value;}
                set
                {
                        m_Value = value;
                    Notify(CreateNotification(eAction.Value, this));
                }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                domGroupState state = Clone<domGroupState>();
                return state;
        }

        public override eContext Context
        {
                get {return eContext.GroupState;}
        }

        /// <summary>
        /// Protected so that subclasses such as domGroupStateProtected use the same storage; it
        /// starts empty rather than null.
        /// </summary>
        protected string        m_Value = string.Empty;
}
}
