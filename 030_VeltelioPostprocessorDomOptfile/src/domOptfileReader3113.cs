/*
 * Loads command definitions made of plain blocks and of blocks that refer to commands, tables,
 * nested texts or condition markers. LoadCommandDefinition walks the children of a definition
 * node. It loads plain pmp:block elements directly and loads referring elements through
 * LoadBlockReferring once IsReferencesValid confirms that any GUID id they carry exists in this
 * opt-file. A broken reference sends a warning naming m_loadedCommand, and the block is dropped.
 * LoadBlockItemsBuffer uses the first child's name to decide whether a node holds such a
 * definition. PreLoadBlockItemParameter applies the same GUID check to parameter ids.
 */
using System;
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.13
    /// </summary>
    public class domOptfileReader3113 : domOptfileReader3112
    {
        #region Construction

        public domOptfileReader3113(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // nothing.
        }

        #endregion

        #region Real Loading

        #region Blocks

        /// <summary>
        /// Чтение блока, ссылающегося на что-либо в опт-файле.
        /// </summary>
        /// <param name="a_node">Узел с определением блока.</param>
        /// <returns>Загруженный блок.</returns>
        public override domBlock LoadBlockReferring(XmlElement a_node)
        {
            // Dispatches on the element name. Condition markers are created directly by the
            // factory, with their expression passed through TranslateConditionString; else and
            // end-if markers take no expression.
            switch (a_node.Name)
            {
                case "pmp:block-cmd":
                    return LoadBlockNestedCommand(a_node);

                case "pmp:block-table":
                    return LoadBlockTable(a_node);

                case "pmp:block-condition-marker-if":
                    return domFactory<domBlockListFactory>.Instance.CreateConditionMarkerIf(m_optfile.Parameters, m_optfile.Commands, TranslateConditionString(a_node.GetAttribute("expression")));
                case "pmp:block-condition-marker-else-if":
                    return domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElseIf(m_optfile.Parameters, m_optfile.Commands, TranslateConditionString(a_node.GetAttribute("expression")));
                case "pmp:block-condition-marker-else":
                    return domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElse();
                case "pmp:block-condition-marker-end-if":
                    return domFactory<domBlockListFactory>.Instance.CreateConditionMarkerEndIf();
                case "pmp:block-nested-text":
                    return LoadBlockNestedText(a_node);
                // Any other element, including pmp:block-description, yields null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Чтение загруженного определения команды.
        /// </summary>
        /// <param name="a_root">Узел с определением команды.</param>
        /// <returns>Загруженное определение команды.</returns>
        public override domBlockList LoadCommandDefinition(XmlElement a_root)
        {
            domBlockList list = domFactory<domBlockListFactory>.Instance.CreateBlockList();

            // Children are read in document order, so the blocks keep that order in the list.
            foreach (XmlElement node in a_root.ChildNodes)
            {
                domBlock block = null;

                // Plain blocks go to LoadBlock together with the list being built. Any other
                // element is loaded only if its references resolve.
                if (node.Name == "pmp:block")
                {
                    block = LoadBlock(node, list);
                }
                else if (IsReferencesValid(node))
                {
                    block = LoadBlockReferring(node);
                }

                // A null block, from an unknown element or a failed reference check, is skipped
                // together with its description.
                if (block != null)
                {
                    string description = GetDescription(node);
                    if (!string.IsNullOrEmpty(description))
                    {
                        // The description goes in as its own block, placed directly before the
                        // block it describes.
                        list.Add( (domBlock) domFactory<domBlockListFactory>.Instance.CreateBlockDescription(description));
                    }

                    // The disabled flag is read from the child node itself and applied to the
                    // block before the block is added.
                    block.Disabled = ParseBool(node.GetAttribute("disabled"));
                    list.Add(block);
                }
            } // for

            return list;
        }

        /// <summary>
        /// Проверка того, что все блоки находятся в опт-файле, на который ссылаются.
        /// </summary>
        /// <param name="a_node">Проверяемый узел.</param>
        /// <returns>true, если все блоки находятся в опт-файле, на который ссылаются.</returns>
        protected virtual bool IsReferencesValid(XmlElement a_node)
        {
            XmlElement node = null;
            string description = string.Empty;

            // Only command, table and nested-text references are checked; every other element
            // counts as valid.
            if ((a_node.Name == "pmp:block-cmd") || (a_node.Name == "pmp:block-table") || (a_node.Name == "pmp:block-nested-text"))
            {
                string id = a_node.GetAttribute("id");
                // Ids that are not GUIDs are accepted without any lookup.
                if (!IsGuidId(id))
                {
                    return true;
                }

                switch (a_node.Name)
                {
                    case "pmp:block-cmd":
                        // A command reference must match a pmp:user-command with this id under
                        // m_commandsNode. A table reference is resolved through SelectTableNode.
                        node = SelectNode(m_commandsNode, "pmp:user-command[@id = '" + id + "']");
                        description = Strings.sCommand;
                        break;
                    case "pmp:block-table":
                        node = SelectTableNode(id);
                        description = Strings.sTable;
                        break;
                    case "pmp:block-nested-text":
                        // Nested texts are looked up in the loaded texts dictionary, not in the
                        // XML. This case returns directly and never reaches the null check below.
                        if (!m_optfile.Texts.ContainsKey(id))
                        {
                            SendWarning(string.Format(Strings.sCorruptBlockItemWarning,
                                                      Strings.sNestedText.ToLowerInvariant(),
                                                      id,
                                                      m_loadedCommand.Name,
                                                      GetPositionOfWrongBlock()));
                            return false;
                        }
                        return true;
                    default:
                        break;
                }

                // A lookup that found nothing sends a warning with the reference kind, the id, the
                // current command name and the block position, and the block is rejected. The
                // warning reads m_loadedCommand.Name, so a command must be loading when this runs.
                if (node == null)
                {
                    SendWarning(string.Format(Strings.sCorruptBlockItemWarning,
                                              description.ToLowerInvariant(),
                                              id,
                                              m_loadedCommand.Name,
                                              GetPositionOfWrongBlock()));
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Предварительная загрузка параметра для блока.
        /// </summary>
        /// <param name="a_id">Идентификатор параметра.</param>
        /// <returns>true, если параметр можно загружать.</returns>
        public override bool PreLoadBlockItemParameter(string a_id)
        {
            // A GUID id that is missing from the loaded parameters sends a warning and rejects the
            // item. Non-GUID ids skip this check.
            if (IsGuidId(a_id) && !m_optfile.Parameters.ContainsKey(a_id))
            {
                SendWarning(string.Format(Strings.sCorruptBlockItemWarning,
                                          Strings.sParameter.ToLowerInvariant(),
                                          a_id,
                                          m_loadedCommand.Name,
                                          GetPositionOfWrongBlockItem()));
                return false;
            }

            // Ids that pass the check are still rejected when the obsolete parameter list marks
            // them as ignored.
            return !m_obsoleteParameters.IsIgnored(a_id);
        }

        protected override IBlockAggregator LoadBlockItemsBuffer(XmlElement a_root)
        {
            // An element with no children gives an empty block list rather than null.
            if (a_root.FirstChild == null)
            {
                return domFactory<domBlockListFactory>.Instance.CreateBlockList();
            }

            // The base loader gets the first try. The first child's name is inspected only when
            // the base returns null.
            IBlockAggregator result = base.LoadBlockItemsBuffer(a_root);

            if (result != null)
            {
                return result;
            }
            
            // Only the first child decides. If it is a referring element, a condition marker or a
            // description, the whole node is read as a command definition; otherwise the method
            // returns null.
            switch (a_root.FirstChild.Name)
            {
                case "pmp:block-cmd":
                case "pmp:block-table":
                case "pmp:block-condition-marker-if":
                case "pmp:block-condition-marker-else-if":
                case "pmp:block-condition-marker-else":
                case "pmp:block-condition-marker-end-if":
                case "pmp:block-nested-text":
                case "pmp:block-description":
                    return LoadCommandDefinition(a_root);
            }

            return null;
        }

        /// <summary>
        /// Файл с настройками, в котором зародился элемент списка.
        /// </summary>
        protected override eDependency DefaultTextDependency
        {
            // Texts default to the IndependentIfOutput dependency.
            get { return eDependency.IndependentIfOutput; }
        }

        /// <summary>
        /// Обработка набора блоков, созданного на основе описания команды, таблицы или группы.
        /// </summary>
        /// <param name="a_list">Загруженный набор блоков.</param>
        public override void PostLoadBlockItemList(domBlockItemList a_list)
        {
            // Nothing to do.
        }
        #endregion

        #endregion

    }
}
