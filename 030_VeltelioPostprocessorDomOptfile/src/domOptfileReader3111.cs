/*
 * Adjusts axis parameter loading and replaces the basic multiaxis settings loader. Axis parameters
 * gain an angle style when they are rotary. LoadConfigMultiaxisBasic reads the linearisation, axis
 * reset and first-move flags itself and does not call the base.
 */
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.11
    /// </summary>
    public class domOptfileReader3111 : domOptfileReader3110
    {
        #region Construction

        public domOptfileReader3111(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Parse optfile

        public override domParameterBase LoadParameterAxis(XmlElement a_node, string a_id, domFormat a_format)
        {
            domParameterBase param = base.LoadParameterAxis(a_node, a_id, a_format);

            string angleStyle = a_node.GetAttribute("angleStyle");
            domParameterRotaryAxis rotaryParam = param as domParameterRotaryAxis;
            // The angle style is applied only to rotary axis parameters with a non-empty
            // attribute. Linear axes and null results are returned unchanged.
            if (!string.IsNullOrEmpty(angleStyle) && rotaryParam != null)
            {
                rotaryParam.AngleStyle = uEnum<eAngleStyles>.Parse(angleStyle, true);
            }

            return param;
        }

        /// <summary>
        /// Настройка многокоординатности.
        /// </summary>
        /// <param name="a_node">Узел с настройками.</param>
        public override void LoadConfigMultiaxisBasic(XmlElement a_node)
        {
            // The base is not called, so only the attributes read below are taken from the node.
            // The single linearization flag drives both the mode (ByToolAxisAndPoint or None) and
            // join-up linearisation.
            if (ParseBool(a_node.GetAttribute("linearization")))
            {
                m_optfile.Multiaxis.Linearisation = eLinearisation.ByToolAxisAndPoint;
                m_optfile.Multiaxis.LineariseJoinUpMoves = true;
            }
            else
            {
                m_optfile.Multiaxis.Linearisation = eLinearisation.None;
                m_optfile.Multiaxis.LineariseJoinUpMoves = false;
            }

            // resetAxesBeforePure3Axis maps true to BeforePure3Axis and anything else to Never.
            m_optfile.Multiaxis.ResetAxes = ParseBool(a_node.GetAttribute("resetAxesBeforePure3Axis")) ? eResetAxes.BeforePure3Axis : eResetAxes.Never;
            m_optfile.Multiaxis.LineariseFirstMove = ParseBool(a_node.GetAttribute("linearizeFirstMove"));
            m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
            m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
        }

        /// <summary>
        /// Overridden as a no-op, so no base post-processing is applied to block item parameters by
        /// this reader or its subclasses.
        /// </summary>
        public override void PostLoadBlockItemParameter(domBlockItemParameter a_item)
        {
            // Nothing to do.
        }
        #endregion
    }

}
