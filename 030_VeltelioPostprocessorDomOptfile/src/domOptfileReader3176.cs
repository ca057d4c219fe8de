/*
 * Adds translation support: parameters may carry a translatable flag, general settings gain a
 * target language from config-comments, and LoadMain ends by filling the optfile's translation
 * list from the data provider.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3176 : domOptfileReader3173
    {
        #region Constructors/Destructor

        public domOptfileReader3176(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override domParameterBase LoadParameter(XmlElement a_node, domFormat a_format)
        {
            var v_parameter = base.LoadParameter(a_node, a_format);
            if (v_parameter != null)
            {
                // Only an explicit attribute changes IsTranslatable, so parameters without it keep
                // whatever the base reader set.
                if (a_node.HasAttribute("translatable"))
                {
                    v_parameter.IsTranslatable = ParseBool(a_node.GetAttribute("translatable"));
                }
            }

            return v_parameter;
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            var v_keepNode = SelectNode(a_root, "pmp:configuration/pmp:config-comments");
            m_optfile.General.TranslateTo = v_keepNode.GetAttribute("translateTo");
        }

        public override void LoadMain(IOptfileDataProvider a_dataProvider)
        {
            base.LoadMain(a_dataProvider);

            // Translations load only after the inherited main content has been read.
            this.LoadTranslations(a_dataProvider);
        }

        /// <summary>
        /// Builds a fresh list from every provider entry and replaces m_optfile.Translations as a
        /// whole, so translations from an earlier load are not kept.
        /// </summary>
        public virtual void LoadTranslations(IOptfileDataProvider a_dataProvider)
        {
            var v_translationList = new domTranslationList();
            foreach (var v_translation in a_dataProvider.Translations)
            {
                v_translationList.AddTranslation(v_translation.Key, v_translation.Value.Value);
            }
            m_optfile.Translations = v_translationList;
        }

        #endregion
    }
}
