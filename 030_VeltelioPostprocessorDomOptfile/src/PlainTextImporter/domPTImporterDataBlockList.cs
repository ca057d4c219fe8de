/*
 * Builds real blocks, block items and condition markers through the factory and adds them to the
 * bound block list, or to the current structure while ParseStructures is set. It keeps the current
 * block, the latest item, the latest parameter item and the latest nested command as fields, and
 * each call acts on whichever of these an earlier call left behind. Names of commands, parameters,
 * texts, tables and structures are resolved against the optfile, and an unknown name raises an
 * exception.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Utilities;


namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTImporterDataBlockList : domPTImporterBLBase
	{
		/// <summary>
		/// Command, condition, nested text and table calls replace this, so the block added at
		/// AppendBlockEnd is whichever one was set here last.
		/// </summary>
		protected domBlock m_currentBlock = null;
		/// <summary>
		/// Target of the OT flag and of links; text, parameter and structure calls set it.
		/// </summary>
		protected domBlockItemBase m_currentBi = null;
		protected domBlockItemParameter m_currentBiParameter = null;
		protected domBlockNestedCommand m_currentBiCommand = null;
		protected domBlockList m_blockList = null;

		public domPTImporterDataBlockList(domPTImporterData a_data)
			:base(a_data)
		{
		}
		override public domBlockList BlockList
		{
			set
			{
				m_blockList = value;
			}
			get
			{
				return m_blockList;
			}
		}

		/// <summary>
		/// Binds a new empty list from the factory and sets the optfile in the shared data, whereas
		/// the parameterless overload reuses the current command's list.
		/// </summary>
		public void InitBlocklist(domOptfile a_optfile)
		{
			m_blockList = domFactory<domBlockListFactory>.Instance.CreateBlockList();
			this.Optfile = a_optfile;
		}
		
		/// <summary>
		/// Appends go straight into m_data.Command.Blocks, so Command must be set first.
		/// </summary>
		public override void InitBlocklist()
		{
			m_blockList = m_data.Command.Blocks;
		}

		public override void AppendNewBlock()
		{
			base.AppendNewBlock();
			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateBlock();
		}

		/// <summary>
		/// A block with no items is dropped.
		/// </summary>
		public override void AppendBlockEnd()
		{
            if (m_currentBlock.Count > 0)
            {
                m_blockList.Add(m_currentBlock);
            }
		}

		public override void SetBlockDisabled()
		{
			m_currentBlock.Disabled = true;
		}

		public override void SetBlockLong()
		{
			m_currentBlock.BlockType = eBlockType.Long;
		}

		/// <summary>
		/// AppendBIText leaves m_eState as it is; since the translator resets it after each item, a
		/// DN flag that follows is applied to this text item.
		/// </summary>
		public override void AppendBIText(string a_sText)
		{
			m_currentBi = domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_sText);
			if (m_data.ParseStructures)
			{
				m_data.Structure.Items.Add(m_currentBi);
			}
			else
			{
				m_currentBlock.Items.Add(m_currentBi);
			}
		}

		public override void AppendBICommand(string a_sValue)
		{
			if (!(this.Optfile.Commands.ContainsName(a_sValue)))
			{
				throw new System.Exception(string.Format("Command {0} has not been found", a_sValue));
			}

			domCommandBase cmd = this.Optfile.Commands.ByName[a_sValue];

			// The nested command becomes the current block rather than an item inside it, and it
			// starts with AdvancedMode off until AppendCommandScriptSupport turns it on.
			m_currentBiCommand = domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(cmd);
			m_currentBiCommand.AdvancedMode = false;
			m_currentBlock = m_currentBiCommand;
		}

		public override void AppendCommandScriptSupport()
		{
			m_currentBiCommand.AdvancedMode = true;
		}

		public override void AppendBIParameter(string a_sValue)
		{
			if (!(this.Optfile.Parameters.ContainsName(a_sValue)))
			{
				throw new System.Exception(string.Format("Parameter {0} has not been found", a_sValue));
			}
			domParameterBase param = this.Optfile.Parameters.ByName[a_sValue];
			// The first name after a reset creates and adds a parameter item, and a second name
			// before the next reset sets that item's value to refer to the named parameter. For
			// example, names A then B give item A with a Parameter value holder pointing at B.
			if (m_eState != eParserState.BiParameterDefinition)
			{
				m_eState = eParserState.BiParameterDefinition;
				m_currentBiParameter = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(param);
				
				m_currentBi = m_currentBiParameter;
				if (m_data.ParseStructures)
				{
					m_data.Structure.Items.Add(m_currentBiParameter);
				}
				else
				{
					m_currentBlock.Items.Add(m_currentBiParameter);
				}
			}
			else
			{
				m_currentBiParameter.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Parameter, param);
			}
		}

		/// <summary>
		/// The value is converted by the referenced parameter's value type. Real and Duration
		/// become double; Integer becomes double and is then truncated by the int cast, so a
		/// converted 3.7 becomes 3; String and Group have their slashes stripped. Date and Time
		/// take the current clock time and do not read the value, and any other type leaves the
		/// value null.
		/// </summary>
		public override void AppendBiParameterValueExplicit(object a_sValue)
		{
			object parserValue = null;
			switch (m_currentBiParameter.Reference.ValueType)
			{
				case eValueType.Date:
				case eValueType.Time:
					parserValue = DateTime.Now;
					break;
				case eValueType.Real:
				case eValueType.Duration:
					parserValue = domValueConverter.ConvertToDouble(a_sValue);
					break;
				case eValueType.Integer:
					parserValue = (int)domValueConverter.ConvertToDouble(a_sValue);
					break;
				case eValueType.String:
				case eValueType.Group:
					parserValue = domPlainTextVisitorBlockList.StripSlashes(a_sValue.ToString());
					break;
			}
			m_currentBiParameter.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Explicit, parserValue);
		}

		public override void AppendBiParameterValueFunction(string a_sValue)
		{
			m_currentBiParameter.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Function, a_sValue);
		}

		public override void AppendBiParameterValueExpression(string a_sValue)
		{
			// The UI-style expression is converted against the optfile's parameters, with GetParam
			// passed to the conversion, before it is stored.
			m_currentBiParameter.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Expression, domExpressionHelper.ConvertFromUiCompatible(a_sValue, this.Optfile.Parameters, "GetParam"));
		}

		public override void AppendBiParamONFlag(string a_sValue)
		{
			eOutputNext valueEnum = uEnum<eOutputNext>.Parse(a_sValue, true);
			m_currentBiParameter.OutputNext = valueEnum;
		}

		public override void AppendBiParamIsCldataWPFlag()
		{
			// Only parameters whose reference is a coordinate are changed; others keep their
			// coordinate system.
			if (m_currentBiParameter.Reference.IsCoordinate)
			{
				m_currentBiParameter.CoordinateSystem = eCoordinateSystem.Program;
			}
		}

		public override void AppendBiDNFlag(string a_sValue)
		{
			eDependency valueDependency = uEnum<eDependency>.Parse(a_sValue, true);
			// In the parameter state the dependency goes to the parameter item; otherwise the
			// latest item is taken as a text item.
			if (m_eState == eParserState.BiParameterDefinition)
			{
				m_currentBiParameter.Dependency = valueDependency;
			}
			else
			{
				(m_currentBi as domBlockItemText).Dependency = valueDependency;
			}
		}

		public override void AppendBiOTFlag(string a_sValue)
		{
			m_currentBi.OutputToTape = uEnum<eOutputToTape>.Parse(a_sValue, true);
		}

		public override void AppendBiLinks(string a_sValue, bool a_bPositive)
		{
			if (!(this.Optfile.Parameters.ContainsName(a_sValue)))
			{
				throw new System.Exception(string.Format("Parameter {0} has not been found", a_sValue));
			}
			domParameterBase param = this.Optfile.Parameters.ByName[a_sValue];
			domLink link = domFactory<domBlockListFactory>.Instance.CreateLink(a_bPositive, param);
			// Links go to the latest item when it is text, and otherwise to the latest parameter
			// item.
			if (m_currentBi is domBlockItemText)
			{
				(m_currentBi as domBlockItemText).Links.Add(link);
			}
			else
			{
				m_currentBiParameter.Links.Add(link);
			}
		}

		public override void AppendCsIf(string a_sValue)
		{
			// The condition marker replaces the current block, and its expression is converted the
			// same way as parameter expressions.
			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerIf(this.Optfile.Parameters, this.Optfile.Commands, domExpressionHelper.ConvertFromUiCompatible(a_sValue, this.Optfile.Parameters, "GetParam"));
		}

		public override void AppendCsElseIf(string a_sValue)
		{
			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElseIf(this.Optfile.Parameters, this.Optfile.Commands, domExpressionHelper.ConvertFromUiCompatible(a_sValue, this.Optfile.Parameters, "GetParam"));
		}

		public override void AppendCsElse()
		{
			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElse();
		}

		public override void AppendCsEndIf()
		{
			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerEndIf();
		}

		public override void AppendBiCommentStart()
		{
			// Like text, a comment goes to the structure while structures are being parsed.
			(m_data.ParseStructures ? m_data.Structure.Items : m_currentBlock).Add(domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart());
		}
		public override void AppendBiCommentEnd()
		{
			(m_data.ParseStructures ? m_data.Structure.Items : m_currentBlock).Add(domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd());
		}

		public override void AppendBiNestedText(string a_sName)
		{
			// A nested text, like a table, replaces the current block rather than being added to
			// it.
			if (!(this.Optfile.Texts.ContainsName(a_sName)))
			{
				throw new System.Exception(string.Format("Text {0} has not been found", a_sName));
			}

			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateBlockItemNestedText(this.Optfile.Texts.ByName[a_sName]);
		}

		public override void AppendBiTable(string a_sName)
		{
			if (!(this.Optfile.Tables.ContainsName(a_sName)))
			{
				throw new System.Exception(string.Format("Table {0} has not been found", a_sName));
			}

			m_currentBlock = domFactory<domBlockListFactory>.Instance.CreateBlockTable(this.Optfile.Tables.ByName[a_sName]);
		}

		public override void AppendBiStructure(string a_sName)
		{
			if (!(this.Optfile.Structures.ContainsName(a_sName)))
			{
				throw new System.Exception(string.Format("Structure {0} has not been found", a_sName));
			}

			// Like text and parameters, a structure reference goes to the structure while
			// structures are being parsed, and to the current block otherwise.
			m_currentBi = domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(this.Optfile.Structures.ByName[a_sName]);
			if (m_data.ParseStructures)
			{
				m_data.Structure.Items.Add(m_currentBi);
			}
			else
			{
				m_currentBlock.Add(m_currentBi);
			}
		}

		/// <summary>
		/// Acts on the table block set by the preceding AppendBiTable.
		/// </summary>
		public override void SetBiTableAsActiveToolpath()
		{
			(m_currentBlock as domBlockTable).TableOutputMode = eTableOutputMode.ActiveToolpath;
		}

		public override void SetBiTableAsWholeProgram()
		{
			(m_currentBlock as domBlockTable).TableOutputMode = eTableOutputMode.WholeProgram;
		}
	}
}
