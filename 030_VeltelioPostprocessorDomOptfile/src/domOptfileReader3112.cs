/*
 * Narrows the post-load steps. Parameters get only the axis modes access fix, and the script chain
 * drops FixScriptUnreplacedNames.
 */
using System;

using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.12
    /// </summary>
    public class domOptfileReader3112 : domOptfileReader3111
    {
        #region Construction

        public domOptfileReader3112(Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Obsolete / Ignore

        public override void PostLoadParams(System.Xml.XmlNode a_root)
        {
            // Neither a_root nor the base version is used; FixAxisModesAccess is the only step.
            FixAxisModesAccess();
        }

        public override void PostLoadScript()
        {
            FixScriptAxisMode();

            FixScriptFeedRateType();

            FixScriptXml();

            FixScriptLicenceInfo();

            FixScriptMoveType();
        }

        #endregion
    }
}
