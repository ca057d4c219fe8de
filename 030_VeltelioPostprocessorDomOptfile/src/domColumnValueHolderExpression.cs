/*
 * Wraps an expression as a column value. The column gets its own parameter and command lists, held
 * in fields and returned by the overridden properties, and reports the Column owner context.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{

    public class domColumnValueHolderExpression : domParameterValueHolderExpression, IColumnValueHolder {

        #region Constructors
        public domColumnValueHolderExpression(string a_value, domParameterList a_paramList, domCommandList a_cmdList)
            : base(a_value)
        {
            m_parametersList = a_paramList;
            m_commandList    = a_cmdList;
            // Assigned after the lists so the overridden ParametersList and CommandList already
            // return them when the base UiValue setter runs.
            UiValue          = a_value;
        }
        #endregion

        #region Properties

        public override Fundamental.eContext OwnersContext
        {
            get { return Fundamental.eContext.Column; }
        }
        #endregion
        #region Operations
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.VisitColumnValueHolderExpression(this);
        }

        public override domParameterList ParametersList
        {
            get { return m_parametersList; }
        }
        public override domCommandList CommandList
        {
            get { return m_commandList; }
        }
        /// <summary>
        /// The identifier equals the textual form, so two holders with the same text share an Id.
        /// </summary>
        public override string Id
        {
            get
            {
                return ToString();
            }
        }

        public string DefaultColumnCaption { get { return "Expression"; } }

        #endregion
        #region Data
        protected domParameterList m_parametersList;
        protected domCommandList m_commandList;
        #endregion
    }
}
