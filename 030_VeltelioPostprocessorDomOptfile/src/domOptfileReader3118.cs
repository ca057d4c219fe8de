using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.18
    /// </summary>
    public class domOptfileReader3118 : domOptfileReader3117
    {
        #region Construction

        public domOptfileReader3118(Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Настройки общих параметров

        /// <summary>
        /// Загрузка настроек общих параметров.
        /// </summary>
        /// <param name="a_root">Узел настроек общих параметров.</param>
        public override void LoadConfigGeneral(XmlNode a_root)
        {
            // The file mask is read before the base reader runs, so the base load can use it.
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-nc-file-mask");
            m_optfile.General.OutputNameTemplate = node.GetAttribute("value");

            base.LoadConfigGeneral(a_root);
        }

        #endregion
    }
}
