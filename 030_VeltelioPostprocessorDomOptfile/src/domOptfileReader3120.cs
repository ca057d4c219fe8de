/*
 * Loads runtime event levels from the pp-event list. Two events get default levels before the file
 * is read. Each listed event is then added from the prototypes if it is missing, and its level is
 * set from the value attribute.
 */
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.20
    /// </summary>
    public class domOptfileReader3120 : domOptfileReader3119
    {
        #region Construction

        public domOptfileReader3120(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // nothing.
        }

        #endregion

        #region Загрузка данных

        #region Нестандартные события во время выполнения.

        public virtual void PreLoadRuntimeEvents()
        {
            // Sets the default levels for events 0655 and 0136. LoadConfigGeneralEvents calls this
            // before reading the file, so values in the file override these defaults.
            m_optfile.RunTimeEvents["0655"].Level = domRunTimeEvent.ValueToWarningLevel(eRuntimeEventValue.Warning);
            m_optfile.RunTimeEvents["0136"].Level = domRunTimeEvent.ValueToWarningLevel(eRuntimeEventValue.Error);
        }

        #endregion

        protected override void LoadRuntimeEventValue(XmlElement a_node, domRunTimeEvent a_runtimeEvent)
        {
            int level;
            // The value attribute is parsed as an eRuntimeEventValue and converted to a numeric
            // warning level.
            level = domRunTimeEvent.ValueToWarningLevel(uEnum<eRuntimeEventValue>.Parse(a_node.GetAttribute("value"), true));
            a_runtimeEvent.Level = level;
        }

        /// <summary>
        /// The base version is not called, so event loading comes entirely from this method.
        /// </summary>
        public override void LoadConfigGeneralEvents(XmlNode a_root)
        {
            domRunTimeEventList eventPrototypes = domFactory<domRunTimeEventFactory>.Instance.Prototypes;
            PreLoadRuntimeEvents();

            XmlElement root = SelectNode(a_root, "pmp:configuration/pmp:config-pp-events");

            foreach (XmlElement node in SelectNodes(root, "pmp:pp-event"))
            {
                string id = node.GetAttribute("id");

                // An event not yet in the opt-file is added as a clone of its prototype. Ids that
                // have no prototype are skipped without a warning.
                if (!m_optfile.RunTimeEvents.ContainsKey(id))
                {
                    if (!eventPrototypes.ContainsKey(id))
                    {
                        continue;
                    }

                    m_optfile.RunTimeEvents.Add(eventPrototypes[id].Clone<domRunTimeEvent>());
                }

                LoadRuntimeEventValue(node, m_optfile.RunTimeEvents[id]);
            }
        }

        #endregion
    }
}
