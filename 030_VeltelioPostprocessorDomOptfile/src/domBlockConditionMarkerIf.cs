/*
 * Marks the opening if of a conditional block. It reuses the else-if marker's constructor and
 * expression handling, and differs only in display text, foldability and the visitor method it
 * dispatches to.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domBlockConditionMarkerIf : domBlockConditionMarkerElseIf, IBlockConditionMarkerIfRO
    {
        #region Constructors

        /// <summary>
        /// When no expression is given, the condition defaults to the literal text "false".
        /// </summary>
        public domBlockConditionMarkerIf(domParameterList a_parametersList, domCommandList a_commandList, string a_expression = "false")
            : base(a_parametersList, a_commandList, a_expression)
        {
        }

        #endregion

        #region IBlockConditionMarkerIfRO Members

        public override bool CanBeFolded { get { return true; } }

        /// <summary>
        /// Example: a UiExpression of x &gt; 1 yields if (x &gt; 1).
        /// </summary>
        public override string ToString()
        {
            return string.Format( "if ({0})", UiExpression );
        }

        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockConditionMarkerIf(this);
        }

        #endregion
    }
}
