/*
 * Represents a generic parameter that keeps a parameter type and an optional master parameter id.
 * The master is resolved on each read by looking the id up in the parent parameter list. The
 * parameter takes part in a visitor walk that covers its value, and cloning gives the copy its own
 * clone of the value.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using Utilities;
    using Veltelio.Postprocessor.Dom.Fundamental;

    public class domParameterGeneric :
        domParameterBase,
        IParameterGenericRO
    {

        eParameterType m_Type;
        /// <summary>
        /// An empty id means no master. MasterParameter also resets the id to empty when a lookup
        /// fails.
        /// </summary>
        string m_sMasterId = string.Empty;

        public domParameterGeneric(string a_sId,
            string a_sName,
            eParameterType a_type,
            eParameterCategory a_category,
            eTableUsage a_tableUsage,
            eNcbType a_ncbType,
            int a_ncbParam1,
            int a_ncbParam2,
            bool a_isIncrementalSupported,
            string a_sHelp,
            eGuiContext a_guiContext = eGuiContext.None)
            : base(a_sId, a_sName, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
        {
            // m_Category and m_tableUsage come from domParameterBase and are set here because the
            // base constructor does not take them.
            m_Type = a_type;
            m_Category = a_category;
            m_tableUsage = a_tableUsage;
        }

        /// <summary>
        /// The value is visited, and the end callback made, only when VisitParameterGenericStart
        /// returns true, so a visitor can skip the whole parameter.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitParameterGenericStart(this))
            {
                m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitParameterGenericEnd(this);
            }
        }

        #region public properties

        /// <summary>
        /// True only when the stored type is Coordinate, even though this class is used for generic
        /// parameters.
        /// </summary>
        public override bool IsCoordinate
        {
            get
            {
                return m_Type == eParameterType.Coordinate;
            }
        }

        public override bool IsGeneric
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns null when there is no id or no parent. When the parent list lacks the id, the id
        /// is cleared, so later reads return null at once even if a parameter with that id is added
        /// afterwards.
        /// </summary>
        public override IParameterRO MasterParameter
        {
            get
            {
                if (String.IsNullOrEmpty(m_sMasterId))
                {
                    return null;
                }

                if (this.m_Parent == null)
                {
                    return null;
                }

                domParameterList l_parameterList = this.m_Parent as domParameterList;
                if (l_parameterList.ContainsKey(m_sMasterId))
                {
                    return l_parameterList[m_sMasterId];
                }
                m_sMasterId = string.Empty;

                return null;
            }
        }

        /// <summary>
        /// Write-only: callers read the resolved parameter through MasterParameter instead.
        /// </summary>
        public string MasterId
        {
            set
            {
                m_sMasterId = value;
            }
        }
        [Comparable]
        public override eParameterType Type
        {
            get
            {
                return this.m_Type;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// The base clone is followed by replacing ParameterValue with a clone of this value, so
        /// the copy and the original do not share one value object.
        /// </summary>
        public override object Clone()
        {
            domParameterGeneric l_param = base.Clone<domParameterGeneric>();

            l_param.ParameterValue = this.m_ParameterValue.Clone() as domParameterValueBase;

            return l_param;
        }

        #endregion
    }
}
