/*
 * Wraps a function as a column value under the Column owner context, identified by its textual
 * form, with Function as the default column caption.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domColumnValueHolderFunction : domParameterValueHolderFunction, IColumnValueHolder
    {
        #region Constructors
        public domColumnValueHolderFunction(string a_sValue)
            : base(a_sValue)
        {
        }

        #endregion

        #region Properties

        public override Fundamental.eContext OwnersContext
        {
            get { return Fundamental.eContext.Column; }
        }

        public override string Id
        {
            get
            {
                return ToString();
            }
        }
        #endregion
        #region Operations
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.VisitColumnValueHolderFunction(this);
        }

        public string DefaultColumnCaption { get { return "Function"; } }
        #endregion
    }
}
