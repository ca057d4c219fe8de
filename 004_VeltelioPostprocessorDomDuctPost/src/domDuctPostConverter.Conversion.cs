using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Collections.Generic;
using System.Text;

namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// Writes a DuctPost option file into a target option file. Visiting the file's words, codes and
	/// keys updates the vocabulary (letters, code values, key words); visiting a block writes each of
	/// its lines as a block of the bound command and makes the command active:
	/// a text gives a text item; a word gives its letter; a key gives an item of its parameter with
	/// the word's letter as prefix; a code gives the text of its word and value.
	/// A second code of one group (a second code on one word, for codes without group) in one of
	/// the commands the code is checked against is solved by its ConflictSolver: the rest of the line
	/// goes into a new user command, and the command's script function gets a branch that answers
	/// with that command when the condition of the code holds.
	/// </summary>
	public partial class domDuctPostConverter
	{
		#region Nested types
		/// <summary>
		/// Script text made for a command; written into the script when the conversion ends.
		/// </summary>
		private class domCommandFunction
		{
			public StringBuilder Body = new StringBuilder();
		}

		private class domCommandFunctionList : SortedList<string, domCommandFunction>
		{
			public domCommandFunction Get(string a_commandId)
			{
				domCommandFunction function;
				if (!TryGetValue(a_commandId, out function))
				{
					function = new domCommandFunction();
					Add(a_commandId, function);
				}
				return function;
			}
		}
		#endregion

		#region Fields
		private domOptfile m_optFile;
		private domDuctPostOptFile m_ductPostOptFile;
		private string[] m_commandsMoves = new string[] { "LM", "RM", "KC", "CY", "SM" };
		private string[] m_commandsCircular = new string[] { "KC" };
		private string[] m_commandsDrilling = new string[] { "CY", "CS", "CD", "CE", "CB", "CT", "CA", "CTL", "CAL", "CH", "CG" };
		private string[] m_commandsCoolant = new string[] { "CO" };
		private string[] m_commandsSpindle = new string[] { "ON" };
		private string[] m_commandsTools = new string[] { "LF", "LT" };
		private string[] m_commandsCompensation = new string[] { "CC" };
		private domCommandFunctionList m_cmdFunctions = new domCommandFunctionList();

		/// <summary>
		/// The first code of a group (or word) met in a command, by command id and group (or word) name.
		/// </summary>
		private Dictionary<string, domDPCode> m_commandCodes = new Dictionary<string, domDPCode>();
		/// <summary>
		/// The first key met for a parameter, by parameter id.
		/// </summary>
		private Dictionary<string, domDPKey> m_parameterKeys = new Dictionary<string, domDPKey>();
		private domCommandBase m_command;
		private domBlock m_block;
		#endregion

		#region Constructors
		/// <param name="a_optfile">The option file the DuctPost file is written into.</param>
		public domDuctPostConverter(domOptfile a_optfile)
		{
			m_optFile = a_optfile;
		}
		#endregion

		#region IDPOptfileVisitor
		public void VisitWord(domDPWord a_word)
		{
			domDPWord word = domDuctPostOptFile.Find(m_ductPostOptFile.Words, a_word.Name);
			if (null == word)
			{
				m_ductPostOptFile.AddWord(a_word.Name, a_word.Letter);
			}
			else
			{
				word.Letter = a_word.Letter;
			}
		}

		public void VisitCode(domDPCode a_code)
		{
			domDPCode code = domDuctPostOptFile.Find(m_ductPostOptFile.Codes, a_code.Name);
			if (null != code && a_code.WordValue.HasValue)
			{
				code.WordValue = a_code.WordValue;
			}
		}

		public void VisitKey(domDPKey a_key)
		{
			domDPKey key = domDuctPostOptFile.Find(m_ductPostOptFile.Keys, a_key.Name);
			if (null != key && null != a_key.Word)
			{
				key.Word = domDuctPostOptFile.Find(m_ductPostOptFile.Words, a_key.Word.Name) ?? a_key.Word;
			}
		}

		public void VisitBlock(domDPBlock a_block)
		{
			domDPBlock block;
			if (!m_ductPostOptFile.Blocks.TryGetValue(a_block.Name, out block) || null == block.Command)
			{
				return;
			}
			domCommandBase command = block.Command.Get();
			if (null == command)
			{
				return;
			}
			foreach (List<domDPElement> line in a_block.Lines)
			{
				m_command = command;
				m_command.State = eCommandState.Active;
				m_block = domFactory<domBlockListFactory>.Instance.CreateBlock();
				foreach (domDPElement item in line)
				{
					item.Accept(this);
				}
				m_command.Blocks.Add(m_block);
			}
		}

		/// <summary>
		/// Makes a group parameter of each code group (its states are the group values, each writing
		/// the text of its code), unless the option file has one of that name. Writes the script
		/// function made for each command and names it as the command's advanced response; the
		/// function answers with the command's own blocks when no branch does.
		/// </summary>
		public void VisitOptfileEnd(domDuctPostOptFile a_optfile)
		{
			foreach (domDPCodeGroup group in m_ductPostOptFile.CodeGroups.Values)
			{
				foreach (domDPCode code in group.Codes)
				{
					AddGroupState(group.Name, code.GroupValue, code.Output);
				}
			}
			foreach (KeyValuePair<string, domCommandFunction> function in m_cmdFunctions)
			{
				// A function for a command the option file lacks has nothing to answer for.
				if (!m_optFile.Commands.ContainsKey(function.Key))
				{
					continue;
				}
				string name = m_optFile.Script.GetDefaultFunctionName("DuctPost" + function.Key);
				m_optFile.Script.AppendUiText("function " + name + "()" + Environment.NewLine + "{" + Environment.NewLine
					+ function.Value.Body.ToString() + "  return StandardResponse();" + Environment.NewLine + "}");
				m_optFile.Commands[function.Key].Advanced = name;
			}
		}
		#endregion

		#region IExpressionVisitor
		public void VisitTextItem(domDPText a_text)
		{
			m_block.Add(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_text.Name));
		}

		public void VisitWordItem(domDPWord a_word)
		{
			m_block.Add(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_word.Letter));
		}

		public void VisitKeyItem(domDPKey a_key)
		{
			domKeyAssociationData association = a_key.Association;
			if (null == association || null == association.Parameter)
			{
				return;
			}
			domBlockItemParameter item = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(association.Parameter);
			item.Prefix = (null == a_key.Word) ? string.Empty : a_key.Word.Letter;
			domDPKey first;
			if (!m_parameterKeys.TryGetValue(association.Parameter.Id, out first))
			{
				m_parameterKeys.Add(association.Parameter.Id, a_key);
			}
			else if (first != a_key)
			{
				association.Conflicted = true;
				first.Association.Conflicted = true;
			}
			if (association.Conflicted && null != association.ConflictSolver)
			{
				association.ConflictSolver(a_key, item);
			}
			m_block.Add(item);
		}

		public void VisitCodeItem(domDPCode a_code)
		{
			domCodeAssociationData association = a_code.Association;
			string claim = GetClaim(a_code, m_command);
			if (null != association && null != association.ConflictSolver && null != claim && Array.IndexOf(association.Commands, m_command.Id) >= 0)
			{
				domDPCode first;
				if (!m_commandCodes.TryGetValue(claim, out first))
				{
					m_commandCodes.Add(claim, a_code);
				}
				else if (first != a_code)
				{
					m_command = association.ConflictSolver(a_code, m_command);
				}
			}
			if (null != a_code.Output)
			{
				m_block.Add(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_code.Output));
			}
		}
		#endregion

		#region Conflict solvers
		/// <summary>
		/// Branches on the group value of the code.
		/// </summary>
		private domCommandBase ResolveCodeGroupConflict(domDPCode a_code, domCommandBase a_command)
		{
			return AddBranch(a_command, a_code, GetGroupCondition(a_code.Group.Name, a_code.GroupValue));
		}

		/// <summary>
		/// Branches on the sign of the spindle speed for spindle off, clockwise and counter-clockwise;
		/// on the group value for other spindle codes.
		/// </summary>
		private domCommandBase ResolveCodeGroupConflictSpindle(domDPCode a_code, domCommandBase a_command)
		{
			string comparison;
			switch (a_code.GroupValue)
			{
				case "OFF": comparison = "== 0"; break;
				case "CW": comparison = "> 0"; break;
				case "CCW": comparison = "< 0"; break;
				default: return ResolveCodeGroupConflict(a_code, a_command);
			}
			return AddBranch(a_command, a_code, "GetParam(\"%p(" + m_optFile.Parameters["S"].Name + ")%\") " + comparison);
		}

		/// <summary>
		/// Branches on a group parameter of the command whose states are the names of the codes that
		/// meet in it.
		/// </summary>
		private domCommandBase ResolveCodeConflictForParamValue(domDPCode a_code, domCommandBase a_command)
		{
			AddGroupState(a_command.Name + " Code", m_commandCodes[GetClaim(a_code, a_command)].Name, null);
			return AddBranch(a_command, a_code, GetGroupCondition(a_command.Name + " Code", a_code.Name));
		}

		/// <summary>
		/// Two keys write one parameter: each writes it whether or not its value changed.
		/// </summary>
		private void ResolveKeyConflict(domDPKey a_key, domBlockItemParameter a_item)
		{
			a_item.OutputToTape = eOutputToTape.Always;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// What a code claims in a command: its group, else its word; null for neither.
		/// </summary>
		private static string GetClaim(domDPCode a_code, domCommandBase a_command)
		{
			string kind = (null != a_code.Group) ? a_code.Group.Name : (null != a_code.Word) ? a_code.Word.Name : null;
			return (null == kind) ? null : a_command.Id + "/" + kind;
		}

		private domCommandBase CreateCommandUser(string a_name)
		{
			domCommandBase command = domFactory<domCommandFactory>.Instance.CreateCommandUser(domGuid.Create(), m_optFile.Commands.CorrectUserName(a_name));
			m_optFile.Commands.Add(command);
			return command;
		}

		private domCommandBase AddBranch(domCommandBase a_command, domDPCode a_code, string a_condition)
		{
			domCommandBase branch = CreateCommandUser(a_command.Name + " " + a_code.Name);
			branch.State = eCommandState.Active;
			StringBuilder body = m_cmdFunctions.Get(a_command.Id).Body;
			body.AppendLine("if(" + a_condition + ") {");
			body.AppendLine("  return StandardResponse(\"%b(" + branch.Name + ")%\");");
			body.AppendLine("}");
			return branch;
		}

		/// <summary>
		/// The condition that the group parameter of that name holds the state.
		/// </summary>
		private string GetGroupCondition(string a_name, string a_state)
		{
			AddGroupState(a_name, a_state, null);
			return "GetParam(\"%p(" + a_name + ")%\") == \"" + a_state + "\"";
		}

		/// <summary>
		/// Gives the group parameter of that name (a new user parameter when the option file has
		/// none) the state, with the text it writes, unless it has it.
		/// </summary>
		private void AddGroupState(string a_name, string a_state, string a_output)
		{
			domParameterBase parameter;
			if (m_optFile.Parameters.ContainsName(a_name))
			{
				parameter = m_optFile.Parameters.ByName[a_name];
			}
			else
			{
				parameter = domFactory<domParameterFactory>.Instance.CreateParameterUser(domGuid.Create(), a_name, eValueType.Group, eNcbUnits.Undefined);
				m_optFile.Parameters.Add(parameter);
			}
			domParameterValueGroup value = parameter.ParameterValue as domParameterValueGroup;
			if (parameter is domParameterUser && null != value && !value.States.ContainsKey(a_state))
			{
				value.States.Add(domFactory<domParameterFactory>.Instance.CreateGroupState(a_state, a_output ?? string.Empty));
			}
		}
		#endregion
	}
}
