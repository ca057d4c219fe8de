/*
 * Extends kinematics loading with a flag that bypasses linear-axis overtravel checks.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3181 : domOptfileReader3179
    {
        #region Constructors/Destructor

        public domOptfileReader3181(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override void LoadConfigKinematics(XmlNode a_root, IOptfileDataProvider a_dataProvider)
        {
            base.LoadConfigKinematics(a_root, a_dataProvider);

            // Read after the inherited kinematics, the attribute goes through Convert.ToBoolean
            // with no FormatException caught, so a missing or non-boolean value ends loading with
            // that exception.
            var v_configKinematicsNode = SelectNode(@"pmp:configuration/pmp:config-kinematics");

            m_optfile.Kinematics.BypassLinearAxisOvertravelChecks = Convert.ToBoolean(v_configKinematicsNode.GetAttribute("bypassLinearAxisOvertravelChecks"));
        }

        #endregion
    }
}
