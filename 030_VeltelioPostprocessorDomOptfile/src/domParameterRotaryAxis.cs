/*
 * A rotary axis parameter that adds angle roll-over and angle style settings to the base axis.
 * Each setting raises a notification when set. Units are fixed to Angular and incremental output
 * is reported unsupported.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterRotaryAxis : domParameterAxis, IParameterRotaryAxisRO
    {
        /// <summary>
        /// Backing field for AngleRollOver, whose setter notifies on every assignment.
        /// </summary>
        private eAngleRollOver m_AngleRollOver;
        /// <summary>
        /// Backing field for AngleStyle, whose setter sends a presentation-change notification.
        /// </summary>
        private eAngleStyles m_angleStyle;

        public domParameterRotaryAxis(string a_sId, string a_sName, bool a_bIsWorkplaneAxis, eNcbType a_ncbType, bool a_isIncrementalSupported, string a_sHelp, eGuiContext a_guiContext)
            : base(a_sId, a_sName, a_bIsWorkplaneAxis, a_ncbType, a_isIncrementalSupported, a_sHelp, a_guiContext)
        {

        }

        #region IParameterRotaryAxisRO members
        public override bool IsRotary
        {
            get
            {
                return true;
            }
        }

        [Comparable]
        public eAngleRollOver AngleRollOver
        {
            get
            {
                return m_AngleRollOver;
            }
            set
            {
                // No equality check, so assigning the same value still notifies, with the axis
                // itself as the parameter.
                m_AngleRollOver = value;

                Notify(CreateNotification(eAction.AngleRollOver, this));
            }
        }

        [Comparable]
        public eAngleStyles AngleStyle 
        {
            get 
            { 
                return m_angleStyle; 
            }
            set
            {
                // Also notifies on every set, but passes the new style instead of the axis.
                m_angleStyle = value;

                Notify(CreateNotification(eAction.RotaryPresentationChange, value));
            }
        }
        #endregion

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitParameterRotaryAxisStart(this))
            {
                m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitParameterRotaryAxisEnd(this);
            }
        }
        #endregion

        #region IParameterRO
        public override eNcbUnits Units
        {
            get
            {
                // Assignments are ignored, so reading always returns Angular whatever was set.
                return eNcbUnits.Angular;
            }
            set
            {
                // axis units are always Angular
            }
        }

        public override bool IsIncrementalSupported
        {
            get
            {
                // Returns false even when the constructor received true, and that argument was
                // forwarded to the base.
                return false;
            }
        }
        #endregion
    }
}
