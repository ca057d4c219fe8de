/*
 * Loads the optfile's tables section, and the columns and block items that refer to tables.
 * LoadElementLists reads every table before the inherited element lists, so table lookups made
 * while those lists load can find tables by id. A table id shorter than 16 characters is given a
 * freshly generated id, and the old/new pair is kept in m_obsoleteTables. Table ids from a
 * configReference, a cmd-item-table or CreateCommandItemTable are passed through GetReplacement
 * before use, so they reach the new id. Init clears that map along with the inherited state.
 */
#region

using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Optfile48.Factories;
using Veltelio.Postprocessor.Fundamental;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3022 : domOptfileReader3020
    {
        /// <summary>
        /// Only LoadTables sets this field, to the pmp:tables element. SelectTableNode reads it, so
        /// LoadTables must have run before any table node is selected.
        /// </summary>
        protected XmlNode m_tablesNode;

        #region member data

        /// <summary>
        /// This should only be used for the loading of legacy postfiles.
        /// Looking up the tables section for a single table is time consuming and not recomended in any other circumstances
        /// </summary>
        protected domObsoleteItemList m_obsoleteTables = new domObsoleteItemList();

        #endregion

        // Init

        public domOptfileReader3022()
        {
        }

        // Primitive methods

        public domBlockItemTable CreateCommandItemTable(string a_id, XmlElement a_node)
        {
            // The id is mapped through m_obsoleteTables before indexing the tables.
            // LoadCommandItemTable calls this method only after PreLoadCommandItemTable has
            // confirmed that the table exists.
            domBlockItemTable btiNew = domFactory<domBlockListFactory>.Instance.CreateBlockItemTable(m_optfile.Tables[m_obsoleteTables.GetReplacement(a_id)]);
            // tableItemType must hold an integer, which is cast to eTableType. A missing attribute
            // gives an empty string, and Convert.ToInt32 rejects that with a FormatException.
            btiNew.Type = (eTableType)Convert.ToInt32(a_node.GetAttribute("tableItemType"));
            // Only "1" turns block number output on.
            btiNew.OutputBlockNumber = (a_node.GetAttribute("outputBlockNumber") == "1" ? true : false);

            return btiNew;
        }

        public void Init(object a_data)
        {
            base.Init();
            m_obsoleteTables.Clear();
        }

        public XmlElement SelectTableNode(string a_id)
        {
            // The id is placed between single quotes in an XPath predicate. For example, id abc
            // gives pmp:table[@id = 'abc'].
            return (SelectSingleNode(m_tablesNode, String.Format("pmp:table[@id = '{0}']", a_id)));
        }

        // Overriden methods

        protected override void LoadElementLists(XmlElement a_root)
        {
            // Tables are loaded before the inherited element lists, so anything loaded there that
            // looks a table up by id will find it.
            LoadTables(a_root);

            base.LoadElementLists(a_root);
        }

        public domBlockItemTable LoadCommandItemTable(XmlElement a_node)
        {
            domBlockItemTable btiNew = null;
            // The id is mapped first, so a short id that LoadSingleTable replaced still reaches
            // its table.
            string id = m_obsoleteTables.GetReplacement(a_node.GetAttribute("id"));

            // If no table with that id was loaded, nothing is created and null is returned.
            if (PreLoadCommandItemTable(id))
            {
                btiNew = CreateCommandItemTable(id, a_node);
                PostLoadCommandItemTable(btiNew);
            }

            return (btiNew);

        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            XmlElement timeFormatElem = SelectSingleNode(a_root, "pmp:configuration/pmp:config-time-format");
            m_optfile.General.TimeFormat = timeFormatElem.GetAttribute("value");

            XmlElement dateFormatElem = SelectSingleNode(a_root, "pmp:configuration/pmp:config-date-format");
            m_optfile.General.DateFormat = dateFormatElem.GetAttribute("value");
        }

        public override domBlockItemBase LoadBlockItem(XmlElement a_node)
        {
            domBlockItemBase result = base.LoadBlockItem(a_node);

            // The node is tried as a table command item only when the inherited reader returned
            // null for it. The element name must be exactly pmp:cmd-item-table, prefix included.
            if ((result == null) && (a_node.Name == "pmp:cmd-item-table"))
            {
                result = LoadCommandItemTable(a_node);
            }

            return (result);
        }

        public domColumn LoadSingleColumn(XmlElement a_node)
        {
            domColumn colNew = null;
            // A column is keyed by the parameter it shows. That parameter id goes through
            // m_obsoleteParameters, both for the ignore check and for the parameter lookup.
            string id = a_node.GetAttribute("parameter");

            // An ignored parameter produces no column and a null return, which LoadSingleTable
            // skips.
            if (PreLoadSingleColumn(id))
            {
                colNew = domFactory<domTableFactory>.Instance.CreateColumn(m_optfile.Parameters[m_obsoleteParameters.GetReplacement(id)]);
                colNew.Caption = a_node.GetAttribute("caption");
                colNew.Prefix = a_node.GetAttribute("prefix");
                colNew.Postfix = a_node.GetAttribute("postfix");
                // Only "1" turns the column total on.
                colNew.OutputTotal = (a_node.GetAttribute("outputTotal") == "1" ? true : false);

                // Any value other than right or left centres the column, including a missing
                // attribute.
                switch (a_node.GetAttribute("alignment"))
                {
                    case "right":
                        {
                            colNew.Alignment = eHorisontalAlignment.Right;
                            break;
                        }

                    case "left":
                        {
                            colNew.Alignment = eHorisontalAlignment.Left;
                            break;
                        }

                    default:
                        {
                            colNew.Alignment = eHorisontalAlignment.Center;
                            break;
                        }
                }
            }

            return (colNew);
        }

        public void LoadTables(XmlNode a_modelRoot)
        {
            // The section element is kept so SelectTableNode can later find a referenced table
            // that has not been loaded yet.
            m_tablesNode = SelectSingleNode(a_modelRoot, "pmp:tables");

            // Each child is cast to XmlElement, so the section is expected to hold only elements.
            // A comment or text node there would fail the cast.
            foreach (XmlElement tableNode in m_tablesNode.ChildNodes)
            {
                LoadSingleTable(tableNode);
            }
        }

        public void LoadSingleTable(XmlElement a_node)
        {
            // check if to load a table with the same id

            string id = a_node.GetAttribute("id");

            // A table that is already loaded is skipped, for example one loaded earlier as another
            // table's configReference. This stops a table from being added twice.
            if (m_optfile.Tables.ContainsKey(m_obsoleteTables.GetReplacement(id)))
            {
                return;
            }

            // check table definition

            if (id.Length < 16)
            {
                // An id shorter than 16 characters gets a newly generated id, and the pair is
                // recorded. The next line then reads the new id back through GetReplacement, so
                // the table is stored under it.
                string newId = domGuid.Create();
                m_obsoleteTables.Add(new domObsoleteItem(id, newId));
                id = m_obsoleteTables.GetReplacement(id);
            }

            string name = a_node.GetAttribute("name");
            string typeString = a_node.GetAttribute("type");
            eTableType type;

            // Only the exact text "Tool Table" makes a tool table. Every other value, including
            // none, gives a toolpath table.
            if (typeString == "Tool Table")
            {
                type = eTableType.Tool;
            }
            else
            {
                type = eTableType.Toolpath;
            }

            // create table

            domTable tabNew = domFactory<domTableFactory>.Instance.CreateTable(id, name, type);
            // These two flags test != "0", so a missing attribute turns them on; only an explicit
            // "0" turns them off.
            tabNew.ViewAsComment = (a_node.GetAttribute("viewAsComment") != "0" ? true : false);
            tabNew.OutputHeading = (a_node.GetAttribute("outputHeading") != "0" ? true : false);
            tabNew.Heading = a_node.GetAttribute("heading");
            tabNew.TotalString = a_node.GetAttribute("totalString");
            tabNew.CommentStart = a_node.GetAttribute("commentStart");
            tabNew.CommentEnd = a_node.GetAttribute("commentEnd");
            tabNew.HorizontalSeparator = a_node.GetAttribute("horizontalSeparator");
            tabNew.VerticalSeparator = a_node.GetAttribute("verticalSeparator");
            tabNew.TotalString = a_node.GetAttribute("totalString");
            tabNew.Description = GetDescription(a_node);

            // NOTE - in >= v3_03 the configReference can appear after the reference it self
            // in order to get round this we load the reference table first and then we link ourselves

            string refId = m_obsoleteTables.GetReplacement(a_node.GetAttribute("configReference"));

            // A reference value of none means the table gets no configuration reference.
            if (refId != "none")
            {
                // If the referenced table is not yet loaded, LoadSingleTable runs on its node
                // first. That call may swap a short id for a generated one, so the id is mapped
                // again before the lookup below.
                if (!m_optfile.Tables.ContainsKey(refId))
                {
                    // have not loaded the referenced table yet, do so first
                    LoadSingleTable(SelectTableNode(refId));

                    refId = m_obsoleteTables.GetReplacement(refId);
                }
                tabNew.ConfigurationReference = m_optfile.Tables[refId];
            }

            // Columns come from pmp:block/pmp:column under this table. A null result from
            // LoadSingleColumn (an ignored parameter) is dropped.
            foreach (XmlElement columnNode in a_node.SelectNodes("pmp:block/pmp:column", m_namespaceManager))
            {
                domColumn colNew = LoadSingleColumn(columnNode);

                if (colNew != null)
                {
                    tabNew.Columns.Add(colNew);
                }
            }

            // The table is added only after its reference and columns are set. The ContainsKey
            // checks in the reference step and at the top of this method see it only from this
            // point on.
            m_optfile.Tables.Add(tabNew);
        }

        /// <summary>
        /// Empty hook, so nothing more happens after a table command item is created.
        /// </summary>
        public void PostLoadCommandItemTable(domBlockItemTable a_item)
        {
        }

        public bool PreLoadCommandItemTable(string a_id)
        {
            // A cmd-item-table is created only when its already mapped id names a loaded table.
            return (m_optfile.Tables.ContainsKey(a_id));
        }

        public bool PreLoadSingleColumn(string a_id)
        {
            // A column is skipped when its parameter id is marked as ignored.
            return (!m_obsoleteParameters.IsIgnored(a_id));
        }
    }
}
