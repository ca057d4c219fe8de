/*
 * Adds reading of the linearizeFirstMove flag to the basic multiaxis settings and sets two
 * multiaxis settings to fixed values.
 */
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.8.
    /// </summary>
    public class domOptfileReader3108 : domOptfileReader3107
    {
        #region Construction

        public domOptfileReader3108(Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Настройки многокоординатности

        public override void LoadConfigMultiaxisBasic(XmlElement a_node)
        {
            base.LoadConfigMultiaxisBasic(a_node);

            m_optfile.Multiaxis.LineariseFirstMove = ParseBool(a_node.GetAttribute("linearizeFirstMove"));
            // After the base settings are read, the maximum machine angle change is always 360 and
            // rotary axes are always used for positioning, whatever the file contains.
            m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
            m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
        }

        #endregion
    }
}
