/*
 * Declares the sink for the importer: the translator calls its members in item order, and a
 * subclass builds the matching block list objects. The only state kept here is the shared importer
 * data and a parser state. That state tells whether parameter-related calls apply to a parameter
 * item that is still being defined.
 */
using System;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public abstract class domPTImporterBLBase
	{
		protected domPTImporterData m_data = null;
		/// <summary>
		/// AppendNewBlock and ResetStates set this back to Optfile; a subclass switches it to
		/// BiParameterDefinition when it starts a parameter item.
		/// </summary>
		protected eParserState m_eState = eParserState.Optfile;

		protected domPTImporterBLBase(domPTImporterData a_data)
		{
			m_data = a_data;
		}
		/// <summary>
		/// The base accessors always throw, so a subclass that stores a block list overrides both.
		/// </summary>
		public virtual domBlockList BlockList
		{
			set
			{
				throw new Exception("doesn't implemented.");
			}
			get
			{
				throw new Exception("doesn't implemented.");
			}
		}
		/// <summary>
		/// The optfile is kept in the shared data, so every holder of the same domPTImporterData
		/// sees the same optfile.
		/// </summary>
		protected domOptfile Optfile
		{
			set
			{
				m_data.Optfile = value;
			}
			get
			{
				return m_data.Optfile;
			}
		}
		public abstract void InitBlocklist();
		public virtual void AppendNewBlock()
		{
			m_eState = eParserState.Optfile;
		}
		public abstract void SetBlockDisabled();
		public abstract void SetBlockLong();
		public abstract void AppendBlockEnd();
		public virtual void ResetStates()
		{
			m_eState = eParserState.Optfile;
		}
		public abstract void AppendBIText(string a_sText);
		public abstract void AppendBICommand(string a_sValue);
		public abstract void AppendCommandScriptSupport();
		public abstract void AppendBIParameter(string a_sValue);
		public abstract void AppendBiParameterValueExplicit(object a_sValue);
		public abstract void AppendBiParameterValueFunction(string a_sValue);
		public abstract void AppendBiParameterValueExpression(string a_sValue);
		public abstract void AppendBiParamONFlag(string a_sValue);
		public abstract void AppendBiParamIsCldataWPFlag();
		public abstract void AppendBiDNFlag(string a_sValue);
		public abstract void AppendBiOTFlag(string a_sValue);
		public abstract void AppendBiLinks(string a_sValue, bool a_bPositive);
		public abstract void AppendCsIf(string a_sValue);
		public abstract void AppendCsElseIf(string a_sValue);
		public abstract void AppendCsElse();
		public abstract void AppendCsEndIf();
		public abstract void AppendBiCommentStart();
		public abstract void AppendBiCommentEnd();
		public abstract void AppendBiNestedText(string a_sName);
		public abstract void AppendBiTable(string a_sName);
		public abstract void AppendBiStructure(string a_sName);
		public abstract void SetBiTableAsActiveToolpath();
		public abstract void SetBiTableAsWholeProgram();

		[Guid("971B98F6-FB5C-44e6-A041-EFF509360104")]
		[ComVisible(true)]
		public enum eParserState
		{
			/// <summary>
			/// Default state, in which calls build new items.
			/// </summary>
			Optfile,
			/// <summary>
			/// A parameter item is open, so a further parameter name sets its value instead of
			/// adding an item.
			/// </summary>
			BiParameterDefinition,
		}
	}
}
