/*
 * Wraps a reference to a parameter as a column value. When the referenced parameter changes and
 * the column's caption still equals the default derived from the old parameter, the caption
 * follows the new parameter's name. A caption set to anything else is left untouched.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domColumnValueHolderParameter : domParameterValueHolderParameter, IColumnValueHolder
    {

        #region Constructors
        public domColumnValueHolderParameter(domParameterBase a_parameter)
            : base(a_parameter)
        {

        }

        #endregion

        #region Properties

        public override object Value
        {
            get 
            { 
                return base.Value;
            }
            set
            {
                bool bUpdateCaption = false;
                domColumn column = Parent as domColumn;
                if (null != column)
                {
                    // Computed before m_Reference is replaced, so the caption is checked against
                    // the outgoing parameter's name. The null test comes first, which keeps
                    // DefaultColumnCaption from being read without a reference.
                    bUpdateCaption = (null != Reference && column.Caption == DefaultColumnCaption);
                }
                
                m_Reference = value as domParameterBase; 
                
                if ( bUpdateCaption && null != Reference )
                {
                    // For example, a column captioned Speed that referenced parameter Speed
                    // becomes Feed after parameter Feed is assigned.
                    column.Caption = DefaultColumnCaption;
                }
                Notify(CreateNotification(eAction.Value, this));
            }
        }

        public override string Id
        {
            get
            {
                // Uses the parameter name when there is a reference, and otherwise falls back to
                // the base identifier.
                if (null != Reference)
                    return Reference.Name;
                return base.Id;
            }
        }

        public override Fundamental.eContext OwnersContext
        {
            get { return Fundamental.eContext.Column; }
        }

        #endregion

        #region Operations
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.VisitColumnValueHolderParameter(this);
        }

        public string DefaultColumnCaption { get { return Reference.Name; } }
        #endregion
    }
}
