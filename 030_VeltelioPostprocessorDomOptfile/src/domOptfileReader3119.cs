using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;


namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.19
    /// </summary>
    public class domOptfileReader3119 : domOptfileReader3118
    {
        #region Construction

        public domOptfileReader3119(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Команды

        /// <summary>
        /// Создание таблицы команды по заранее заданным настройкам.
        /// </summary>
        /// <param name="a_id">Идентификатор создаваемой таблицы.</param>
        /// <param name="a_node">Узел с описанием таблицы метаинформации.</param>
        /// <returns>Созданная таблица.</returns>
        public override domBlockTable CreateCommandItemTable(string a_id, XmlElement a_node)
        {
            // An obsolete table id is first swapped for its replacement, so references to old
            // tables reach the current one.
            domBlockTable blockTable = domFactory<domBlockListFactory>.Instance.CreateBlockTable(m_optfile.Tables[m_obsoleteTables.GetReplacement(a_id)]);

            blockTable.TableOutputMode = uEnum<eTableOutputMode>.Parse(a_node.GetAttribute("tableItemType"), true);

            // A single table asking for block numbers turns the option on for all tables; it is
            // never turned off here.
            if (ParseBool(a_node.GetAttribute("outputBlockNumber")) && !m_optfile.General.BlockNumberOutputForTables)
            {
                m_optfile.General.BlockNumberOutputForTables = true;
            }

            return blockTable;
        }

        #endregion
    }
}
