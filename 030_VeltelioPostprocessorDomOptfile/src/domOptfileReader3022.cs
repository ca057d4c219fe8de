/*
 * Loads table definitions with their columns, the block items that place a table in a command, and
 * the general time and date formats. Table ids shorter than 16 characters get a newly created id,
 * and the old-to-new pair goes into m_obsoleteTables. Every later lookup of a table id, from a
 * block item, a configuration reference or LoadTable itself, passes through GetReplacement, so it
 * lands on the new id. m_tablesNode, set by LoadTables, lets a table load the table it references
 * on demand, before that table's own turn comes. LoadElementLists loads tables before commands,
 * because a table block item is accepted only if its table is already in m_optfile.Tables.
 */
using System;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3022 : domOptfileReader3020
    {
        /// <summary>
        /// The tables container element, kept so SelectTableNode can find a referenced table by id
        /// during loading; null until LoadTables runs.
        /// </summary>
        protected XmlNode m_tablesNode = null;
        /// <summary>
        /// Old-to-new table id pairs recorded during the current load.
        /// </summary>
        protected domObsoleteItemList m_obsoleteTables = new domObsoleteItemList();

        public domOptfileReader3022(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        public virtual domBlockTable CreateCommandItemTable(string a_id, XmlElement a_node)
        {
            // The id is mapped to its replacement before the table lookup, so a block item written
            // with an old short id binds to the renamed table.
            domBlockTable item = domFactory<domBlockListFactory>.Instance.CreateBlockTable(m_optfile.Tables[m_obsoleteTables.GetReplacement(a_id)]);

            // tableItemType is read as an integer and cast to the output mode; an absent attribute
            // gives an empty string, which Convert.ToInt32 rejects with a FormatException.
            item.TableOutputMode = (eTableOutputMode)Convert.ToInt32(a_node.GetAttribute("tableItemType"));

            // One table item with outputBlockNumber "1" switches block numbering on for tables;
            // nothing here switches it back off.
            if(a_node.GetAttribute("outputBlockNumber") == "1" && !m_optfile.General.BlockNumberOutputForTables)
            {
                m_optfile.General.BlockNumberOutputForTables = true;
            }

            return item;
        }

        public virtual void Init(object a_data)
        {
            base.Init();

            // Clearing the pairs stops ids renamed during an earlier load from being applied to
            // the next one.
            m_obsoleteTables.Clear();
        }

        public virtual XmlElement SelectTableNode(string a_id)
        {
            // Finds the table child of the tables element whose id attribute equals a_id; it needs
            // LoadTables to have set m_tablesNode.
            return SelectNode(m_tablesNode, "pmp:table[@id = '" + a_id + "']");
        }

        protected override void LoadElementLists(XmlElement a_root, IOptfileDataProvider a_dataProvider)
        {
            LoadFormats(a_root);
            LoadTables(a_root);
            LoadStructures(a_root);
            LoadCommands(a_root);
            LoadScript(a_root);
        }

        public virtual domBlockTable LoadBlockTable(XmlElement a_node)
        {
            domBlockTable blockTable = null;

            string sId = m_obsoleteTables.GetReplacement(a_node.GetAttribute("id"));

            // If the table is not loaded, no block item is created and null is returned, which
            // LoadBlockReferring passes on.
            if(PreLoadCommandItemTable(sId))
            {
                blockTable = CreateCommandItemTable(sId, a_node);

                PostLoadCommandItemTable(blockTable); // MUST be called even if loading is terminated on this level
            }

            return blockTable;
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            // Listed formats are rewritten into .NET custom format strings, where lowercase mm
            // means minutes and uppercase MM means month. Example: "HH:MM:SS" becomes "HH:mm:ss"
            // and "dd/mm/yyyy" becomes "dd/MM/yyyy"; values not listed are kept unchanged.
            string sTimeFormat = SelectNode(a_root, "pmp:configuration/pmp:config-time-format").GetAttribute("value");
            string sDateFormat = SelectNode(a_root, "pmp:configuration/pmp:config-date-format").GetAttribute("value");

            if(sTimeFormat == "HH:MM:SS")
            {
                sTimeFormat = "HH:mm:ss";
            }
            else if(sTimeFormat == "H:MM:SS")
            {
                sTimeFormat = "H:mm:ss";
            }
            else if(sTimeFormat == "hh:MM:SS t")
            {
                sTimeFormat = "hh:mm:ss t";
            }
            else if(sTimeFormat == "h:MM:SS t")
            {
                sTimeFormat = "h:mm:ss t";
            }

            // "System Date" is renamed to "Short System Date"; the other date patterns only have
            // their month letters made uppercase.
            if(sDateFormat == "System Date")
            {
                sDateFormat = "Short System Date";
            }
            else if(sDateFormat == "dd/mm/yyyy")
            {
                sDateFormat = "dd/MM/yyyy";
            }
            else if(sDateFormat == "dd/mm/yy")
            {
                sDateFormat = "dd/MM/yy";
            }
            else if(sDateFormat == "d/m/yy")
            {
                sDateFormat = "d/M/yy";
            }
            else if(sDateFormat == "yy/mm/dd")
            {
                sDateFormat = "yy/MM/dd";
            }

            m_optfile.General.TimeFormat = sTimeFormat;
            m_optfile.General.DateFormat = sDateFormat;
        }

        public override domBlock LoadBlockReferring(XmlElement a_node)
        {
            domBlock block = base.LoadBlockReferring(a_node);

            // A cmd-item-table element becomes a table block item only when the base reader
            // recognises nothing.
            if(block == null && a_node.Name == "pmp:cmd-item-table")
            {
                block = LoadBlockTable(a_node);
            }

            return block;
        }

        public virtual domColumn LoadColumn(XmlElement a_node)
        {
            domColumn item = domFactory<domBlockListFactory>.Instance.CreateColumn();

            // A column whose parameter is ignored is rejected here, and the null return makes
            // LoadColumnList skip it.
            if(!PreLoadColumn(a_node, item))
            {
                return null;
            }

            item.Caption = a_node.GetAttribute("caption");
            item.Prefix = a_node.GetAttribute("prefix");
            item.Postfix = a_node.GetAttribute("postfix");
            item.OutputTotal = a_node.GetAttribute("outputTotal") == "1";

            string sAlignment = a_node.GetAttribute("alignment");

            eHorisontalAlignment alignment;

            // "right" and "left" map directly; any other value, an absent attribute included,
            // centres the column.
            if(sAlignment == "right")
            {
                alignment = eHorisontalAlignment.Right;
            }
            else if(sAlignment == "left")
            {
                alignment = eHorisontalAlignment.Left;
            }
            else
            {
                alignment = eHorisontalAlignment.Center;
            }

            item.Alignment = alignment;

            return item;
        }


        public virtual void LoadTables(XmlNode a_modelRoot)
        {
            m_tablesNode = SelectNode(a_modelRoot, "pmp:tables");
            
            // Children are loaded in document order, but a table referenced by another one may
            // already have been loaded earlier through that reference.
            foreach(XmlElement node in m_tablesNode.ChildNodes)
            {
                LoadTable(node);
            }
        }

        public virtual void LoadTable(XmlElement a_node)
        {
            string sId = a_node.GetAttribute("id");

            // The id goes through GetReplacement first, so a short id that a nested load has
            // already renamed is recognised as loaded.
            if(m_optfile.Tables.ContainsKey(m_obsoleteTables.GetReplacement(sId)))
            {
                return; // it was already loaded through the configReference
            }

            // A short id is given a newly created id, and the pair is recorded as ReplacedByUser
            // so every later reference to the old id maps to the new one.
            if(sId.Length < 16)
            {
                string newGuid = domGuid.Create();

                m_obsoleteTables.Add(new domObsoleteItem(eObsolescence.ReplacedByUser, sId, newGuid));

                sId = m_obsoleteTables.GetReplacement(sId);
            }

            string sName = m_optfile.Tables.CorrectUserName(a_node.GetAttribute("name"));

            eTableType type;

            // Only the exact type "Tool Table" gives a tool table; every other value gives a
            // toolpath table.
            if(a_node.GetAttribute("type") == "Tool Table")
            {
                type = eTableType.Tool;
            }
            else
            {
                type = eTableType.Toolpath;
            }

            domTable table = domFactory<domTableFactory>.Instance.CreateTable(sId, sName, type);

            // These two flags are true unless the attribute is exactly "0", so an absent attribute
            // turns them on.
            table.ViewAsComment = a_node.GetAttribute("viewAsComment") != "0";
            table.OutputHeading = a_node.GetAttribute("outputHeading") != "0";
            table.Heading = a_node.GetAttribute("heading");
            table.TotalString = a_node.GetAttribute("totalString");
            table.CommentStart = a_node.GetAttribute("commentStart");
            table.CommentEnd = a_node.GetAttribute("commentEnd");
            table.HorizontalSeparator = a_node.GetAttribute("horizontalSeparator");
            table.VerticalSeparator = a_node.GetAttribute("verticalSeparator");
            table.TotalString = a_node.GetAttribute("totalString");
            table.Description = GetDescription(a_node);

            string refId = m_obsoleteTables.GetReplacement(a_node.GetAttribute("configReference"));

            if(refId != "none")
            {
                // A referenced table that is not yet loaded is loaded now, recursively, and the id
                // is mapped again because that nested load may have just given it a new id.
                // Example: if this table refers to "T1" and T1 has not been read, LoadTable on
                // T1's node renames it to a new id G and adds G, and the second GetReplacement
                // turns "T1" into G so the lookup below finds it.
                if(!m_optfile.Tables.ContainsKey(refId))
                {
                    LoadTable(SelectTableNode(refId));
                    refId = m_obsoleteTables.GetReplacement(refId);
                }

                table.ConfigurationReference = m_optfile.Tables[refId];
            }

            LoadColumnList(a_node, table);

            // The table is added only after its reference and columns are set, so a later
            // ContainsKey check finds it complete.
            m_optfile.Tables.Add(table);
        }

        public virtual void LoadColumnList(XmlElement a_node, domTable a_table)
        {
            foreach(XmlElement node in a_node.SelectNodes("pmp:block/pmp:column", m_namespaceManager))
            {
                domColumn item = LoadColumn(node);

                if(item != null)
                {
                    a_table.Columns.Add(item);
                }
            }
        }

        /// <summary>
        /// Hook that runs after each table block item is created; empty here so a subclass can add
        /// work.
        /// </summary>
        public virtual void PostLoadCommandItemTable(domBlockTable a_item)
        {
        }

        /// <summary>
        /// A table block item is created only when its table is already loaded.
        /// </summary>
        public virtual bool PreLoadCommandItemTable(string a_id)
        {
            return m_optfile.Tables.ContainsKey(a_id);
        }

        public virtual bool PreLoadColumn(XmlElement a_node, domColumn a_column)
        {
            string sParameterId = a_node.GetAttribute("parameter");

            if(m_obsoleteParameters.IsIgnored(sParameterId))
            {
                return false;
            }

            // The parameter is fetched under its replacement id, so a renamed parameter still
            // binds to the column.
            domParameterBase parameter = GetParameter(a_node, m_obsoleteParameters.GetReplacement(sParameterId));

            a_column.ValueHolder = domFactory<domBlockListFactory>.Instance.
                CreateColumnValueHolder(eParameterValueHolderType.Parameter, parameter, m_optfile.Parameters, m_optfile.Commands);

            return true;
        }
    }
}
