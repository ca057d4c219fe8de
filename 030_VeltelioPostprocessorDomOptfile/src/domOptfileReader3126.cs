/*
 * Adds the merge-output-with-parent flag to the general settings.
 */
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3126 : domOptfileReader3122
    {
        #region Construction

        public domOptfileReader3126(INotifierInteractive a_notifier)
            :base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Загрузка данных

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            // The base settings load first, so this flag is read after every earlier general
            // setting.
            base.LoadConfigGeneral(a_root);

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-merge-output-with-parent");
            m_optfile.MergeOutputWithParent = ParseBool(node.GetAttribute("value"));
        }

        #endregion
    }
}
