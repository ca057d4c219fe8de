/*
 * Builds, for each command name, a domPTBlockList of domPTBlock items, and for each structure name
 * a single domPTBlock, and stores both in the shared m_data dictionaries. A command is read as
 * InitBlocklist(name), then for each block AppendNewBlock, the item and flag calls, and
 * AppendBlockEnd. Each Append call creates a domPTObject, adds it to m_block and makes it m_item.
 * The flag and value setters that follow write keys onto that same m_item, so they must come after
 * the item they modify.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	/// <summary>
	/// Records the parse events of a whole optfile as domPTObjects, by command and by structure,
	/// so that domPTIObjectTranslator can replay them once every element they name is known.
	/// </summary>
	public class domPTImporterBLMock : domPTImporterBLBase
	{
		/// <summary>
		/// The block list of the current command; AppendBlockEnd adds finished blocks to it.
		/// </summary>
		protected domPTBlockList m_blocks = null;
		/// <summary>
		/// Receives every new item; it is replaced on each AppendNewBlock or InitBlock4Structure
		/// call.
		/// </summary>
		protected domPTBlock m_block = null;
		/// <summary>
		/// The last item appended, and the target of every flag and value setter.
		/// </summary>
		protected domPTObject m_item = null;

		public domPTImporterBLMock(domPTImporterData a_data)
			: base(a_data)
		{
		}

		/// <summary>
		/// Blocks are recorded by command name only, through InitBlocklist(string).
		/// </summary>
		public override void InitBlocklist()
		{
		}

		public void InitBlocklist(string a_sCommandName)
		{
			m_blocks = new domPTBlockList();
			// The list is stored before any block is filled, so blocks added later appear in the
			// stored list through the same reference.
			m_data.m_commands[a_sCommandName] = m_blocks;
		}

		/// <summary>
		/// The items of a structure are one block; no AppendNewBlock comes before them.
		/// </summary>
		public void InitBlock4Structure(string a_sStructureName)
		{
			m_block = new domPTBlock();
			// The block is stored at once, so the structure's items go straight into it without an
			// AppendBlockEnd.
			m_data.m_structures[a_sStructureName] = m_block;
		}

		public override void AppendNewBlock()
		{
			base.AppendNewBlock();
			m_block = new domPTBlock();
		}

		public override void SetBlockDisabled()
		{
			m_block.Disabled = true;
		}

		public override void SetBlockLong()
		{
			m_block.Long = true;
		}

		public override void AppendBlockEnd()
		{
			// A block with no items is dropped, so a command can end up with fewer blocks than
			// AppendNewBlock calls.
			if (m_block.Count > 0)
			{
				m_blocks.Add(m_block);
			}
		}

		protected void AppendItem(eBIType a_type, eAction a_key, string a_sValue)
		{
			m_item = new domPTObject();
			m_item.Type = a_type;
			// A null value leaves the key absent rather than storing null, as for Else, EndIf and
			// the comment markers; the type is always set.
			if (a_sValue != null)
			{
				m_item[a_key] = a_sValue;
			}
			m_block.Add(m_item);
		}

		public override void AppendBIText(string a_sText)
		{
			AppendItem(eBIType.Text, eAction.EditValue, a_sText);
		}

		public override void AppendBICommand(string a_sValue)
		{
			AppendItem(eBIType.Command, eAction.EditLongName, a_sValue);
		}

		public override void AppendCommandScriptSupport()
		{
			m_item[eAction.EditAdvancedMode] = true;
		}

		/// <summary>
		/// A second parameter name while the item is open is its value, as in
		/// domPTImporterDataBlockList.
		/// </summary>
		public override void AppendBIParameter(string a_sValue)
		{
			// AppendBIParameter("A") followed by AppendBIParameter("B") gives one Parameter item
			// named A whose value is B, with holder type Parameter.
			if (m_eState != eParserState.BiParameterDefinition)
			{
				m_eState = eParserState.BiParameterDefinition;
				AppendItem(eBIType.Parameter, eAction.EditLongName, a_sValue);
			}
			else
			{
				SetValue(eParameterValueHolderType.Parameter, a_sValue);
			}
		}

		protected void SetValue(eParameterValueHolderType a_type, object a_value)
		{
			// The type and value are always written together, so a later value event overwrites
			// both and the last one wins.
			m_item[eAction.EditValueType] = a_type;
			m_item[eAction.EditValue] = a_value;
		}

		public override void AppendBiParameterValueExplicit(object a_sValue)
		{
			SetValue(eParameterValueHolderType.Explicit, a_sValue);
		}

		public override void AppendBiParameterValueFunction(string a_sValue)
		{
			SetValue(eParameterValueHolderType.Function, a_sValue);
		}

		public override void AppendBiParameterValueExpression(string a_sValue)
		{
			SetValue(eParameterValueHolderType.Expression, a_sValue);
		}

		public override void AppendBiParamONFlag(string a_sValue)
		{
			m_item[eAction.EditONMode] = a_sValue;
		}

		public override void AppendBiParamIsCldataWPFlag()
		{
			m_item[eAction.EditIsCLDataWP] = true;
		}

		public override void AppendBiDNFlag(string a_sValue)
		{
			m_item[eAction.EditDNMode] = a_sValue;
		}

		public override void AppendBiOTFlag(string a_sValue)
		{
			m_item[eAction.EditOTMode] = a_sValue;
		}

		public override void AppendBiLinks(string a_sValue, bool a_bPositive)
		{
			// The first call creates the list, and later calls append to it in order: ("x", true)
			// then ("y", false) gives [(x, true), (y, false)].
			if (!m_item.ContainsKey(eAction.EditLinks))
			{
				m_item[eAction.EditLinks] = new List<KeyValuePair<string, bool>>();
			}
			(m_item[eAction.EditLinks] as List<KeyValuePair<string, bool>>).Add(new KeyValuePair<string, bool>(a_sValue, a_bPositive));
		}

		public override void AppendCsIf(string a_sValue)
		{
			AppendItem(eBIType.If, eAction.EditValue, a_sValue);
		}

		public override void AppendCsElseIf(string a_sValue)
		{
			AppendItem(eBIType.ElseIf, eAction.EditValue, a_sValue);
		}

		public override void AppendCsElse()
		{
			AppendItem(eBIType.Else, eAction.EditValue, null);
		}

		public override void AppendCsEndIf()
		{
			AppendItem(eBIType.EndIf, eAction.EditValue, null);
		}

		public override void AppendBiCommentStart()
		{
			AppendItem(eBIType.CommentStart, eAction.EditValue, null);
		}

		public override void AppendBiCommentEnd()
		{
			AppendItem(eBIType.CommentEnd, eAction.EditValue, null);
		}

		public override void AppendBiNestedText(string a_sName)
		{
			AppendItem(eBIType.NestedText, eAction.EditLongName, a_sName);
		}

		public override void AppendBiTable(string a_sName)
		{
			AppendItem(eBIType.Table, eAction.EditLongName, a_sName);
		}

		public override void AppendBiStructure(string a_sName)
		{
			AppendItem(eBIType.Structure, eAction.EditLongName, a_sName);
		}

		public override void SetBiTableAsActiveToolpath()
		{
			// Both table modes write the same key, so the last call decides the mode.
			m_item[eAction.EditTableOutputMode] = eTableOutputMode.ActiveToolpath;
		}

		public override void SetBiTableAsWholeProgram()
		{
			m_item[eAction.EditTableOutputMode] = eTableOutputMode.WholeProgram;
		}
	}
}
