/*
 * Merges the JScript scripts of two optfiles. A nested splitter reads a script line by line,
 * strips comments, and records the text span of each top-level function and of each top-level var
 * declaration by name. The string Merge splits both scripts and rejects names that are defined in
 * both with different text. It then appends the second script, minus its duplicate definitions, to
 * the first after a separator line. The optfile-level Merge then adds generated wrapper functions
 * for selected commands and points those commands at them through Advanced. Errors are collected
 * in m_errorMessages and sent to the notifier before a localized exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class	domScriptMerger
	{
		private class	domScriptSplitter
		{
			/// <summary>
			/// A character span [Start, End) in m_script together with its first and last line
			/// numbers, which count from 1. End lies just past the line's newline, so cutting out a
			/// span removes whole lines.
			/// </summary>
			private class	domItemPositionInScript
			{
				public	domItemPositionInScript(domItemPositionInScript a_pos)
				{
					this.Start	= a_pos.Start;
					this.End	= a_pos.End;
					this.StartLineNumber	= a_pos.StartLineNumber;
					this.EndLineNumber	= a_pos.EndLineNumber;
				}
				public	domItemPositionInScript(int a_start, int a_end, int a_startLineNumber, int a_endLineNumber)
				{
					this.Start	= a_start;
					this.End	= a_end;
					this.StartLineNumber	= a_startLineNumber;
					this.EndLineNumber		= a_endLineNumber;
				}

				public	int	Start { get;set; }
				public	int	End { get; set; }

				public	int	StartLineNumber { get; set; }
				public	int	EndLineNumber { get; set; }
			}
			/// <summary>
			/// A var declaration always takes up one line, so its start and end line numbers are
			/// the same.
			/// </summary>
			private class	domScriptVariable: domItemPositionInScript
			{
				public	domScriptVariable(string a_expression, int a_start, int a_end, int a_lineNumber) : base(a_start, a_end, a_lineNumber, a_lineNumber)
				{
					this.InitExpression	= a_expression;
				}

				public	string	InitExpression { get; set; }
			}
			/// <summary>
			/// Lines are split on "\n" only. With CRLF text, each line keeps a trailing '\r', which
			/// the regexes treat as trailing whitespace through \s*.
			/// </summary>
			private readonly string	m_NewLine		= "\n";

			/// <summary>
			/// Both maps are keyed by name. Adding a second function with the same name in one
			/// script makes Dictionary.Add throw.
			/// </summary>
			private Dictionary<string, domItemPositionInScript>	m_functions = new Dictionary<string, domItemPositionInScript>();
			private Dictionary<string, domScriptVariable>			m_variables	= new Dictionary<string, domScriptVariable>();

			/// <summary>
			/// Matches a line that holds only a var declaration, with an optional initializer, in
			/// any letter case. For "var a = 5;" var_name is "a" and expression is "5;". "var a, b"
			/// does not match and is not recorded.
			/// </summary>
			private Regex	m_globalVariableFinder	= new Regex(@"^\s*var\s+(?<var_name>[\p{L}_]\w*)\s*(=\s*(?<expression>\S(\s*\S+)*))?\s*$", RegexOptions.IgnoreCase);
			/// <summary>
			/// Only the name after the function keyword is captured; the rest of the line is
			/// ignored.
			/// </summary>
			private Regex	m_startFunctionFinder	= new Regex(@"^\s*function\s*(?<function_name>[\p{L}_]\w*)\b", RegexOptions.IgnoreCase);
			/// <summary>
			/// Only a brace in the first column, followed by nothing but whitespace, closes a
			/// function. Indented inner braces do not end it.
			/// </summary>
			private Regex	m_endFunctionFinder		= new Regex(@"^}\s*$");

			private	string						m_script;
			private	string						m_scriptName;
			/// <summary>
			/// The span of the last line ReadLine returned: the start offset and the offset just
			/// past its newline.
			/// </summary>
			private	int							m_currentLineStartPos;
			private	int							m_currentLineEndPos;
			private	int							m_currentLine;
			/// <summary>
			/// A non-empty value means the reader is inside a function that began at
			/// m_currentFunctionStartPos and m_currentFunctionStartLine.
			/// </summary>
			private	string						m_currentFunctionName;
			private	int							m_currentFunctionStartPos;
			private	int							m_currentFunctionStartLine;
			private	bool						m_multilineCommentsMode;
			private	domScriptMerger				m_merger;
			private	bool						m_error;
			/// <summary>
			/// Maps old user command names to new ones. Only the second script's splitter gets this
			/// map.
			/// </summary>
			private		Dictionary<string, string>	m_renamedUserCommandMap;

			public void SetUserCommandNameMap(Dictionary<string, string> a_renamedUserCommandMap)
			{
				m_renamedUserCommandMap	= a_renamedUserCommandMap;
			}

			/// <summary>
			/// Удаляет комментарии и сохраняет состояние об открытом блочном комментарии.
			/// </summary>
			/// <param name="a_str"></param>
			/// <returns></returns>
			private string RemoveComments(string a_str)
			{
				string	ret	= string.Empty;
				// Если мы в режиме блочных комментариев, то убираем это вначале.
				if (m_multilineCommentsMode)
				{
					int		endPos	= a_str.IndexOf("*/");
					if (endPos >= 0)
					{
						m_multilineCommentsMode	= false;
						string	sTmp	= a_str.Substring(endPos + 2);
						ret	= RemoveComments(sTmp);	// Заменили на соответствующую строчку, чтобы найти вторую часть с комментариями, которую нужно убрать. Например /* ... */ </str> ... <str> // ....
					}
				}
				else
				{
					ret	= a_str;
					int	commentStartPos	= 0;
					while (commentStartPos >= 0)
					{
						int		posLineComment	= ret.IndexOf("//", commentStartPos);
						int		posBlockComment	= ret.IndexOf("/*", commentStartPos);
						if (posLineComment >= 0 && (posBlockComment < 0 || posBlockComment > posLineComment))
						{
							ret	= ret.Substring(0, posLineComment);
							break;
						}
						else
						{
							commentStartPos	= posBlockComment;
							if (commentStartPos >= 0)
							{
								int	endPos	= ret.IndexOf("*/", commentStartPos);
								if (endPos >= 0)
								{
									if (endPos + 2 < ret.Length)
									{
										ret	= ret.Substring(0, commentStartPos) + ret.Substring(endPos + 2);
									}
									else
									{
										ret	= ret.Substring(0, commentStartPos);
										break;
									}
								}
								else
								{
									ret	= ret.Substring(0, commentStartPos);
									m_multilineCommentsMode = true;
									break;
								}
							}
						}
					}
				}

				return ret;
			}
			/// <summary>
			/// Проверяет не является ли текущая строчка началом функции.
			/// </summary>
			/// <param name="a_line"></param>
			/// <returns></returns>
			private bool StartFunctionCheck(string a_line)
			{
				bool	ret	= false;
				
				Match	match	= m_startFunctionFinder.Match(a_line);
				if (match.Success)
				{
					// A function header inside another function is recorded as an error with the
					// script name, both names and the line number. The new function then replaces
					// the open one, which is never stored.
					if (InsideFunction())
					{
						string	sNewFunctionName	= match.Groups["function_name"].Value;
						m_merger.AddErrorMessage(Strings.s97768016, this.m_scriptName, sNewFunctionName, this.m_currentFunctionName, this.CurrentLineNumber());
						this.m_error		= true;
					}

					m_currentFunctionName	= match.Groups["function_name"].Value;
					// The span begins at the start of the header line, so any text before the
					// function keyword on that line belongs to the function.
					m_currentFunctionStartPos	= CurrentLineStart();
					m_currentFunctionStartLine	= CurrentLineNumber();
					ret	= true;
				}

				return ret;
			}
			/// <summary>
			/// Проверяет, не является ли текущая строчка окончанием функции. ДОБАВЛЯЕТ ФУНКЦИЮ, ЕСЛИ ЭТО ТАК.
			/// </summary>
			/// <param name="a_line"></param>
			/// <returns></returns>
			private bool EndFunctionCheck(string a_line)
			{
				bool	ret	= InsideFunction() && m_endFunctionFinder.IsMatch(a_line);
				if (ret)
				{
					// Сформировали окончательный вид этой функции.
					m_functions.Add(m_currentFunctionName, new domItemPositionInScript(m_currentFunctionStartPos, CurrentLineEnd(), m_currentFunctionStartLine, CurrentLineNumber()));
					m_currentFunctionName	= null;
				}
				
				return ret;
			}
			/// <summary>
			/// Проверяет, не является ли текущая строчка глобальной переменной. Сохраняет переменную.
			/// </summary>
			/// <param name="a_line"></param>
			/// <returns></returns>
			private bool GlobalVariableDefinitionCheck(string a_line)
			{
				bool	ret	= false;

				Match	match	= m_globalVariableFinder.Match(a_line);
				if (match.Success)
				{
					ret	= true;
					
					string	sVarName	= match.Groups["var_name"].Value;
					string	sExpr		= match.Groups["expression"].Value;
					if (sExpr == null) sExpr = "";
					// A global declared twice in one script keeps its last declaration.
					this.m_variables[sVarName] = new domScriptVariable(sExpr, this.CurrentLineStart(), this.CurrentLineEnd(), this.CurrentLineNumber());
				}

				return ret;
			}
			/// <summary>
			/// Перевести все изменения в стандартные вызовы обработки.
			/// </summary>
			private void	ReplaceResponses()
			{
				// Example: with the map Old→New, Response("%b(Old)%") becomes
				// Response("%b(New)%"). Spaces are allowed around the parentheses and quotes.
				foreach (KeyValuePair<string, string> commandPair in m_renamedUserCommandMap)
				{
					// Rewrites Response("%b(OldName)%") calls to the new command names; the key is
					// escaped, so it is matched literally.
					var	r	= new Regex(@"(?<start>Response\s*\(\s*""%b\()" + Regex.Escape(commandPair.Key) + @"(?<end>\)\s*%""\s*\))");
					m_script	= r.Replace(m_script, "${start}" + commandPair.Value + "${end}");
				}
			}
			
			public bool		Split(string a_script, string a_scriptName, domScriptMerger a_merger)
			{
				this.Init(a_script, a_scriptName, a_merger);

				if (m_renamedUserCommandMap != null)
				{
					// The rewrite happens on the whole script before any line is read, so every
					// recorded span and body refers to the rewritten text.
					this.ReplaceResponses();
				}
				
				this.MoveToStart();
				string	sLine;
				while ((sLine	= ReadLine()) != null)
				{
					sLine	= RemoveComments(sLine);
					
					// проверяем не начало ли функций
					bool	flag	= StartFunctionCheck(sLine);
					if (!flag)
					{
						if (!InsideFunction())
						{
							// проверяем не объявление ли глобальной переменной
							GlobalVariableDefinitionCheck(sLine);
						}
						else
						{
							// проверяем окончание функции
							EndFunctionCheck(sLine);
						}
					}
				}

				// Only nested function headers set m_error. Collisions between the two scripts are
				// checked later by the merger.
				return !this.m_error;
			}

			// сбрасываем в начало файла.
			void	MoveToStart()
			{
				// Resets the reader and parse state. This must run after Init and
				// ReplaceResponses, because reading starts from offset 0 of the final m_script.
				m_currentLineStartPos	= 0;
				m_currentLineEndPos		= 0;
				m_currentLine			= 0;
				m_currentFunctionName	= null;
				m_currentFunctionStartPos	= 0;
				m_currentFunctionStartLine	= 0;
				m_multilineCommentsMode	= false;
				m_error					= false;
			}

			/// <summary>
			/// Генерирует строку, содержащий скрипт пользовательской команды. Указанные функции участвовать в формировании строки не будут.
			/// </summary>
			public string	GenerateScript(HashSet<string> a_ignoredVariableNames, HashSet<string> a_ignoredFunctionNames)
			{
				string	ret	= null;
				
				// Запечатываем переменные и функции указанные.
				List<domItemPositionInScript>	items_to_ignore	= new List<domItemPositionInScript>();
				// Every name passed in must exist in this script's maps, or the indexer throws.
				// The merger passes only names it found in both scripts.
				foreach (string item_name in a_ignoredVariableNames)
				{
					items_to_ignore.Add(m_variables[item_name]);
				}
				foreach (string item_name in a_ignoredFunctionNames)
				{
					items_to_ignore.Add(m_functions[item_name]);
				}
				// Sorting by Start lets a single forward pass copy the text between the excluded
				// spans.
				items_to_ignore.Sort((domItemPositionInScript a, domItemPositionInScript b) => a.Start.CompareTo(b.Start));
				
				// Формируем новый скрипт.
				int	ignoreIndex	= 0;
				// Example: a 100-character script with excluded spans [10,20) and [50,60) yields
				// characters 0–10, 20–50 and 60–100. If nothing remains, for example an empty
				// script, the result is null.
				for (int i = 0; i < m_script.Length; )
				{
					if (ignoreIndex < items_to_ignore.Count)
					{
						var	ignItem	= items_to_ignore[ignoreIndex];
						
						if (ignItem.Start > i)
						{
							// добавили строчку.
							ret	+= m_script.Substring(i, ignItem.Start - i);
						}
						i	= ignItem.End;

						++ignoreIndex;
					}
					else
					{
						ret	+= m_script.Substring(i);
						break;
					}
				}

				return ret;
			}
			public string	GetFunctionBody(string a_functionName)
			{
				string	ret	= null;
				if (m_functions.ContainsKey(a_functionName))
				{
					domItemPositionInScript	pos	= m_functions[a_functionName];
					// The body is the raw span text, including the header line, comments and
					// whitespace, so bodies must match exactly to count as identical.
					ret	= m_script.Substring(pos.Start, pos.End - pos.Start);
				}
				return ret;
			}
			public string	GetVariableInitExpression(string a_var_name)
			{
				string	ret	= null;
				if (m_variables.ContainsKey(a_var_name))
				{
					ret	= m_variables[a_var_name].InitExpression;
				}
				return ret;
			}

			public ICollection<string>	Functions
			{
				get { return m_functions.Keys; }
			}
			public ICollection<string>	Variables
			{
				get { return m_variables.Keys; }
			}
			
			string	ReadLine()
			{
				string	ret	= null;

				m_currentLineStartPos	= m_currentLineEndPos;
				if (m_currentLineEndPos < m_script.Length)
				{
					++m_currentLine;
					ret	= "";
					int	lineBreak	= m_script.IndexOf(m_NewLine, m_currentLineEndPos, StringComparison.InvariantCulture);
					if (lineBreak >= 0)
					{
						ret	= m_script.Substring(m_currentLineEndPos, lineBreak - m_currentLineEndPos);
						m_currentLineEndPos	= lineBreak + m_NewLine.Length;
					}
					else
					{
						ret	= m_script.Substring(m_currentLineEndPos);
						m_currentLineEndPos	= m_script.Length;
					}
				}
				return ret;
			}
			int		CurrentLineNumber()
			{
				return m_currentLine;
			}
			int		CurrentLineStart()
			{
				return m_currentLineStartPos;
			}
			int		CurrentLineEnd()
			{
				return m_currentLineEndPos;
			}
			bool	InsideFunction()
			{
				return !string.IsNullOrEmpty(m_currentFunctionName);
			}

			// Инициализируем переменные.
			void	Init(string a_script, string a_scriptName, domScriptMerger a_merger)
			{
				this.m_scriptName	= a_scriptName;
				this.m_merger		= a_merger;
				
				this.m_script			= a_script;
				// Fresh maps let each Split start from a clean set of functions and variables.
				this.m_functions		= new Dictionary<string, domItemPositionInScript>();
				this.m_variables		= new Dictionary<string, domScriptVariable>();
			}
		}
	
		/// <summary>
		/// Holds the names of all functions from both scripts. GenerateFunctionName uses it to
		/// avoid name clashes and adds each new name to it, so the string Merge must run before
		/// CreateFunctionForCommands.
		/// </summary>
		private	HashSet<string>				m_functions;
		private	Dictionary<string, string>	m_renamedUserCommandMap;
		
		private	INotifier					m_notifier;
		private	domOptfile					m_destination;
		private	domOptfile					m_source;
		
		public void		Merge(domOptfile a_source, domOptfile a_destination, INotifier a_notifier,
			Dictionary<string, string> a_commandsMap, Dictionary<string, string> a_renamedUserCommandMap, Dictionary<string, string> a_switcherMap)
		{
			this.m_notifier	= a_notifier;
			this.m_source	= a_source;
			this.m_destination	= a_destination;
			this.m_renamedUserCommandMap	= a_renamedUserCommandMap;

			// Only JScript is merged. Any other language is reported and then raises the same
			// localized exception as a failed merge.
			if (m_destination.Script.Language != eLanguage.JScript || m_source.Script.Language != eLanguage.JScript)
			{
				Notify(Strings.s97768019);
				throw new uExceptionLocalised("s97768003", m_destination.Name);
			}
			string	rez	= Merge(m_destination.Script.UiText, m_destination.Name, m_source.Script.UiText, m_source.Name);
			
			// Errors holds the list that the string Merge recreated, so only messages from this
			// merge are reported.
			if (this.Errors.Count > 0)
			{
				this.m_errorMessages.ForEach(
					(string s) => Notify(s)
				);
				throw new uExceptionLocalised("s97768003", m_destination.Name);
			}

			var	commandToFunctionNameMap	= new Dictionary<string, string>();

			rez	= this.CreateFunctionForCommands(rez, a_commandsMap, a_switcherMap, commandToFunctionNameMap);
			
			this.m_destination.Script.UiText	= rez;

			// Commands are pointed at their new wrapper functions only after the script containing
			// those functions has been stored.
			foreach (KeyValuePair<string, string> pair in commandToFunctionNameMap)
				this.m_destination.Commands[pair.Key].Advanced	= pair.Value;
		}
		private string	CreateFunctionForCommands(string a_script, Dictionary<string, string> a_commandsMap, Dictionary<string, string> a_switcherMap, Dictionary<string, string> a_commandToFunctionNameMap)
		{
			string	ret	= a_script;
			
			foreach (KeyValuePair<string, domCommandBase> pair in this.m_destination.Commands)
			{
				domCommandBase	command = pair.Value;
				var	sCommandId	= command.Id;
				// The merge map takes a command id to the id of another destination command, whose
				// Name goes into the template. The switcher map takes a command id to a
				// mode-switch value, which is trimmed before use.
				bool wasSelectedToMerge		= a_commandsMap.ContainsKey(sCommandId);
				bool wasSelectedToSwitch	= a_switcherMap.ContainsKey(sCommandId);
				if (wasSelectedToMerge || wasSelectedToSwitch)
				{
					// Every selected command gets a new unique function name, which is recorded so
					// Merge can assign it to the command's Advanced afterwards.
					var	sFunctionName	= this.GenerateFunctionName(command.Name);
					a_commandToFunctionNameMap.Add(sCommandId, sFunctionName);

					string	sOldFunctionName	= null;
					// get type of command needed to send
					if (!string.IsNullOrEmpty(command.Advanced))
					{
						// The wrapper calls the handler the command used before: its Advanced
						// function, or StandardResponse when it had none.
						sOldFunctionName	= command.Advanced;
					}
					else
					{
						sOldFunctionName = "StandardResponse";
					}

					if (wasSelectedToMerge)
					{
						domCommandBase commandForMerge = this.m_destination.Commands[a_commandsMap[sCommandId]];
						if (wasSelectedToSwitch)
						{
							ret	+= string.Format(Properties.Resources.ScriptMergeSwitchModeCallCommandTemplateFunction, sFunctionName, a_switcherMap[sCommandId].Trim(), commandForMerge.Name, sOldFunctionName);
						}
						else
						{
							ret	+= string.Format(Properties.Resources.ScriptMergeCallCommandTemplateFunction, sFunctionName, commandForMerge.Name, sOldFunctionName);
						}
					}
					else
					{
						ret	+= string.Format(Properties.Resources.ScriptMergeModeSwitchTemplateFunction, sFunctionName, a_switcherMap[sCommandId].Trim(), sOldFunctionName);
					}
				}
			}
			
			return ret;
		}
		
		#region Слияние скриптов

		public string	Merge(string a_script1, string a_script1Name, string a_script2, string a_script2Name)
		{
			string	ret	= null;

			// The error list is created anew on each call, so messages from earlier merges are
			// dropped.
			m_errorMessages	= new List<string>();
			
			domScriptSplitter	ss1	= new domScriptSplitter();
			bool	bRes		= ss1.Split(a_script1, a_script1Name, this);
			
			domScriptSplitter	ss2	= new domScriptSplitter();
			// The first script is split as written. Only the second has its Response calls
			// rewritten to the renamed user commands.
			ss2.SetUserCommandNameMap(m_renamedUserCommandMap);
			
			// The &= operator still runs the second Split when the first fails, so errors from
			// both scripts are collected. The same holds for the two collision checks below.
			bRes	&=	ss2.Split(a_script2, a_script2Name, this);
			
			if (bRes)
			{
				// Все функции загнать в один список без повторений (если будут одинаковые, то ошибка), 
				m_functions	= new HashSet<string> (from f in ss1.Functions select f);
				// HashSet.Add ignores names that are already present. Whether a shared name is a
				// conflict is decided by FindFunctionsCollisions.
				foreach (string func_name in ss2.Functions)
				{
					m_functions.Add(func_name);
				}
				// то же самое для переменных. Здесь при повторении мы должны проверить, что они инициализированы одинаково
				HashSet<string>	alreadyAddedVarsNames	= new HashSet<string>();
				bool	testRez	= FindVariablesCollisions(ss1, ss2, alreadyAddedVarsNames);
				// то же самое для функций. При повторах проверяем, что функции идентичны.
				HashSet<string>	alreadyAddedFunctions	= new HashSet<string>();
				testRez	&= FindFunctionsCollisions(ss1, ss2, alreadyAddedFunctions);
				
				if (testRez)
				{
					// The result is the first script unchanged, then a separator comment line,
					// then the second script with the definitions it shares identically with the
					// first removed. On any failure it stays null.
					ret	= a_script1 + "\n//=============================================================================\n\n" + ss2.GenerateScript(alreadyAddedVarsNames, alreadyAddedFunctions);
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Возвращает true, если переменные совместимы, в противном случая - false.
		/// </summary>
		/// <param name="a_script1"></param>
		/// <param name="a_script2"></param>
		/// <param name="a_alreadyAddedVarsNames">Список переменных, которые нужно добавить только однажды.</param>
		/// <returns></returns>
		private	bool	FindVariablesCollisions(domScriptSplitter a_script1, domScriptSplitter a_script2, HashSet<string> a_alreadyAddedVarsNames)
		{
			bool	ret	= true;
			var	e	= a_script2.Variables.GetEnumerator();	// Итератор
			e.Reset();
			while (e.MoveNext())
			{
				string	key	= e.Current;
				// Example: "var n = 1;" in both scripts leaves n out of the second copy. "var n =
				// 2;" in the second one records an error instead. Expressions are compared as
				// exact text, so "1;" and "1 ;" differ.
				if (a_script1.Variables.Contains(key))
				{
					// проверяем, что выражения одинаковые
					string	expr1	= a_script1.GetVariableInitExpression(key);
					string	expr2	= a_script2.GetVariableInitExpression(key);
					if (!expr1.Equals(expr2))
					{
						AddErrorMessage(Strings.s97768015, key);
						ret	= false;
					}
					else
					{
						a_alreadyAddedVarsNames.Add(key);
					}
				}
			}

			return ret;
		}
		/// <summary>
		/// Возвращает true, если функции совместимы, в противном случае - false.
		/// </summary>
		/// <param name="a_script1"></param>
		/// <param name="a_script2"></param>
		/// <param name="a_alreadyAddedFunctions">Список функций, которые нужно добавить только однажды.</param>
		/// <returns></returns>
		private	bool	FindFunctionsCollisions(domScriptSplitter a_script1, domScriptSplitter a_script2, HashSet<string> a_alreadyAddedFunctions)
		{
			bool	ret	= true;
			var	e	= a_script2.Functions.GetEnumerator();	// Итератор
			e.Reset();
			while (e.MoveNext())
			{
				string	key	= e.Current;
				if (a_script1.Functions.Contains(key))
				{
					// сравниваем строчки кода.
					string	func_code1	= a_script1.GetFunctionBody(key);
					string	func_code2	= a_script2.GetFunctionBody(key);
					// When both bodies are identical, the second copy is dropped from the merged
					// text. When they differ, an error is recorded and the merge fails.
					if (!func_code1.Equals(func_code2))
					{
						AddErrorMessage(Strings.s97768014, key);
						ret	= false;
					}
					else
					{
						a_alreadyAddedFunctions.Add(key);
					}
				}
			}

			return ret;
		}

		#endregion

		private List<string>	m_errorMessages;
		public ICollection<string>	Errors
		{
			get { return m_errorMessages; }
		}
		public void	AddErrorMessage(string a_format, params object[] a_objects)
		{
			// The text is built with string.Format from a resource format string and its
			// arguments.
			m_errorMessages.Add(string.Format(a_format, a_objects));
		}

		private	void	Notify(string a_message)
		{
			// Each message is sent as a Message action in the Command context.
			var	notification	= domNotifier.CreateNotification(eContext.Command, eAction.Message, a_message);
			m_notifier.Notify(notification);
		}
		
		private string GenerateFunctionName(string a_baseName)
		{
			domNameCheckerOfFunction	ff	= new domNameCheckerOfFunction();
			// The name is the command name plus ModeSwitch, passed through the function-name
			// checker's correction. If that comes back empty, the same is tried with a Function
			// prefix.
			var	rez	= ff.Correct(a_baseName+"ModeSwitch");
			if (string.IsNullOrEmpty(rez))
			{
				rez	= ff.Correct("Function" + a_baseName + "ModeSwitch");
			}
			// The predicate tells CreateDefaultNamesPostfix which names are already taken in
			// m_functions. The chosen name is then reserved so later commands cannot get it.
			rez	= domNameCheckerGeneral.CreateDefaultNamesPostfix(rez, (string s) => m_functions.Contains(s));
			m_functions.Add(rez);
			return rez;
		}
	}
}
