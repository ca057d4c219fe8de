/*
 * Extends general configuration loading with the turning program point, read after everything the
 * inherited reader loads.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3169 : domOptfileReader3165
    {
        #region Constructors/Destructor

        public domOptfileReader3169(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            // The program-point attribute of config-turning is parsed into eTurningProgramPoint by
            // uEnum and stored on the shared general settings.
            var v_turningNode = SelectNode(a_root, "pmp:configuration/pmp:config-turning");
            m_optfile.General.TurningProgramPoint = uEnum<eTurningProgramPoint>.Parse(
                v_turningNode.GetAttribute("program-point"), true);
        }

        #endregion
    }
}
