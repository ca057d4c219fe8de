/*
 * Extends general-settings loading with the choice of displayed settings pages. The Initialisation
 * page is hidden first. Then each name in the comma-separated list attribute is mapped through
 * GetPropertyPageName to an eSettings value and marked as displayed.
 */
using System.Xml;
using System;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.7.
    /// </summary>
    public class domOptfileReader3107 : domOptfileReader3106
    {
        #region Construction

        public domOptfileReader3107(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Styles

        /// <summary>
        /// Загрузка настроек общих параметров.
        /// </summary>
        /// <param name="a_root">Узел настроек общих параметров.</param>
        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-displayed-settings");

            // Only Initialisation is reset before the list is applied. Other pages keep the
            // Displayed value they already had, and the list can switch Initialisation back on.
            m_optfile.SettingPages[eSettings.Initialisation].Displayed = false;
            string list = node.GetAttribute("list");
            if (!string.IsNullOrWhiteSpace(list))
            {
                // Example: EnvironmentConfiguration,ProgramCycle marks Initialisation and
                // ProgramSupportedCycles as displayed.
                foreach (string sSetting in list.Split(','))
                {
                    eSettings eSetting = uEnum<eSettings>.Parse(GetPropertyPageName(sSetting), true);
                    m_optfile.SettingPages[eSetting].Displayed = true;
                }
            }
        }

        /// <summary>
        /// Получение имени страницы настроек из металанных.
        /// </summary>
        /// <param name="a_name">Имя атрибута в опт-файле.</param>
        /// <returns>Имя страницы приложения.</returns>
        protected virtual string GetPropertyPageName(string a_name)
        {
            // Maps page names used in the file to the application's page names. Both environment
            // pages collapse onto Initialisation, and any other name is returned unchanged for
            // enum parsing.
            if ((a_name == "EnvironmentConfiguration") || a_name == "EnvironmentInitialisation")
            {
                a_name = "Initialisation";
            }
            else if (a_name == "ProgramDrilling")
            {
                a_name = "ProgramCannedCycles";
            }
            else if (a_name == "ProgramCycle")
            {
                a_name = "ProgramSupportedCycles";
            }
            return a_name;
        }

        #endregion
    }
}
