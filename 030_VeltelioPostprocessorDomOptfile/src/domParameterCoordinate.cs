/*
 * A generic parameter that always reports the Coordinate type and carries a category and table
 * usage besides the base parameter data. Visitors see it through the generic-parameter start and
 * end calls, with its value visited in between. Cloning copies the parameter and then gives the
 * copy a cloned value.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterCoordinate : domParameterBase, IParameterGenericRO
    {
        public domParameterCoordinate(string a_sId, string a_sName, eParameterCategory a_category, eTableUsage a_tableUsage, eNcbType a_ncbType, int a_ncbParam1, int a_ncbParam2, bool a_isIncrementalSupported, string a_sHelp, eGuiContext a_guiContext)
            : base(a_sId, a_sName, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
        {
            // Category and table usage are not passed to the base constructor, so they are kept
            // here.
            m_Category = a_category;
            m_tableUsage = a_tableUsage;
        }

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // A false return skips both the value visit and the end call.
            if (a_visitor.VisitParameterGenericStart(this))
            {
                m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitParameterGenericEnd(this);
            }
        }
        #endregion

        #region IParameterRO
        public override bool IsCoordinate
        {
            get
            {
                return true;
            }
        }

        public override bool IsGeneric
        {
            get
            {
                return true;
            }
        }

        [Comparable]
        public override eParameterType Type
        {
            get
            {
                return eParameterType.Coordinate;
            }
        }
        #endregion

        public override object Clone()
        {
            domParameterCoordinate clone = base.Clone<domParameterCoordinate>();
            // The clone gets its own object from m_ParameterValue.Clone(). The 'as' cast yields
            // null if that clone is not a domParameterValueBase.
            clone.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;
            return clone;
        }
    }
}
