/*
 * Lists the sections a check can cover. Each member except None carries a
 * DescriptionLocalisedAttribute with a string key. Values follow declaration order, so the
 * settings subsections sit between Settings and Commands.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public enum eCheckSettings
    {
        /// <summary>
        /// None is 0. It is therefore the value of any unassigned field of this type, and it has no
        /// description attribute.
        /// </summary>
        None,
        [DescriptionLocalisedAttribute("sRevisionHistory")]
        History,
        [DescriptionLocalisedAttribute("sSettings")]
        Settings,
        [DescriptionLocalisedAttribute("sGeneral")]
        SettingsGeneral,
        [DescriptionLocalisedAttribute("sFeedRates")]
        SettingsFeedRates,
        [DescriptionLocalisedAttribute("sArcsAndSplines")]
        SettingsArcsSplines,
        [DescriptionLocalisedAttribute("sMachineKinematics")]
        SettingsKinematics,
        [DescriptionLocalisedAttribute("sMultiaxisConfiguration")]
        SettingsMultiAxis,
        [DescriptionLocalisedAttribute("sRetractAndReconfigure")]
        SettingsRetractReconfigure,
        [DescriptionLocalisedAttribute("sCommands")]
        Commands,
        [DescriptionLocalisedAttribute("sStructures")]
        Structures,
        [DescriptionLocalisedAttribute("sFormats")]
        Formats,
        [DescriptionLocalisedAttribute("sParameters")]
        Parameters,
        [DescriptionLocalisedAttribute("s71133489")]
        Script
    }
}
