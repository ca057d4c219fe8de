/*
 * Adds loading of the string variable list to the general settings.
 */
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.14
    /// </summary>
    public class domOptfileReader3114 : domOptfileReader3113
    {
        #region Construction

        public domOptfileReader3114(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Загрузка данных

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            // The list is cleared after the base settings, so it holds exactly the tokens in the
            // file, in document order. Each token's key becomes Id and its value becomes Value,
            // and a file with no tokens leaves the list empty.
            m_optfile.StringVariableList.Clear();
            XmlNodeList tokenNodeList = SelectNodes(a_root, "pmp:configuration/pmp:config-string-variables/pmp:token");

            for (int i = 0; i < tokenNodeList.Count; i++)
            {
                domStringVariable stringVariable = new domStringVariable();
                XmlElement tokenElement = tokenNodeList[i] as XmlElement;
                stringVariable.Id = tokenElement.GetAttribute("key");
                stringVariable.Value = tokenElement.GetAttribute("value");
                m_optfile.StringVariableList.Add(stringVariable);
            }
        }

        #endregion
    }
}
