/*
 * Replays mock data parsed from plain text onto the tables, structures and commands already in the
 * optfile, matching them by name against the dictionaries held in domPTImporterData. Table columns
 * are built directly here. Structure and command items are sent one call at a time to a
 * domPTImporterDataBlockList, which keeps the current block, item and parser state between calls.
 * Tables go first, then structures with ParseStructures set so their items land in the structure,
 * then commands. Each mock block of a command is framed by AppendNewBlock and AppendBlockEnd.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;


namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTIObjectTranslator
	{
		/// <summary>
		/// Shared with m_dbl: the translator sets Structure, Command and ParseStructures on it, and
		/// m_dbl reads them.
		/// </summary>
		domPTImporterData m_data = null;
		domPTImporterDataBlockList m_dbl = null;
		public eParameterValueHolderType m_columnValueType = eParameterValueHolderType.Explicit;

		public domPTIObjectTranslator(domPTImporterData a_data)
		{
			m_data = a_data;
			m_dbl = new domPTImporterDataBlockList(a_data);
		}

		protected domOptfile Optfile
		{
			get
			{
				return m_data.Optfile;
			}
		}

		/// <summary>
		/// Optfile entries without a mock of the same name are left unchanged, and a mock entry
		/// with no matching optfile entry is never read.
		/// </summary>
		public void AppendMockups()
		{
			foreach (domTable item in this.Optfile.Tables.Values)
			{
				if (m_data.m_tables.ContainsKey(item.Name))
				{
					AppendTableMockup(item, m_data.m_tables[item.Name]);
				}
			}

			// While this is true, items reaching m_dbl go to m_data.Structure instead of a block.
			// It is cleared before commands so their items go back into blocks.
			m_data.ParseStructures = true;
			foreach (domStructure item in this.Optfile.Structures.Values)
			{
				if (m_data.m_structures.ContainsKey(item.Name))
				{
					AppendStructureMock(item, m_data.m_structures[item.Name]);
				}
			}
			m_data.ParseStructures = false;

			foreach (domCommandBase item in this.Optfile.Commands.Values)
			{
				if (m_data.m_commands.ContainsKey(item.Name))
				{
					AppendCommandMock(item, m_data.m_commands[item.Name]);
				}
			}
		}

		/// <summary>
		/// A column is added only when its mock has a ColumnValueType, and it must then also hold
		/// EditValue or the Dictionary indexer throws. Alignment, caption, prefix, postfix and
		/// total are optional and keep the factory's values when absent.
		/// </summary>
		public void AppendTableMockup(domTable a_table, domPTBlock a_columns)
		{
			foreach (domPTObject column in a_columns)
			{
				domColumn newColumn = domFactory<domBlockListFactory>.Instance.CreateColumn();
				if (column.ContainsKey(eAction.ColumnValueType))
				{
					newColumn.ValueHolder = CreateColumnsValue(column[eAction.EditValue].ToString(), (eParameterValueHolderType)column[eAction.ColumnValueType]);
					if(column.ContainsKey(eAction.ColumnAlignment))
					{
						newColumn.Alignment = (eHorisontalAlignment)column[eAction.ColumnAlignment];
					}
					if(column.ContainsKey(eAction.ColumnCaption))
					{
						newColumn.Caption = column[eAction.ColumnCaption].ToString();
					}
					if(column.ContainsKey(eAction.ColumnPrefix))
					{
						newColumn.Prefix = column[eAction.ColumnPrefix].ToString();
					}
					if(column.ContainsKey(eAction.ColumnPostfix))
					{
						newColumn.Postfix = column[eAction.ColumnPostfix].ToString();
					}
					if(column.ContainsKey(eAction.ColumnOutputTotal))
					{
						newColumn.OutputTotal = (bool)column[eAction.ColumnOutputTotal];
					}
					a_table.Columns.Add(newColumn);
				}
			}
		}

		/// <summary>
		/// For the Parameter type the value string is a parameter name and is looked up in the
		/// optfile's parameters; any other type passes the raw string to the factory.
		/// </summary>
		public IColumnValueHolder CreateColumnsValue(string a_sValue, eParameterValueHolderType a_type)
		{
			IColumnValueHolder res = null;
			if (a_type == eParameterValueHolderType.Parameter)
			{
				res = domFactory<domBlockListFactory>.Instance.CreateColumnValueHolder(a_type, this.Optfile.Parameters.ByName[a_sValue], this.Optfile.Parameters, this.Optfile.Commands);
			}
			else
			{
				res = domFactory<domBlockListFactory>.Instance.CreateColumnValueHolder(a_type, a_sValue, this.Optfile.Parameters, this.Optfile.Commands);
			}
			return res;
		}

		/// <summary>
		/// Structure must be set first, because m_dbl adds items to m_data.Structure while
		/// ParseStructures is true.
		/// </summary>
		protected void AppendStructureMock(domStructure a_item, domPTBlock a_mock)
		{
			m_data.Structure = a_item;
			AppendBlockMock(a_mock);
		}

		/// <summary>
		/// Command must be set before InitBlocklist, which binds m_dbl to this command's Blocks, so
		/// each finished block is added straight to the command.
		/// </summary>
		protected void AppendCommandMock(domCommandBase a_cmd, domPTBlockList a_mock)
		{
			m_data.Command = a_cmd;
			m_dbl.InitBlocklist();

			foreach (domPTBlock item in a_mock)
			{
				m_dbl.AppendNewBlock();

				AppendBlockMock(item);

				// The flags are applied after the items, to m_dbl's current block, which by then
				// may be a command, table or condition block created by one of the items.
				if (item.Long)
				{
					m_dbl.SetBlockLong();
				}
				if (item.Disabled)
				{
					m_dbl.SetBlockDisabled();
				}
				m_dbl.AppendBlockEnd();
			}	
		}

		protected void AppendBlockMock(domPTBlock a_block)
		{
			foreach (domPTObject bi in a_block)
			{
				AppendBIMock(bi);
			}
		}

		/// <summary>
		/// Each item type maps to one or more m_dbl calls, and the type-specific flags must follow
		/// the call that created the current entry. ResetStates at the end returns m_dbl to the
		/// Optfile state, so the next Parameter item starts a new parameter instead of setting a
		/// value.
		/// </summary>
		protected void AppendBIMock(domPTObject a_item)
		{
			switch (a_item.Type)
			{
				case eBIType.Text:
					m_dbl.AppendBIText(a_item[eAction.EditValue].ToString());
					AppendBIDNFlag(a_item);
					AppendBIOTFlag(a_item);
					if (a_item.ContainsKey(eAction.EditLinks))
					{
						// EditLinks holds name and positive pairs; each name must be a known
						// parameter or AppendBiLinks throws.
						foreach (System.Collections.Generic.KeyValuePair<string, bool> link in a_item[eAction.EditLinks] as System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, bool>>)
						{
							m_dbl.AppendBiLinks(link.Key, link.Value);
						}
					}
					break;
				case eBIType.CommentStart:
					m_dbl.AppendBiCommentStart();
					break;
				case eBIType.CommentEnd:
					m_dbl.AppendBiCommentEnd();
					break;
				case eBIType.Else:
					m_dbl.AppendCsElse();
					break;
				case eBIType.EndIf:
					m_dbl.AppendCsEndIf();
					break;
				case eBIType.ElseIf:
					m_dbl.AppendCsElseIf(a_item[eAction.EditValue].ToString());
					break;
				case eBIType.If:
					m_dbl.AppendCsIf(a_item[eAction.EditValue].ToString());
					break;
				case eBIType.Command:
					m_dbl.AppendBICommand(a_item[eAction.EditLongName].ToString());
					AppendBiCommandProperties(a_item);
					break;
				case eBIType.NestedText:
					m_dbl.AppendBiNestedText(a_item[eAction.EditLongName].ToString());
					AppendBIOTFlag(a_item);
					break;
				case eBIType.Parameter:
					m_dbl.AppendBIParameter(a_item[eAction.EditLongName].ToString());
					AppendBIParamValue(a_item);
					AppendBIParamProperties(a_item);
					break;
				case eBIType.Structure:
					m_dbl.AppendBiStructure(a_item[eAction.EditLongName].ToString());
					break;
				case eBIType.Table:
					m_dbl.AppendBiTable(a_item[eAction.EditLongName].ToString());
					// Without EditTableOutputMode the table keeps the factory's output mode; any
					// mode other than ActiveToolpath is set as WholeProgram.
					if (a_item.ContainsKey(eAction.EditTableOutputMode))
					{
						if ((eTableOutputMode)a_item[eAction.EditTableOutputMode] == eTableOutputMode.ActiveToolpath)
						{
							m_dbl.SetBiTableAsActiveToolpath();
						}
						else
						{
							m_dbl.SetBiTableAsWholeProgram();
						}
					}
					break;
			}
			m_dbl.ResetStates();
		}

		protected void AppendBIParamValue(domPTObject a_item)
		{
			if (!a_item.ContainsKey(eAction.EditValueType))
			{
				return;
			}
			switch ((eParameterValueHolderType)a_item[eAction.EditValueType])
			{
				case eParameterValueHolderType.Explicit:
					m_dbl.AppendBiParameterValueExplicit(a_item[eAction.EditValue]);
					break;
				case eParameterValueHolderType.Expression:
					m_dbl.AppendBiParameterValueExpression(a_item[eAction.EditValue].ToString());
					break;
				case eParameterValueHolderType.Function:
					m_dbl.AppendBiParameterValueFunction(a_item[eAction.EditValue].ToString());
					break;
                // After AppendBIParameter has run for the item itself, m_dbl is in the
                // parameter-definition state, so this second call sets the value holder to
                // reference the named parameter instead of adding a new item.
                case eParameterValueHolderType.Parameter:
					m_dbl.AppendBIParameter(a_item[eAction.EditValue].ToString());
					break;
			}
		}

		protected void AppendBIParamProperties(domPTObject a_item)
		{
			AppendBIONFlag(a_item);
			AppendBIDNFlag(a_item);
			AppendBIOTFlag(a_item);
			if (a_item.ContainsKey(eAction.EditIsCLDataWP))
			{
				m_dbl.AppendBiParamIsCldataWPFlag();
			}
			if (a_item.ContainsKey(eAction.EditLinks))
			{
				foreach (System.Collections.Generic.KeyValuePair<string, bool> link in a_item[eAction.EditLinks] as System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, bool>>)
				{
					m_dbl.AppendBiLinks(link.Key, link.Value);
				}
			}		
		}

		protected void AppendBiCommandProperties(domPTObject a_item)
		{
			AppendBIOTFlag(a_item);
			if (a_item.ContainsKey(eAction.EditAdvancedMode))
			{
				m_dbl.AppendCommandScriptSupport();
			}
		}

		protected void AppendBIONFlag(domPTObject a_item)
		{
			if (a_item.ContainsKey(eAction.EditONMode))
			{
				m_dbl.AppendBiParamONFlag(a_item[eAction.EditONMode].ToString());
			}
		}

		protected void AppendBIDNFlag(domPTObject a_item)
		{
			if (a_item.ContainsKey(eAction.EditDNMode))
			{
				m_dbl.AppendBiDNFlag(a_item[eAction.EditDNMode].ToString());
			}
		}

		protected void AppendBIOTFlag(domPTObject a_item)
		{
			if (a_item.ContainsKey(eAction.EditOTMode))
			{
				m_dbl.AppendBiOTFlag(a_item[eAction.EditOTMode].ToString());
			}
		}
	}
}
