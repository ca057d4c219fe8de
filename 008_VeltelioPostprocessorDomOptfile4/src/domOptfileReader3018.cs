/*
 * Reads an optfile XML document into a domOptfile, and can also fill a domClipboard from a
 * clipboard document; every XPath it uses goes through the pmp namespace prefix. Load creates the
 * target optfile and resets the per-load state in Init. It then reads the version, info,
 * configuration sections and element lists in a fixed order, and PostLoad finally adjusts the ACC,
 * TC/ZT and tool-length settings from the loaded data. Short ids found in the XML are swapped for
 * generated ids, and the obsolete-item lists record each old-to-new pair, so later references,
 * including those inside the script text, are rewritten to the new ids. A command can be loaded on
 * demand when a nested command refers to it before it is read, and m_loadedCommands keeps any
 * command from being loaded twice.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// DOM OPTFILE 2.10 reader.
	/// </summary>
	public class domOptfileReader3018:domOptfileReaderBase
	{
		#region Fields.

		/// <summary>
		/// Commands element of the document being read; LoadCommands sets it and SelectCommandNode
		/// searches it, so nested commands can only be loaded on demand once LoadCommands has run.
		/// </summary>
		protected XmlNode m_commandsNode;
		/// <summary>
		/// Numeric file version parsed by LoadVersionInfo; AuxReplaceTcByZt and
		/// AuxPostLoadOperations branch on whether it is below 3014.
		/// </summary>
		protected int m_optfileVersion;
		/// <summary>
		/// Target object that Load or LoadClipboard creates and that every loading method writes
		/// into.
		/// </summary>
		protected domOptfile m_optfile;
		/// <summary>
		/// Old parameter ids mapped to their replacements; Init reseeds it from
		/// CreateObsoleteParameterList, and loading adds a pair whenever a parameter receives a new
		/// id.
		/// </summary>
		protected domObsoleteItemList m_obsoleteParameters = new domObsoleteItemList();
		/// <summary>
		/// Old command ids mapped to their replacements; Init reseeds it from
		/// CreateObsoleteCommandList, and CreateCommand adds a pair whenever a command receives a
		/// generated id.
		/// </summary>
		protected domObsoleteItemList m_obsoleteCommands = new domObsoleteItemList();
		/// <summary>
		/// Old structure ids mapped to generated ones; Init clears it on each load and
		/// LoadSingleStructure fills it.
		/// </summary>
		protected domObsoleteItemList m_obsoleteStructures = new domObsoleteItemList();
		/// <summary>
		/// Ids of axis parameters already handed out during this load, so GetAxisParmeter does not
		/// give the same rotary parameter to two XML entries.
		/// </summary>
		protected List<string> m_loadedAxisParameters = new List<string>();
		/// <summary>
		/// Ids of commands already loaded; PreLoadSingleCommand refuses these, which stops a
		/// command that was read on demand from being read again by the main loop.
		/// </summary>
		protected List<string> m_loadedCommands = new List<string>();
		/// <summary>
		/// Zero tool length setting: PreLoadConfigMultiaxis reads it from the configuration,
		/// AuxPostLoadOperations may overwrite it, and AuxReplaceTcByZt uses it as the initial
		/// value of ZT. Init does not reset it.
		/// </summary>
		private string m_zeroToolLength = string.Empty;

		#endregion

		#region Private data classes.

		#region AuxAccStates class.

		/// <summary>
		/// Per-parameter record built in AuxPostLoadOperations: the parameter's initial value and
		/// whether an ON or an OFF assignment was found in block items or in the script.
		/// </summary>
		private class AuxAccStates
		{
			#region Fields.

			private string m_initValue = string.Empty;
			private bool m_valueOnIsUsed = false;
			private bool m_valueOffIsUsed = false;

			#endregion

			#region Properties.

			public string InitValue
			{
				get { return m_initValue; }
				set { m_initValue = value; }
			}
			public bool ValueOnIsUsed
			{
				get { return m_valueOnIsUsed; }
				set { m_valueOnIsUsed = value; }
			}
			public bool ValueOffIsUsed
			{
				get { return m_valueOffIsUsed; }
				set { m_valueOffIsUsed = value; }
			}

			#endregion
		}

		#endregion

		#endregion

		#region Constructors.

		public domOptfileReader3018()
		{
		}

		#endregion

		#region static methods.

		/// <summary>
		/// Each id listed here is created with only an id; Init calls this at the start of every
		/// load, so each load begins with the same obsolete command list.
		/// </summary>
		public static domObsoleteItemList CreateObsoleteCommandList()
		{
			domObsoleteItemList list = new domObsoleteItemList();
			list.Add(new domObsoleteItem("PC"));
			list.Add(new domObsoleteItem("SE"));
			list.Add(new domObsoleteItem("SS"));
			list.Add(new domObsoleteItem("LC"));
			list.Add(new domObsoleteItem("EC"));
			list.Add(new domObsoleteItem("MR"));
			list.Add(new domObsoleteItem("CM"));
			list.Add(new domObsoleteItem("DP"));
			return list;
		}

		/// <summary>
		/// Parameter counterpart of CreateObsoleteCommandList; Init reseeds m_obsoleteParameters
		/// from it. PreLoadSingleParameter and PreLoadBlockItemParameter consult these entries when
		/// deciding whether an element is loaded.
		/// </summary>
		public static domObsoleteItemList CreateObsoleteParameterList()
		{
			domObsoleteItemList list = new domObsoleteItemList();
			list.Add(new domObsoleteItem("HT"));
			list.Add(new domObsoleteItem("PC"));
			list.Add(new domObsoleteItem("PR"));
			list.Add(new domObsoleteItem("EU"));
			list.Add(new domObsoleteItem("WU"));
			list.Add(new domObsoleteItem("DN"));
			list.Add(new domObsoleteItem("DV"));
			list.Add(new domObsoleteItem("TG"));
			return list;
		}

		#endregion

		#region Filter methods.

		/// <summary>
		/// Predicate for domElementFinder in AuxFixTlTnStuff: it accepts only value-holder
		/// parameters whose Reference is set. Any other object, including null, gives false.
		/// </summary>
		public bool FilterParamIsAssigned(object a_obj)
		{
			if (!(a_obj is domParameterValueHolderParameter))
			{
				return false;
			}

			if ((a_obj as domParameterValueHolderParameter).Reference == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Predicate for AuxMapoCollectItemsData: it accepts only block item parameters whose value
		/// holder is not the null kind, so items carrying no value are not counted as assignments.
		/// </summary>
		public bool FilterParamItemHasValue(object a_obj)
		{
			if (!(a_obj is domBlockItemParameter))
			{
				return false;
			}

			if ((a_obj as domBlockItemParameter).ValueHolder.IsNull)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Post loading operations auxiliary methods.

		/// <summary>
		/// If the finder matches an assignment of TL inside the CT command, DL takes over TL's
		/// definition through Assign, and every reference to TL in the optfile is replaced by DL.
		/// Without such a match both parameters are left as they are.
		/// </summary>
		public void AuxFixTlTnStuff()
		{
			domParameterBase dlParam = m_optfile.Parameters["DL"];
			domParameterBase tlParam = m_optfile.Parameters["TL"];

			if (domElementFinder.Instance.Find(tlParam, m_optfile.Commands["CT"], FilterParamIsAssigned).IsEmpty == false)
			{
				dlParam.Assign(tlParam);
				domElementReplacer.Instance.Replace(tlParam, dlParam, m_optfile);
			}
		}

		/// <summary>
		/// Finds every block item of a_param that carries a value anywhere in the optfile and
		/// passes each value holder to AuxMapoSearchBlockItemAssignations, so a_result ends with
		/// the ON and OFF flags those assignments set.
		/// </summary>
		private void AuxMapoCollectItemsData(domParameterBase a_param, AuxAccStates a_result)
		{
			//Find all assignations (outside scripts).
			domFindResultList result = domElementFinder.Instance.Find(a_param, m_optfile, FilterParamItemHasValue);

			foreach (domBlockItemParameter param in result)
			{
				AuxMapoSearchBlockItemAssignations(param.ValueHolder, a_result);
			}
		}

		/// <summary>
		/// Values are compared through ToString with exact case, so a value "on" falls into the
		/// other branch and marks both states.
		/// </summary>
		private void AuxMapoSearchBlockItemAssignations(domParameterValueHolderBase a_valueHolder, AuxAccStates a_result)
		{
			if (a_valueHolder.Type == eParameterValueHolderType.Explicit)
			{
				// An explicit "ON" sets ValueOnIsUsed and an explicit "OFF" sets ValueOffIsUsed.
				// Any other value, or a value that is not explicit, marks both states as used,
				// which makes the case unresolvable.
				if (a_valueHolder.Value.ToString() == "ON")
				{
					a_result.ValueOnIsUsed = true;
				}
				else if (a_valueHolder.Value.ToString() == "OFF")
				{
					a_result.ValueOffIsUsed = true;
				}
				else	//Other, neither 1 nor 0.
				{
					a_result.ValueOffIsUsed = true;
					a_result.ValueOnIsUsed = true; 
				}
			}
			else	//Other, no explicit value.
			{
				a_result.ValueOffIsUsed = true;
				a_result.ValueOnIsUsed = true; 
			}
		}

		/// <summary>
		/// Scans the script text for SetParam calls whose first argument is "%pr(NAME)%" for
		/// a_paramName, in single or double quotes, and updates the flags from the quoted second
		/// argument. For example, SetParam('%pr(TC)%', 'ON') sets ValueOnIsUsed for TC. The pattern
		/// ignores case, but the captured value is compared exactly, so 'on' marks both flags.
		/// </summary>
		private void AuxMapoSearchSetparamInScript(string a_paramName, AuxAccStates a_accStates)
		{
			//Not resolvable cases, it will assume MAPO 5 TCP (Pivot).
			if (a_accStates.ValueOffIsUsed == true && a_accStates.ValueOnIsUsed == true)
			{
				return;
			}

			// Whitespace and line breaks are allowed between the tokens, but the captured value
			// (.*) cannot cross a line end.
			Regex regex = new Regex(
				"SetParam[\\s\\r\\n]*\\([\\s\\r\\n]*[\"']\\%pr\\(" + a_paramName + "\\)%[\"'][\\s\\r\\n]*,[\\s\\r\\n]*[\"'](.*)[\"'][\\s\\r\\n]*\\)", 
				RegexOptions.IgnoreCase|RegexOptions.Multiline);
		
			foreach (Match match in regex.Matches(m_optfile.Script.Text))
			{
				// Stops once both flags are set, since no later match can change the outcome.
				if (a_accStates.ValueOffIsUsed == true && a_accStates.ValueOnIsUsed == true)
				{
					return;
				}
				
				// Any value other than exactly ON or OFF, including an empty capture, makes the
				// case unresolvable.
				if (match.Groups[1].Value != "ON" && match.Groups[1].Value != "OFF")
				{
					a_accStates.ValueOffIsUsed = true;
					a_accStates.ValueOnIsUsed = true; 
				}
				else if (match.Groups[1].Value == "ON")
				{
					a_accStates.ValueOnIsUsed = true; 
				}
				else if (match.Groups[1].Value == "OFF")
				{
					a_accStates.ValueOffIsUsed = true; 
				}				
			}
		}

		public object AuxReadAxisParameter(object a_paramBb, object a_param)
		{
			return null;
		}

		/// <summary>
		/// Turns TC into ZT: ZT takes TC's definition through Assign, its ON and OFF state values
		/// are swapped relative to TC's, and its initial value is chosen below.
		/// AuxPostLoadOperations calls it last, after m_zeroToolLength has been settled.
		/// </summary>
		public void AuxReplaceTcByZt()
		{
			domParameterBase ztParam = m_optfile.Parameters["ZT"];
			domParameterBase tcParam = m_optfile.Parameters["TC"];

			ztParam.Assign(tcParam);

			// Invert param states values for new ZT param.
			(ztParam.ParameterValue as domParameterValueGroup).States["ON"].Value
				= (tcParam.ParameterValue as domParameterValueGroup).States["OFF"].Value;
			(ztParam.ParameterValue as domParameterValueGroup).States["OFF"].Value
				= (tcParam.ParameterValue as domParameterValueGroup).States["ON"].Value;

			string value = m_zeroToolLength;

			// Files at version 3014 or above initialise ZT from m_zeroToolLength and return here,
			// before the Replace call at the end of the method.
			if (m_optfileVersion >= 3014)
			{
				ztParam.ParameterValue.Initialise(value, false, eInitialisationType.Initialisation);
				return;
			}
			else if (tcParam.IsInitialised)
			{
				// ZT gets the opposite of TC's initial value; for example, TC initialised OFF
				// gives ZT ON. TC is then uninitialised.
				if (tcParam.ParameterValue.InitialValue.ToString() == "OFF")
				{
					ztParam.ParameterValue.Initialise("ON", false, eInitialisationType.Initialisation);
				}
				else
				{
					ztParam.ParameterValue.Initialise("OFF", false, eInitialisationType.Initialisation);
				}

				tcParam.ParameterValue.Uninitialise();
			}
			else
			{
				// Older file with TC not initialised: ZT takes m_zeroToolLength as its initial
				// value.
				ztParam.ParameterValue.Initialise(value, false, eInitialisationType.Initialisation);
			}

			// Every reference to TC in the optfile is redirected to ZT.
			domElementReplacer.Instance.Replace(tcParam, ztParam, m_optfile);
		}

		#endregion

		#region DOM creation functions.

		/// <summary>
		/// Produces a command name not yet used in the optfile. An empty name is replaced by the
		/// factory's default name, and the checker corrects the result. While the name is taken, a
		/// counter is appended, and the suffixes accumulate: if "Cmd" and "Cmd1" are both taken,
		/// the loop tries "Cmd1" and then "Cmd12".
		/// </summary>
		public string CorrectUserCommandName(string a_name)
		{
			if (string.IsNullOrEmpty(a_name))
			{
				a_name = domCommandFactory.Instance.Prototypes.GetDefaultItemName(string.Empty);
			}

			string corrected = domNameCheckerGeneral.Instance.Correct(a_name);

			int i = 1;

			while (m_optfile.Commands.ContainsName(corrected))
			{
				corrected += i.ToString();
				++i;
			}

			return corrected;
		}

		/// <summary>
		/// Same uniqueness loop as CorrectUserCommandName, checked against format names and without
		/// the default-name fallback for empty input.
		/// </summary>
		public string CorrectUserFormatName(string a_name)
		{
			string corrected = domNameCheckerGeneral.Instance.Correct(a_name);

			int i = 1;

			while (m_optfile.Formats.ContainsName(corrected))
			{
				corrected += i.ToString();
				++i;
			}

			return corrected;
		}

		/// <summary>
		/// Same uniqueness loop, checked against the parameter names.
		/// </summary>
		public string CorrectUserParameterName(string a_name)
		{
			string corrected = domNameCheckerGeneral.Instance.Correct(a_name);

			int i = 1;

			while (m_optfile.Parameters.ContainsName(corrected))
			{
				corrected += i.ToString();
				++i;
			}

			return corrected;
		}

		/// <summary>
		/// Create command object.
		/// </summary>
		/// <param name="a_id">Command id.</param>
		/// <param name="a_node">Command node.</param>
		/// <returns>Command object.</returns>
		public virtual domCommandBase CreateCommand(string a_id, XmlElement a_node)
		{
			string resultId = a_id;
			domCommandBase result = null;

			// A user command is created only when the optfile has no command with this key. A new
			// command whose id is shorter than 16 characters gets a generated id, and the
			// old-to-new pair is recorded so later references to a_id can be mapped.
			if (m_optfile.Commands.ContainsKey(resultId) == false)
			{
				// Example: an id "5" becomes a generated id G, and the pair ("5", G) is added to
				// m_obsoleteCommands below.
				if (resultId.Length < 16)
				{
					resultId = domGuid.Create();
				}

				// The name attribute is made unique before the command is added, so two XML
				// commands with the same name end up with different names.
				result = m_optfile.Commands.Add(domCommandFactory.Instance.CreateCommandUser(resultId, CorrectUserCommandName(a_node.GetAttribute("name")))) as domCommandUser;

				if (a_id != resultId)
				{
					m_obsoleteCommands.Add(new domObsoleteItem(a_id, resultId));
				}
			}

			// The id is passed through the obsolete list before the lookup below, which is used
			// only when no command was created here.
			resultId = m_obsoleteCommands.GetReplacement(resultId);

			if (result == null)
			{
				result = m_optfile.Commands[resultId];
			}

			return result;
		}

		/// <summary>
		/// Create nested command block item.
		/// </summary>
		/// <param name="a_node">Decides wether the nested command will be advanced or not.</param>
		/// <param name="a_id">Nested command id.</param>
		/// <returns>Nested command block item.</returns>
		public virtual domBlockItemNestedCommand CreateBlockItemNestedCommand(XmlElement a_node, string a_id)
		{
			string resultId = a_id;

			// A nested command may refer to a command not yet loaded. That command is then read
			// straight from m_commandsNode, and its id is mapped again because the load may have
			// given it a generated id.
			if (m_optfile.Commands.ContainsKey(resultId) == false)
			{
				LoadSingleCommand(SelectCommandNode(resultId));
				resultId = m_obsoleteCommands.GetReplacement(resultId);
			}

			domBlockItemNestedCommand result = domBlockListFactory.Instance.CreateBlockItemNestedCommand(m_optfile.Commands[resultId]);
			// AdvancedMode is true only for the exact attribute text "true"; a missing attribute
			// gives false.
			result.AdvancedMode = a_node.GetAttribute("advanced") == "true";
			return result;
		}

		/// <summary>
		/// Create structure block item.
		/// </summary>
		/// <param name="a_structId"></param>
		/// <returns></returns>
		public virtual domBlockItemStructure CreateBlockItemStructure(string a_structId)
		{
			return null;
		}

		/// <summary>
		/// Create text block item.
		/// </summary>
		/// <param name="a_node"></param>
		/// <returns></returns>
		public virtual domBlockItemText CreateBlockItemText(XmlElement a_node)
		{
			// Reads both the text and the item-links child; a missing item-links element gives an
			// empty link list through LoadBlockItemLinks.
			domBlockItemText item = domBlockListFactory.Instance.CreateBlockItemText(SelectSingleNode(a_node, "pmp:text").InnerText);

			item.Links = LoadBlockItemLinks(SelectSingleNode(a_node, "pmp:item-links"));

			string dependency = a_node.GetAttribute("dependency");

			// An empty dependency attribute or the value -1 leaves the item's default Dependency.
			// Any other number is cast to eDependency, and non-numeric text makes Convert.ToInt32
			// throw.
			if (dependency != string.Empty && Convert.ToInt32(dependency) != -1)
			{
				item.Dependency = (eDependency)Convert.ToInt32(dependency);
			}

			return item;
		}

		/// <summary>
		/// Create parameter object.
		/// </summary>
		/// <param name="a_node">Node.</param>
		/// <param name="a_id">Id.</param>
		/// <param name="a_Valuetype">Value type.</param>
		/// <returns>Parameter or null.</returns>
		public virtual domParameterBase CreateParameter(XmlElement a_node, string a_id, eValueType a_Valuetype)
		{
			string resultId = a_id;
			domParameterBase result = null;

			// A user parameter is created only when the key is new. Ids shorter than 16 characters
			// are swapped for a generated id, and the pair is recorded in m_obsoleteParameters. An
			// existing key returns the parameter already stored under a_id, so no second parameter
			// is created.
			if (m_optfile.Parameters.ContainsKey(resultId) == false)
			{
				if (resultId.Length < 16)
				{
					resultId = domGuid.Create();
					m_obsoleteParameters.Add(new domObsoleteItem(a_id, resultId));
				}

				// The name is made unique against the current parameter names before the parameter
				// is added.
				result = m_optfile.Parameters.Add(domParameterFactory.Instance.CreateParameterUser(resultId,
								CorrectUserParameterName(a_node.GetAttribute("name")), a_Valuetype)) as domParameterUser;

			}

			if (result == null)
			{
				result = m_optfile.Parameters[resultId];
			}

			return result;
		}

		#endregion

		#region Postprocessor configuration.

		/// <summary>
		/// Create update revision entry.
		/// </summary>
		/// <returns>Revision entry text.</returns>
		public static string CreateUpdateRevisionEntry(string a_codebase, string a_text)
		{
			// Example: codebase "X" and text "T" give "\n\nCODEBASE X\nT", that is, a blank line,
			// a CODEBASE line and then the text.
			return "\n\nCODEBASE " + a_codebase + "\n" + a_text;
		}
		#endregion

		#region Loading operations.

		/// <summary>
		/// Init before loading.
		/// </summary>
		public virtual void Init()
		{
			// Reseeding the obsolete lists and clearing the loaded-id lists keeps mappings from a
			// previous load out of this one. It must run before any element is read, because every
			// loader consults these lists.
			m_obsoleteParameters = CreateObsoleteParameterList();
			m_obsoleteCommands = CreateObsoleteCommandList();
			m_obsoleteStructures.Clear();

			m_loadedCommands.Clear();
			m_loadedAxisParameters.Clear();
		}

		public override domOptfile Load(XmlDocument a_xmlDocument, string a_path)
		{
			//Reset the optfile.
			m_namespaceManager = new XmlNamespaceManager(a_xmlDocument.NameTable);
			// Every XPath in this reader uses the pmp prefix, so the prefix is bound here before
			// any selection.
			m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");
			// A fresh optfile is created on each call, and every loader below fills this object.
			m_optfile = domOptfileFactory.Instance.CreateOptfile();

			XmlElement input = a_xmlDocument.DocumentElement;

			// Init before loading, optfile.File can not be uninitialised.
			Init();

			// Returning false from PreLoad makes Load return null before anything is read.
			if (PreLoad() == false)
			{
				return null;
			}

			m_optfile.File = new System.IO.FileInfo(a_path);

			// The version is read first because later steps compare m_optfileVersion against 3014.
			LoadVersionInfo(input);

			m_optfile.Info = LoadInfo(input);

			LoadConfigGeneral(input);

			LoadConfigArcsSplines(input);

			// Must precede LoadConfigKinematics, because PostLoadKinematics reads the workplane
			// definition set here, and PreLoadConfigMultiaxis sets m_zeroToolLength, which
			// PostLoad uses.
			LoadConfigMultiaxis(input);

			// Sets gauge face as the starting attach point; PostLoad may change it afterwards.
			LoadConfigAcc(input);

			LoadConfigDrill(input);

			// Kinematics must be in place before LoadElementLists: axis parameters are bound to
			// the kinematics axis chain, and feed-mode initialisation reads its MTD type.
			LoadConfigKinematics(input);

			LoadConfigRetractReconfig(input);

			LoadElementLists(input);

			// Runs last because it works on the complete parameter, command and script data.
			PostLoad();

			return m_optfile;
		}

		/// <summary>
		/// Order matters: formats load the parameters that block items refer to, structures must
		/// exist before command blocks reference them, and the script is read last so its id
		/// rewrite uses every mapping recorded while loading the other lists.
		/// </summary>
		protected virtual void LoadElementLists(XmlElement a_root)
		{
			LoadFormats(a_root);
			LoadStructures(a_root);
			LoadCommands(a_root);
			LoadScript(a_root);
		}

		/// <summary>
		/// Builds a block list with one block for each child element of a_root.
		/// </summary>
		public domBlockList LoadCommandDefinition(XmlElement a_root)
		{
			domBlockList list = domBlockListFactory.Instance.CreateBlockList();

			foreach (XmlElement node in a_root.ChildNodes)
			{
				list.Add(LoadSingleBlock(node));
			}

			return list;
		}

		/// <summary>
		/// Dispatches on the element name; any other name gives null, and callers add that null as
		/// it is.
		/// </summary>
		public virtual domBlockItemBase LoadBlockItem(XmlElement a_node)
		{
			if (a_node.Name == "pmp:cmd-item-param")
			{
				return LoadBlockItemParameter(a_node);
			}
			
			if (a_node.Name == "pmp:cmd-item-text")
			{
				return LoadBlockItemText(a_node);
			}
			
			if (a_node.Name == "pmp:cmd-item-struct")
			{
				return LoadBlockItemStructure(a_node);
			}
			
			if (a_node.Name == "pmp:cmd-item-cmd")
			{
				return LoadBlockItemNestedCommand(a_node);
			}
			return null;
		}

		/// <summary>
		/// Each child link supplies a sign, its integer cast to eSignFactor, and a parameter looked
		/// up by its id after mapping through m_obsoleteParameters. A null parent, as when the
		/// item-links element is absent, yields an empty list.
		/// </summary>
		public domLinkList LoadBlockItemLinks(XmlElement a_parentNode)
		{
			domLinkList result = domBlockListFactory.Instance.CreateLinkList();

			if (a_parentNode != null)
			{
				foreach (XmlElement node in a_parentNode)
				{
					result.Add(domBlockListFactory.Instance.CreateLink((eSignFactor)Convert.ToInt32(node.GetAttribute("sign")),
						m_optfile.Parameters[m_obsoleteParameters.GetReplacement(node.GetAttribute("id"))]));
				}
			}

			return result;
		}

		public domBlockItemNestedCommand LoadBlockItemNestedCommand(XmlElement a_node)
		{
			// The id is mapped first, so a reference to a renamed command points at its new id.
			// Ignored ids make PreLoadBlockItemNestedCommand return false, and the item is then
			// null.
			string resultId = m_obsoleteCommands.GetReplacement(a_node.GetAttribute("id"));

			if (PreLoadBlockItemNestedCommand(resultId) == false)
			{
				return null;
			}

			domBlockItemNestedCommand item = CreateBlockItemNestedCommand(a_node, resultId);

			PostLoadBlockItemNestedCommand(item);

			return item;
		}

		public domBlockItemParameter LoadBlockItemParameter(XmlElement a_node)
		{
			domBlockItemParameter result = null;

			// The raw id is checked against the obsolete list first, and only then mapped to find
			// the parameter.
			string resultId = a_node.GetAttribute("id");

			if (PreLoadBlockItemParameter(resultId))
			{
				result = domBlockListFactory.Instance.CreateBlockItemParameter(m_optfile.Parameters[m_obsoleteParameters.GetReplacement(resultId)]);

				// The value holder is built against the referenced parameter; a missing item-value
				// element gives a null value holder.
				result.ValueHolder = LoadBlockItemParameterValue(SelectSingleNode(a_node, "pmp:item-value") as XmlElement, result.Reference);
				result.Links = LoadBlockItemLinks(SelectSingleNode(a_node, "pmp:item-links") as XmlElement);

				// Each of the following attributes is optional: when it is absent, GetAttribute
				// returns an empty string and the item keeps its default.
				string attrValue = a_node.GetAttribute("outputToTape");
				if (attrValue != string.Empty)
				{
					result.OutputToTape = (eOutputToTape)Convert.ToInt32(attrValue);
				}

				attrValue = a_node.GetAttribute("dependency");
				if (attrValue != string.Empty)
				{
					result.Dependency = (eDependency)Convert.ToInt32(attrValue);
				}

				attrValue = a_node.GetAttribute("outputNext");
				if (attrValue != string.Empty)
				{
					result.OutputNext = (eOutputNext)Convert.ToInt32(attrValue);
				}

				attrValue = a_node.GetAttribute("global");
				if (attrValue != string.Empty)
				{
					result.CoordinateSystem = (eCoordinateSystem)Convert.ToInt32(attrValue);
				}

				PostLoadBlockItemParameter(result);
			}

			return result;
		}

		public domParameterValueHolderBase LoadBlockItemParameterValue(XmlElement a_node, domParameterBase a_item)
		{
			if (a_node == null)
			{
				return domBlockListFactory.Instance.CreateParameterValueHolderNull();
			}

			// A stored type of 4 is read as 2 before the cast. A Parameter-type holder stores the
			// referenced parameter object, found by mapping the inner text as an id; every other
			// type stores the inner text as a string.
			int typeValue = Convert.ToInt32(a_node.GetAttribute("type"));
			if (typeValue == 4) { typeValue = 2; }
			eParameterValueHolderType type = (eParameterValueHolderType)typeValue;

			object value;
			if (type == eParameterValueHolderType.Parameter)
			{
				value = m_optfile.Parameters[m_obsoleteParameters.GetReplacement(a_node.InnerText)];
			}
			else
			{
				value = a_node.InnerText;
			}

			return domBlockListFactory.Instance.CreateParameterValueHolder(type, value);
		}

		public domBlockItemStructure LoadBlockItemStructure(XmlElement a_node)
		{
			// The structure id is mapped through m_obsoleteStructures, so a structure with a short
			// id, renamed in LoadSingleStructure, is found under its generated key. Structures
			// must therefore be loaded before the commands that use them.
			return domBlockListFactory.Instance.CreateBlockItemStructure(m_optfile.Structures[m_obsoleteStructures.GetReplacement(a_node.GetAttribute("id"))]);
		}

		public domBlockItemText LoadBlockItemText(XmlElement a_node)
		{
			if (PreLoadBlockItemText() == false)
			{
				return null;
			}

			domBlockItemText result = CreateBlockItemText(a_node);

			PostLoadBlockItemText(result);

			return result;
		}

		public void LoadCommands(XmlElement a_modelRoot)
		{
			// Stored so that nested commands can load a referenced command out of order through
			// SelectCommandNode.
			m_commandsNode = SelectSingleNode(a_modelRoot, "pmp:commands");

			// Commands already loaded on demand are skipped inside LoadSingleCommand.
			foreach (XmlElement node in m_commandsNode.ChildNodes)
			{
				LoadSingleCommand(node);
			}
		}

		public virtual void LoadConfigAcc(XmlNode a_modelRoot)
		{
			// An unrecognised accPreset value leaves the active profile unchanged; ParseAccPreset
			// reads the three preset attributes by their suffix.
			XmlElement element = SelectSingleNode(a_modelRoot, "pmp:configuration/pmp:config-automatic-coordinate-control") as XmlElement;

			m_optfile.ACC.Enabled = element.GetAttribute("accEnable") == "1";

			string valueAccPreset = element.GetAttribute("accPreset");

			if (valueAccPreset == "acc_preset_3axis")
			{
				m_optfile.ACC.ActiveProfile = domACC.Profiles[eAccProfileType.Axis3];
			}
			else if (valueAccPreset == "acc_preset_mxs")
			{
				m_optfile.ACC.ActiveProfile = domACC.Profiles[eAccProfileType.MultiAxisNoRtcp];
			}
			else if (valueAccPreset == "acc_preset_mxs_rtcp")
			{
				m_optfile.ACC.ActiveProfile = domACC.Profiles[eAccProfileType.MultiAxisRtcp];
			}
			else if (valueAccPreset == "acc_preset_mxs_rtcp_wp")
			{
				m_optfile.ACC.ActiveProfile = domACC.Profiles[eAccProfileType.MultiAxisRtcp3plus2];
			}

			m_optfile.ACC.Preset5axisType = ParseAccPreset(element.GetAttribute("cfgMultiaxis"));
			m_optfile.ACC.Preset3plus2axisType = ParseAccPreset(element.GetAttribute("cfg3plus2"));
			m_optfile.ACC.Preset3axisType = ParseAccPreset(element.GetAttribute("cfg3axis"));

			// Gauge face is the starting attach point; AuxPostLoadOperations may change it later
			// from the loaded parameter data.
			m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
		}

		/// <summary>
		/// Maps the part after the last underscore to a preset type; for example, "cfg_fnf" gives
		/// "fnf" and so PresetRTCP. Any other suffix, including one from an empty attribute,
		/// throws.
		/// </summary>
		protected eAccPresetType ParseAccPreset(string a_value)
		{
			string presetDefinition = GetPresetDefinition(a_value);

			switch (presetDefinition)
			{
				case "3+2":
					return eAccPresetType.PresetAs3plus2;
				case "mxs":
					return eAccPresetType.PresetAsMxs;
				case "fff":
					return eAccPresetType.PresetSimple;
				case "nff":
					return eAccPresetType.PresetWp;
				case "fnf":
					return eAccPresetType.PresetRTCP;
				case "ffn":
					return eAccPresetType.PresetToolLength;
				default:
					throw new Exception("ParseAccPreset(), unsuported value.");
			}
		}

		protected string GetPresetDefinition(string a_value)
		{
			// With no underscore, LastIndexOf returns -1, so Substring(0) returns the whole
			// string.
			return a_value.Substring(a_value.LastIndexOf('_') + 1);
		}

		public virtual void LoadConfigArcsSplines(XmlNode a_root)
		{
			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-arc-tolerance") as XmlElement;

			// Any mode other than "1", including a missing attribute, means the tolerance comes
			// from CLDATA.
			m_optfile.ArcsSplines.UseToleranceFromCLDATA = element.GetAttribute("mode") != "1";
			m_optfile.ArcsSplines.Tolerance = StringToDouble(element.GetAttribute("value"));

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-arcs") as XmlElement;

			m_optfile.ArcsSplines.AngleZero = StringToDouble(element.GetAttribute("origin"));
			m_optfile.ArcsSplines.AngleMin = StringToDouble(element.GetAttribute("min"));
			m_optfile.ArcsSplines.AngleMax = StringToDouble(element.GetAttribute("max"));

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-circular") as XmlElement;

			// Each plane flag is copied to the 3+2 MXS, 3+2 workplane and 3-axis settings alike.
			m_optfile.ArcsSplines.Enabled3plus2MxsXY = m_optfile.ArcsSplines.Enabled3plus2WpXY = m_optfile.ArcsSplines.Enabled3AxisXY = 
				element.GetAttribute("interpolation_xy") == "1";
			
			m_optfile.ArcsSplines.Enabled3plus2MxsXZ = m_optfile.ArcsSplines.Enabled3plus2WpXZ = m_optfile.ArcsSplines.Enabled3AxisXZ = 
				element.GetAttribute("interpolation_xz") == "1";
			
			m_optfile.ArcsSplines.Enabled3plus2MxsYZ = m_optfile.ArcsSplines.Enabled3plus2WpYZ = m_optfile.ArcsSplines.Enabled3AxisYZ = 
				element.GetAttribute("interpolation_yz") == "1";

			m_optfile.ArcsSplines.QuadrantSplit = element.GetAttribute("quadrant") == "1";

			m_optfile.ArcsSplines.InternalLinearisation = element.GetAttribute("linSource") == "1";

			m_optfile.ArcsSplines.MaxRadius = StringToDouble(element.GetAttribute("maxRadius"));
			m_optfile.ArcsSplines.MinRadius = StringToDouble(element.GetAttribute("minRadius"));

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-spline") as XmlElement;
			// The value must be integer text and is cast to eSplineMode; empty or non-numeric text
			// makes Convert.ToInt32 throw.
			m_optfile.ArcsSplines.SplineMode = (eSplineMode)Convert.ToInt32(element.GetAttribute("value"));
		}

		public virtual void LoadConfigDrill(XmlNode a_root)
		{
			// Each call fills the drilling parameter with that id from its own configuration
			// element.
			LoadDrillingParameter(a_root, "CP", "pmp:configuration/pmp:config-drill-clear-plane");
			LoadDrillingParameter(a_root, "FD", "pmp:configuration/pmp:config-drill-first-depth");
			LoadDrillingParameter(a_root, "BT", "pmp:configuration/pmp:config-drill-hole-top");
			LoadDrillingParameter(a_root, "DI", "pmp:configuration/pmp:config-drill-peck-depth");
			LoadDrillingParameter(a_root, "DT", "pmp:configuration/pmp:config-drill-total-depth");
			LoadDrillingParameter(a_root, "RT", "pmp:configuration/pmp:config-drill-retract-2nd-height");

			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-drilling") as XmlElement;

			// Only the exact text "ON" enables these flags.
			m_optfile.Drilling.MultiaxisDrilling = element.GetAttribute("mxsDrillEnable") == "ON";
			m_optfile.Drilling.AvoidAcc = element.GetAttribute("mxsDrillAvoidACC") == "ON";
		}

		/// <summary>
		/// An empty origin keeps the parameter's current origin. The sign is negative for any
		/// negative attribute other than "0", so a missing attribute, read as an empty string, also
		/// gives Negative.
		/// </summary>
		private void LoadDrillingParameter(XmlNode a_modelRoot, string a_sId, string a_sXPath)
		{
			XmlElement element = SelectSingleNode(a_modelRoot, a_sXPath) as XmlElement;

			domParameterDrilling param = m_optfile.Drilling.Parameters[a_sId];

			string origin = element.GetAttribute("origin");
			if (!string.IsNullOrEmpty(origin))
			{
				param.Origin = (eOrigin)Convert.ToInt32(origin);
			}

			if (element.GetAttribute("negative") != "0")
			{
				param.Sign = eSignFactor.Negative;
			}
			else
			{
				param.Sign = eSignFactor.Positive;
			}
		}

		public virtual void LoadConfigGeneral(XmlNode a_root)
		{
			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-nc-file-extension") as XmlElement;
			m_optfile.General.OutputFileExtension = element.GetAttribute("value");

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-units") as XmlElement;

			string attrValue = element.GetAttribute("linear");
			// Unrecognised linear or angular unit text leaves the current setting unchanged.
			if (attrValue == "THE SAME")
			{
				m_optfile.General.UnitsLinear = eUnitsLinear.AsInput;
			}
			else if (attrValue == "MM")
			{
				m_optfile.General.UnitsLinear = eUnitsLinear.Metric;
			}
			else if (attrValue == "INCH")
			{
				m_optfile.General.UnitsLinear = eUnitsLinear.Imperial;
			}

			attrValue = element.GetAttribute("angular");
			if (attrValue == "DEG")
			{
				m_optfile.General.UnitsAngular = eUnitsAngular.Degrees;
			}
			else if (attrValue == "RAD")
			{
				m_optfile.General.UnitsAngular = eUnitsAngular.Radians;
			}

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-number-formatting") as XmlElement;
			m_optfile.General.DecimalSeparator = element.GetAttribute("decimalSeparator");
			m_optfile.General.ExponentLetter = element.GetAttribute("exponentLetter");

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-separator") as XmlElement;
			m_optfile.General.BlockItemSeparator = element.GetAttribute("value");

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-trim-spaces") as XmlElement;
			m_optfile.General.TrimLeadingSpaces = element.GetAttribute("value") == "1";

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-line-end") as XmlElement;
			m_optfile.General.BlockEnd = element.GetAttribute("value");

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-frame-number") as XmlElement;
			m_optfile.General.BlockNumberOutput = element.GetAttribute("output") == "1";
			// The block number limits and step are read as doubles through StringToDouble.
			m_optfile.General.BlockNumberMin = StringToDouble(element.GetAttribute("start"));
			m_optfile.General.BlockNumberMax = StringToDouble(element.GetAttribute("end"));
			m_optfile.General.BlockNumberIncrement = StringToDouble(element.GetAttribute("step"));

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-feedrates") as XmlElement;
			m_optfile.General.FeedrateMin = StringToDouble(element.GetAttribute("min"));
			m_optfile.General.FeedrateMaxRapid = StringToDouble(element.GetAttribute("maxRapid"));
			m_optfile.General.FeedrateMaxCutting = StringToDouble(element.GetAttribute("maxCutting"));

			// In 2.10 duration format does not exist.
			m_optfile.General.DurationFormat = eDurationFormat.Numeric;

			// PostLoadConfigGeneral is virtual, so a derived reader can change the feedrate
			// settings after the general ones are read.
			PostLoadConfigGeneral(a_root);
		}

		/// <summary>
		/// The inverse time maximum defaults to the cutting maximum read just before, so this must
		/// run after LoadConfigGeneral reads the feedrates. A calculation value of exactly "3"
		/// selects advanced inverse time.
		/// </summary>
		public virtual void PostLoadConfigGeneral(XmlNode a_root)
		{
			// Default maximum inverse time feedrate is the maximum cutting feedrate.
			m_optfile.General.FeedrateMaxInverseTime = m_optfile.General.FeedrateMaxCutting;

			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate") as XmlElement;
			m_optfile.General.FeedrateUseAdvInverseTime = element.GetAttribute("calculation").Equals("3");
			m_optfile.General.FeedrateRestrictiveCoeff = StringToDouble(element.GetAttribute("coefficient"));
		}

		public virtual bool PreLoadKinematics(XmlNode a_root)
		{
			return true;
		}

		/// <summary>
		/// When the head attach point direction has a non-zero X or Y component and workplanes are
		/// defined by the machine, the ITV convention becomes Heid. This depends on
		/// LoadConfigMultiaxis having set WorkplaneDefinition.
		/// </summary>
		public virtual void PostLoadKinematics()
		{
			if (m_optfile.Kinematics.Head.AttachPoint.Direction.X != 0
			    || m_optfile.Kinematics.Head.AttachPoint.Direction.Y != 0)
			{
				if (m_optfile.Multiaxis.WorkplaneDefinition == eWorkplaneDefinition.Machine)
				{
					m_optfile.Multiaxis.ItvConvention = eItvConventions.Heid;
				}
			}
		}

		public virtual void LoadConfigKinematics(XmlNode a_root)
		{
			if (PreLoadKinematics(a_root) == false)
			{
				return;
			}

			// The MTD listing is stored as XML text inside an attribute; it is parsed into a
			// separate document and read by domKinematicsReader.
			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-mtd-listing") as XmlElement;

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(element.GetAttribute("value"));

			domKinematics kinematics = new domKinematicsReader().Read(xmlDocument);

			// New on version 2.12.
			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-mtd-type") as XmlElement;
			string mtdType = element.GetAttribute("value");

			// Unrecognised MTD type text leaves the type the reader produced.
			if (mtdType == "mtd")
			{
				kinematics.MtdType = eMtdType.Mtd;
			}
			else if (mtdType == "3axis")
			{
				kinematics.MtdType = eMtdType.Mtd3Axis;
			}
			else if (mtdType == "4axis_head")
			{
				kinematics.MtdType = eMtdType.Mtd4AxisHead;
			}
			else if (mtdType == "4axis_table")
			{
				kinematics.MtdType = eMtdType.Mtd4AxisTable;
			}
			else if (mtdType == "5axis_head_head")
			{
				kinematics.MtdType = eMtdType.Mtd5AxisHeadHead;
			}
			else if (mtdType == "5axis_table_head")
			{
				kinematics.MtdType = eMtdType.Mtd5AxisTableHead;
			}
			else if (mtdType == "5axis_table_table")
			{
				kinematics.MtdType = eMtdType.Mtd5AxisTableTable;
			}

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-mtd-path") as XmlElement;
			kinematics.MtdPath = element.GetAttribute("value");

			// This is done here to operate the kinematics only after reading the configuration.
			m_optfile.Kinematics = kinematics;

			PostLoadKinematics();
		}

		/// <summary>
		/// Returns false when PreLoadConfigMultiaxis refuses; Load does not check the result.
		/// Unrecognised workplane definition text leaves the current value.
		/// </summary>
		public virtual bool LoadConfigMultiaxis(XmlNode a_root)
		{
			if (PreLoadConfigMultiaxis(a_root) == false)
			{
				return false;
			}

			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-wp-definition") as XmlElement;

			string attrValue = element.GetAttribute("value");
			if (attrValue == "machine")
			{
				m_optfile.Multiaxis.WorkplaneDefinition = eWorkplaneDefinition.Machine;
			}
			else if (attrValue == "euler")
			{
				m_optfile.Multiaxis.WorkplaneDefinition = eWorkplaneDefinition.Euler;
			}

			// eulerConvention must be integer text; it is cast to eEulerConventions.
			m_optfile.Multiaxis.EulerConvention = (eEulerConventions)Convert.ToInt32(element.GetAttribute("eulerConvention"));

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis") as XmlElement;
			m_optfile.Multiaxis.Linearization = element.GetAttribute("linearization") == "1";

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-tolerance") as XmlElement;
			m_optfile.Multiaxis.UseSpecificTolerance = element.GetAttribute("source") == "1";
			m_optfile.Multiaxis.Tolerance = StringToDouble(element.GetAttribute("linear"));

			return true;
		}

		public virtual void LoadConfigRetractReconfig(XmlNode a_modelRoot)
		{
			XmlElement element = SelectSingleNode(a_modelRoot, "pmp:configuration/pmp:config-retract-reconfig") as XmlElement;

			// Angular limit action.
			string attrValue = element.GetAttribute("limitMode");

			// Unrecognised limitMode text leaves the current angular limit action; reconfigMode is
			// acted on only for "simple".
			if (attrValue == "reconfig_only")
			{
				m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.Reconfigure;
			}
			else if (attrValue == "retract_reconfigure")
			{
				m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.RetractReconfigure;
			}
			else if (attrValue == "stop_program")
			{
				m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.StopProgram;
			}

			m_optfile.RetractReconfigure.MinRotation = element.GetAttribute("minMode") == "1";
			m_optfile.RetractReconfigure.RotationsLimit = StringToDouble(element.GetAttribute("rotateLimit"));

			attrValue = element.GetAttribute("reconfigMode");

			if (attrValue == "simple")
			{
				m_optfile.RetractReconfigure.ReconfigureMode = eReconfigureMode.Simple;
			}

			m_optfile.RetractReconfigure.WithdrawalDistance = StringToDouble(element.GetAttribute("withdrawal"));
			m_optfile.RetractReconfigure.PlungeDistance = StringToDouble(element.GetAttribute("plungeDistPerc"));
			m_optfile.RetractReconfigure.UseSpecificRetractFeedrate = element.GetAttribute("retractRateMode") == "1";
			m_optfile.RetractReconfigure.RetractFeedrateSpecific = StringToDouble(element.GetAttribute("retractRate"));
			m_optfile.RetractReconfigure.UseSpecificPlungeFeedrate = element.GetAttribute("plungeRateMode") == "1";
			m_optfile.RetractReconfigure.PlungeFeedrateSpecific = StringToDouble(element.GetAttribute("plungeRate"));
		}
		
		/// <summary>
		/// Each child other than the description is loaded as a parameter bound to a_format.
		/// </summary>
		public virtual void LoadParameters(XmlElement a_node, domFormat a_format)
		{
			foreach (XmlElement node in a_node.ChildNodes)
			{
				if (node.Name.Equals("pmp:description") == false)
				{
					LoadSingleParameter(node, a_format);
				}
			}
		}

		public virtual domParameterBase LoadSingleParameter(XmlElement a_node, domFormat a_format)
		{
			// The id is mapped through the obsolete list before the pre-check, so a renamed
			// parameter is found under its new id.
			string resultId = m_obsoleteParameters.GetReplacement(a_node.GetAttribute("id"));

			if (PreLoadSingleParameter(resultId) == false)
			{
				return null;
			}

			domParameterBase result = null;

			// The axis attribute is tested before wp-axis, so a node with both is loaded as a
			// machine axis. Element names other than the four listed give null, and nothing is
			// set.
			if (a_node.Name == "pmp:user-param" || a_node.Name == "pmp:param")
			{
				if (a_node.GetAttribute("axis") != string.Empty)
				{
					result = LoadParameterAxis(a_node, resultId, false);
				}
				else if (a_node.GetAttribute("wp-axis") != string.Empty)
				{
					result = LoadParameterAxis(a_node, resultId, true);
				}
				else
				{
					result = LoadParameterTyped(a_node, resultId);
				}
			}
			else if (a_node.Name == "pmp:user-group" || a_node.Name == "pmp:group")
			{
				result = LoadParameterGroup(a_node, resultId);
			}

			if (result != null)
			{
				result.Format = a_format;
				result.Prefix = a_node.GetAttribute("prefix");
				result.Postfix = a_node.GetAttribute("postfix");
				// Every parameter loaded here is made editable.
				result.IsReadOnly = false;
				result.Description = GetDescription(a_node);
			}

			return result;
		}

		/// <summary>
		/// Single-letter type codes map to value types; an unknown or missing code gives
		/// eValueType.None.
		/// </summary>
		public virtual eValueType GetParameterType(XmlElement a_node)
		{
			switch (a_node.GetAttribute("type"))
			{
				case "i":
					return eValueType.Integer;
				case "s":
					return eValueType.String;
				case "r":
					return eValueType.Real;
				case "d":
					return eValueType.Duration;
				case "g":
					return eValueType.Group;
				default:
					return eValueType.None;
			}
		}

		/// <summary>
		/// Creates or finds the parameter, then sets or clears its initial value from the
		/// init-value child.
		/// </summary>
		public virtual domParameterBase LoadParameterTyped(XmlElement a_node, string a_id)
		{
			domParameterBase param = CreateParameter(a_node, a_id, GetParameterType(a_node));

			LoadParameterInitValue(a_node, param.ParameterValue);

			return param;
		}

		/// <summary>
		/// Each group-value child names a state: an existing state is reused and its value
		/// overwritten, otherwise a new state is added. A child with a non-empty init attribute
		/// makes that state the group's initial value.
		/// </summary>
		public domParameterBase LoadParameterGroup(XmlElement a_node, string a_id)
		{
			domParameterBase item = CreateParameter(a_node, a_id, eValueType.Group);

			domGroupStateList states = (item.ParameterValue as domParameterValueGroup).States;

			foreach (XmlElement node in a_node.SelectNodes("pmp:group-value", m_namespaceManager))
			{
				domGroupState state;

				string name = node.GetAttribute("state");

				if (states.ContainsKey(name))
				{
					state = states[name];
				}
				else
				{
					state = states.Add(domParameterFactory.Instance.CreateGroupState(name));
				}

				state.Value = node.InnerText;

				if (node.GetAttribute("init") != string.Empty)
				{
					// The outputted flag is taken from the group element, not from the group-value
					// child.
					LoadGroupInitValue(name, a_node, item.ParameterValue);
				}
			}
			return item;
		}

		public domParameterBase LoadParameterAxis(XmlElement a_node, string a_id, bool a_isWpAxis)
		{
			// Find axis.
			string value;

			if (a_isWpAxis)
			{
				value = a_node.GetAttribute("wp-axis");
			}
			else
			{
				value = a_node.GetAttribute("axis");
			}

			// Resolves the parameter for this axis name; when its id differs from a_id, the pair
			// is recorded so links and script references to a_id are mapped.
			domParameterAxis item = GetAxisParmeter(a_id, value, a_isWpAxis);

			if (a_id != item.Id)
			{
				m_obsoleteParameters.Add(new domObsoleteItem(a_id, item.Id));
			}

			// Marking the id as taken keeps GetAxisParmeter from returning this rotary parameter
			// again.
			m_loadedAxisParameters.Add(item.Id);

			// Load properties.
			LoadParameterInitValue(a_node, item.ParameterValue);

			// Binds the parameter to the kinematics axis of the same name; with no match, Axis is
			// left unchanged.
			foreach (IAxis axis in m_optfile.Kinematics.AxisChain)
			{
				if (axis.Name == value)
				{
					item.Axis = axis as domAxisBase;
					break;
				}
			}

			return item;
		}

		/// <summary>
		/// Tried in order: an existing parameter whose id contains MACH; for the axis names A, B,
		/// C, X, Y and Z, the parameter named MACH or WMACH plus the letter, so wp-axis B gives
		/// WMACHB; otherwise the first rotary axis parameter with the same workplane flag that is
		/// not yet loaded. Returns null when none fits.
		/// </summary>
		private domParameterAxis GetAxisParmeter(string a_sId, string a_sAxisId, bool a_isWpAxis)
		{
			if (m_optfile.Parameters.ContainsKey(a_sId) && a_sId.Contains("MACH"))
			{
				return m_optfile.Parameters[a_sId] as domParameterAxis;
			}

			if (a_sAxisId == "A"
				|| a_sAxisId == "B"
				|| a_sAxisId == "C"
				|| a_sAxisId == "X"
				|| a_sAxisId == "Y"
				|| a_sAxisId == "Z")
			{
				return m_optfile.Parameters[(a_isWpAxis ? "WMACH" : "MACH") + a_sAxisId] as domParameterAxis;
			}

			foreach (object param in m_optfile.Parameters.Axes)
			{
				domParameterAxis item = param as domParameterAxis;

				if (item.IsWorkplaneAxis == a_isWpAxis && item.IsRotary == true 
					&& !m_loadedAxisParameters.Contains(item.Id))
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Initialises the value to the given state name, with the outputted flag read from a_node.
		/// </summary>
		public virtual void LoadGroupInitValue(string a_state, XmlElement a_node, domParameterValueBase a_value)
		{
			a_value.Initialise(a_state, a_node.GetAttribute("outputted") == "1", eInitialisationType.Initialisation);
		}

		/// <summary>
		/// Returns null when the header has no history element. Notes come from the first child
		/// value of the notes element, and each revision child adds one entry.
		/// </summary>
		public virtual domInfo LoadInfo(XmlNode a_modelRoot)
		{
			XmlElement history = SelectSingleNode(a_modelRoot, "./pmp:header/pmp:history") as XmlElement;

			if (history == null)
			{
				return null;
			}

			domInfo info = domOptfileFactory.Instance.CreateInfo();
			info.Created = domValueConverter.CreateDateFromOutputString(history.GetAttribute("created"));
			info.LastModified = domValueConverter.CreateDateFromOutputString(history.GetAttribute("lm"));
			info.Author = history.GetAttribute("author");
			info.Customer = history.GetAttribute("customer");
			info.MachineTool = history.GetAttribute("mtool");
			info.Controller = history.GetAttribute("controller");
			info.ControllerModel = history.GetAttribute("csoft");
			info.MachineToolModel = history.GetAttribute("mtoolmodel");
			info.SpecialNotes = history.GetAttribute("spnote");
			XmlElement notesNode = SelectSingleNode(history, "./pmp:notes") as XmlElement;

			if (notesNode != null)
			{
				info.Notes = notesNode.FirstChild.Value;
			}

			XmlNodeList revisions = history.SelectNodes("pmp:revision", m_namespaceManager);

			if (revisions != null)
			{
				foreach (XmlElement revNode in revisions)
				{
					info.Revisions.Add(LoadSingleRevision(revNode));
				}
			}
			return info;
		}

		/// <summary>
		/// With no init-value child, an initialised value is cleared, so an earlier initial value
		/// does not survive. Otherwise the inner text becomes the initial value, and the outputted
		/// flag is read from the parameter element.
		/// </summary>
		public virtual void LoadParameterInitValue(XmlElement a_node, domParameterValueBase a_value)
		{
			XmlElement node = SelectSingleNode(a_node, "pmp:init-value") as XmlElement;

			if (node == null)
			{
				if (a_value.IsInitialised)
				{
					a_value.Uninitialise();
				}

				return;
			}

			a_value.Initialise(node.InnerText, a_node.GetAttribute("outputted").Equals("1"), eInitialisationType.Initialisation);
		}

		/// <summary>
		/// Every format element creates or reuses a format and then loads its parameters with that
		/// format, so the parameters exist before commands and structures refer to them.
		/// PostLoadParams runs once after all formats.
		/// </summary>
		public virtual void LoadFormats(XmlNode a_modelRoot)
		{
			if (PreLoadParams())
			{
				XmlNodeList node = a_modelRoot.SelectNodes("pmp:parameters/pmp:format", m_namespaceManager);
				domFormatList list = m_optfile.Formats;

				foreach (XmlElement format in node)
				{
					domFormat item = LoadSingleFormat(format, list);

					LoadParameters(format, item);
				}

				PostLoadParams(a_modelRoot);
			}
		}

		/// <summary>
		/// Any language other than the exact text "JScript" is treated as VBScript. The text is the
		/// first child node's value, and PostLoadScript then rewrites old ids in it.
		/// </summary>
		public void LoadScript(XmlNode a_modelRoot)
		{
			XmlElement element = SelectSingleNode(a_modelRoot, "pmp:script") as XmlElement;

			if (PreLoadScript() == false)
			{
				return;
			}

			if (element.GetAttribute("language").Equals("JScript"))
			{
				m_optfile.Script.Language = eLanguage.JScript;
			}
			else
			{
				m_optfile.Script.Language = eLanguage.VBScript;
			}

			m_optfile.Script.Text = element.FirstChild.Value;

			PostLoadScript();
		}

		/// <summary>
		/// Description children are skipped, and the block becomes a long block when any parameter
		/// item has longBlock="1". Items are added in document order, including null results for
		/// unrecognised elements.
		/// </summary>
		public virtual domBlock LoadSingleBlock(XmlElement a_node)
		{
			domBlock item = domBlockListFactory.Instance.CreateBlock();

			item.Description = GetDescription(a_node);

			foreach (XmlElement node in a_node.ChildNodes)
			{
				if (node.Name.Equals("pmp:description") == false)
				{
					if (node.Name.Equals("pmp:cmd-item-param") && node.GetAttribute("longBlock").Equals("1"))
					{
						item.LongBlock = true;
					}

					item.Add(LoadBlockItem(node));
				}
			}

			return item;
		}

		public void LoadSingleCommand(XmlElement a_node)
		{
			string resultId = a_node.GetAttribute("id");

			// An id the obsolete list marks as ignored is removed from that list before the
			// pre-check runs.
			if (m_obsoleteCommands.IsIgnored(resultId))
			{
				m_obsoleteCommands.Remove(resultId);
			}

			// Skips ids still in the obsolete list and commands already loaded, such as one read
			// earlier through a nested command.
			if (PreLoadSingleCommand(resultId) == false)
			{
				return;
			}

			domCommandBase item = CreateCommand(resultId, a_node);

			item.Description = GetDescription(a_node);

			string state = a_node.GetAttribute("state");

			// Any state text other than active or disallowed gives Inactive, including a missing
			// attribute.
			if (state.Equals("active"))
			{
				item.State = eCommandState.Active;
			}
			else if (state.Equals("disallowed"))
			{
				item.State = eCommandState.Disallowed;
			}
			else
			{
				item.State = eCommandState.Inactive;
			}
			item.Advanced = a_node.GetAttribute("advResponse");
			item.DisallowedMessage = a_node.GetAttribute("disallowedMessage");
			// Blocks are read after CreateCommand has added the command, so a nested reference
			// back to it finds it in Commands instead of loading it again.
			item.Blocks = LoadCommandDefinition(SelectSingleNode(a_node, "pmp:definition") as XmlElement);

			PostLoadSingleCommand(item);

			// Recording the id stops the main loop in LoadCommands from loading this command a
			// second time.
			m_loadedCommands.Add(item.Id);
		}

		public virtual domFormat LoadSingleFormat(XmlElement a_node, domFormatList a_list)
		{
			// In OPTFILE 2.10 Default Format was not shown in UI but was loaded.
			string nodeName = a_node.GetAttribute("name");
			domFormat item;
			// A format named "Default format" reuses the format under key "0" when the list is not
			// empty. Every other format gets the current count as its key, so with two formats
			// present the next one gets "2".
			if (nodeName.Equals("Default format") && a_list.Count > 0)
			{
				item = a_list["0"];
			}
			else
			{
				item = domFormatFactory.Instance.CreateFormat(a_list.Count.ToString(), a_node.GetAttribute("name"));
				a_list.Add(item);
			}

			string descriptionValue = GetDescription(a_node);
			item.Description = descriptionValue;

			// These attributes must hold integer text; an empty one makes Convert.ToInt32 throw.
			item.OutputToTape = (eOutputToTape)Convert.ToInt32(a_node.GetAttribute("outputToTape"));
			item.Dependency = (eDependency)Convert.ToInt32(a_node.GetAttribute("dependency"));
			item.Incremental = a_node.GetAttribute("incremental") == "1";
			item.SignOutput = (eSignOutput)Convert.ToInt32(a_node.GetAttribute("sign"));
			item.LeadingZeros = a_node.GetAttribute("leadZeros") == "1";
			item.TrailingZeros = a_node.GetAttribute("trailZeros") == "1";
			item.IntegerZero = (eIntegerZero)Convert.ToInt32(a_node.GetAttribute("intZero"));
			item.DecimalZero = (eDecimalZero)Convert.ToInt32(a_node.GetAttribute("decZero"));
			item.Exponent = Convert.ToInt32(a_node.GetAttribute("exponent"));
			item.WidthMode = (eWidthMode)Convert.ToInt32(a_node.GetAttribute("widthMode"));
			item.Width = Convert.ToInt32(a_node.GetAttribute("width"));
			item.DecimalSeparator = a_node.GetAttribute("decSep") == "1";

			item.Metric.ZeroString = a_node.GetAttribute("mZeroString");
			item.Metric.DecimalPlaces = Convert.ToInt32(a_node.GetAttribute("mDecPlaces"));
			item.Metric.ScaleFactor = StringToDouble(a_node.GetAttribute("mScale"));

			item.Imperial.ZeroString = a_node.GetAttribute("iZeroString");
			item.Imperial.DecimalPlaces = Convert.ToInt32(a_node.GetAttribute("iDecPlaces"));
			item.Imperial.ScaleFactor = StringToDouble(a_node.GetAttribute("iScale"));

			return item;
		}

		/// <summary>
		/// The date comes from the date attribute and the text from the first child's value.
		/// </summary>
		public domRevision LoadSingleRevision(XmlElement a_node)
		{
			return domOptfileFactory.Instance.CreateRevision(domValueConverter.CreateDateFromOutputString(a_node.GetAttribute("date")),
				a_node.GetAttribute("author"), a_node.FirstChild.Value);
		}

		public void LoadStructures(XmlNode a_modelRoot)
		{
			XmlElement structures = SelectSingleNode(a_modelRoot, "pmp:structures") as XmlElement;

			foreach (XmlElement node in structures.ChildNodes)
			{
				LoadSingleStructure(node);
			}
		}

		public void LoadSingleStructure(XmlElement a_node)
		{
			string resultId = a_node.GetAttribute("id");
			string name = a_node.GetAttribute("name");

			domStructure structure;

			// As with commands and parameters, a short id is replaced by a generated key, and the
			// pair is recorded in m_obsoleteStructures for LoadBlockItemStructure.
			if (resultId.Length < 16)
			{
				string key = domGuid.Create();
				structure = domStructureFactory.Instance.CreateStructure(key, name);
				m_obsoleteStructures.Add(new domObsoleteItem(resultId, key));
			}
			else
			{
				structure = domStructureFactory.Instance.CreateStructure(resultId, name);
			}

			// Only the first block of the definition is read, and description children inside it
			// are skipped.
			XmlElement block = SelectSingleNode(a_node, "pmp:definition/pmp:block") as XmlElement;

			foreach (XmlElement node in block.ChildNodes)
			{
				if (node.Name == "pmp:description") 
				{
					continue;
				}

				structure.Items.Add(LoadBlockItem(node));
			}

			structure.Description = GetDescription(a_node);

			m_optfile.Structures.Add(structure);
		}

		public virtual void LoadVersionInfo(XmlNode a_modelRoot)
		{
			XmlElement element = SelectSingleNode(a_modelRoot, "pmp:header/pmp:version[@value]") as XmlElement;

			// Commas in the creator version become dots.
			m_optfile.FileCreatorVersion = element.GetAttribute("pmpost").Replace(',', '.');
			// Separators are removed before parsing; for example, "30.14" or "30,14" gives 3014,
			// the value the version checks compare against.
			m_optfileVersion = Convert.ToInt32(element.GetAttribute("value").Replace(",", string.Empty).Replace(".", string.Empty));
		}

		#endregion
		
		#region Post loading operations.

		/// <summary>
		/// Decides the ACC attach point, the 3-axis tool tip flag and m_zeroToolLength from the XP
		/// and TC parameters. For each of XP, TC and MW, it records the initial value and whether
		/// ON or OFF is assigned in block items and, for JScript only, in the script. The branches
		/// then depend on the MTD type and on whether the file version is below 3014, and the
		/// method ends by replacing TC with ZT.
		/// </summary>
		public virtual void AuxPostLoadOperations()
		{
			//Fix any assignement from TL to DL (tool length).
			AuxFixTlTnStuff();

			AuxAccStates xpState = new AuxAccStates();

			// A parameter that is not initialised leaves InitValue empty.
			if (m_optfile.Parameters["XP"].IsInitialised)
			{
				xpState.InitValue = m_optfile.Parameters["XP"].ParameterValue.InitialValue.ToString();
			}
			
			AuxAccStates tcState = new AuxAccStates();

			if (m_optfile.Parameters["TC"].IsInitialised)
			{
				tcState.InitValue = m_optfile.Parameters["TC"].ParameterValue.InitialValue.ToString();
			}
			
			AuxAccStates mwState = new AuxAccStates();

			if (m_optfile.Parameters["MW"].IsInitialised)
			{
				mwState.InitValue = m_optfile.Parameters["MW"].ParameterValue.InitialValue.ToString();
			}

			// Block item assignments are gathered first; the script scan then returns at once for
			// any parameter already marked with both states.
			AuxMapoCollectItemsData(m_optfile.Parameters["XP"], xpState);
			AuxMapoCollectItemsData(m_optfile.Parameters["TC"], tcState);
			AuxMapoCollectItemsData(m_optfile.Parameters["MW"], mwState);

			// Only JScript scripts are scanned; otherwise only block item assignments count.
			if (m_optfile.Script.Language == eLanguage.JScript)
			{
				AuxMapoSearchSetparamInScript("XP", xpState);
				AuxMapoSearchSetparamInScript("TC", tcState);
				AuxMapoSearchSetparamInScript("MW", mwState);
			}

			// 3-axis machines always have the 3-axis tool tip flag cleared.
			if (m_optfile.Kinematics.MtdType == eMtdType.Mtd3Axis)
			{
				m_optfile.ACC.Mapo3AxisToolTip = false;

				// Older files get the tool tip attach point. Zero tool length is OFF only when TC
				// is neither initialised ON nor ever set ON; for example, TC initialised OFF with
				// only OFF assignments gives OFF.
				if (m_optfileVersion < 3014)
				{
					m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;

					if (tcState.InitValue != "ON" && tcState.ValueOnIsUsed == false)
					{
						m_zeroToolLength = "OFF";
					}
					else
					{
						m_zeroToolLength = "ON";
					}
				}
				else
				{
					// Newer files: TC initialised OFF and never set ON gives the tool tip.
					// Otherwise the attach point is the gauge face, and an uninitialised TC is
					// initialised ON.
					if (tcState.InitValue == "OFF" && tcState.ValueOnIsUsed == false)
					{
						m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
						m_zeroToolLength = "OFF";
					}
					else
					{
						m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;

						if (m_optfile.Parameters["TC"].IsInitialised == false)
						{
							m_optfile.Parameters["TC"].ParameterValue.Initialise("ON", false, eInitialisationType.Initialisation);
						}
					}
				}
			}
			else
			{
				// For other MTD types, XP initialised ON and never set OFF selects the tool tip
				// regardless of version.
				if (xpState.InitValue == "ON" && xpState.ValueOffIsUsed == false)
				{
					//ToolTip is the coordinate system (=Coordinate system over the tool tip)
					m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
					m_optfile.ACC.Mapo3AxisToolTip = false;
					m_zeroToolLength = "OFF";
				}
				else if (m_optfileVersion < 3014) 
				{
					//Old behaviour for version < 3014
					if ((m_zeroToolLength == "ON" && tcState.InitValue != "ON") || tcState.InitValue == "OFF")
					{
						if (tcState.ValueOnIsUsed == false)
						{
							if (m_optfile.Kinematics.MtdType == eMtdType.Mtd4AxisTable || m_optfile.Kinematics.MtdType == eMtdType.Mtd5AxisTableTable)
							{
								// Unless version becomes lower but MTD is _4AxisTable or _5AxisTableTable.
								m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
								m_optfile.ACC.Mapo3AxisToolTip = false;
								m_zeroToolLength = "OFF";
							}
							else
							{
								m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
								m_optfile.ACC.Mapo3AxisToolTip = true;
								m_zeroToolLength = "ON";
							}
						}
						else
						{
							m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
							m_optfile.ACC.Mapo3AxisToolTip = true;
							m_zeroToolLength = "OFF";
						}
					}
					else if ((m_zeroToolLength == "OFF" && tcState.InitValue != "OFF") || tcState.InitValue == "ON")
					{
						if (tcState.ValueOffIsUsed == false)
						{
							m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
							m_optfile.ACC.Mapo3AxisToolTip = true;
							m_zeroToolLength = "OFF";
						}
						else
						{
							m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
							m_optfile.ACC.Mapo3AxisToolTip = true;
							m_zeroToolLength = "OFF";
						}
					}
					else
					{
						// When neither case applies, the same pivot settings are used.
						m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
						m_optfile.ACC.Mapo3AxisToolTip = true;
						m_zeroToolLength = "OFF";
					}
				}
				else //Default behaviour for 2.12.3014.0
				{
					// Version 3014 or later: pivot, and m_zeroToolLength keeps its configured
					// value; an uninitialised TC is initialised ON.
					m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
					m_optfile.ACC.Mapo3AxisToolTip = true;

					if (m_optfile.Parameters["TC"].IsInitialised == false)
					{
						m_optfile.Parameters["TC"].ParameterValue.Initialise("ON", false, eInitialisationType.Initialisation);
					}
				}
			}

			// Re-mapping TC values to ZT (Z tool length).
			AuxReplaceTcByZt();
		}

		/// <summary>
		/// Auxiliary method.
		/// </summary>
		public void PostLoad()
		{
			AuxPostLoadOperations();

			// For each obsolete parameter entry that has an Object, that object's id is removed
			// from Parameters when the finder finds no reference to it anywhere in the optfile.
			foreach (domObsoleteItem item in m_obsoleteParameters.Values)
			{
				if (item.Object != null)
				{
					if (domElementFinder.Instance.Find(item.Object.Id, m_optfile).IsEmpty == true)
					{
						m_optfile.Parameters.Remove(item.Object.Id);
					}
				}
			}

			// The loaded-commands list is used only while commands are being loaded.
			m_loadedCommands.Clear();
		}

		public void PostLoadBlockItemNestedCommand(domBlockItemNestedCommand a_item)
		{
		}

		public void PostLoadBlockItemParameter(domBlockItemParameter a_item)
		{
		}

		public void PostLoadBlockItemStructure(domBlockItemStructure a_item)
		{
		}

		public void PostLoadBlockItemText(domBlockItemText a_item)
		{
		}

		/// <summary>
		/// Runs after all formats and their parameters are loaded, so FM exists when
		/// InitializeFeedModeParameter sets it.
		/// </summary>
		public virtual void PostLoadParams(XmlNode a_modelRoot)
		{
			InitializeFeedModeParameter(a_modelRoot);
		}

		/// <summary>
		/// For machines other than 3-axis, a feedrate calculation of 2 or more initialises FM to
		/// INVERSE_TIME with output enabled and initialisation order 0. It reads the MTD type, so
		/// the kinematics must already be set; empty calculation text makes Convert.ToInt32 throw.
		/// </summary>
		public virtual void InitializeFeedModeParameter(XmlNode a_root)
		{
			if (m_optfile.Kinematics.MtdType != eMtdType.Mtd3Axis)
			{
				XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate") as XmlElement;

				if (Convert.ToInt32(element.GetAttribute("calculation")) >= 2)
				{
					domParameterValueGroup value = m_optfile.Parameters["FM"].ParameterValue as domParameterValueGroup;
					value.Initialise("INVERSE_TIME", true, eInitialisationType.Initialisation);
					value.InitialisationOrder = 0;
				}
			}
		}

		/// <summary>
		/// Auxiliary method.
		/// </summary>
		private string ReplaceParameterId(Match a_match)
		{
			// Rewrites the match with the captured id replaced by its mapping from
			// m_obsoleteParameters.
			return a_match.Value.Replace(a_match.Groups["id"].Value, m_obsoleteParameters.GetReplacement(a_match.Groups["id"].Value));
		}

		/// <summary>
		/// Auxiliary method.
		/// </summary>
		private string ReplaceCommandId(Match a_match)
		{
			// Rewrites the match with the captured id replaced by its mapping from
			// m_obsoleteCommands.
			return a_match.Value.Replace(a_match.Groups["id"].Value, m_obsoleteCommands.GetReplacement(a_match.Groups["id"].Value));
		}

		/// <summary>
		/// Rewrites old ids in the script. Parameter ids are rewritten in %pr(id)% inserts and in
		/// GetParamPrevValue, GetParam, SetParam, PromptParam and GetCoordinate calls; command ids
		/// in %br(id)% inserts and in ParseBlock, ParseBlockRaw, AdvancedResponse and
		/// StandardResponse calls. Only calls with a single double-quoted alphanumeric argument
		/// match, so GetParam("AB") matches but SetParam("AB", 1) does not.
		/// </summary>
		public void PostLoadScript()
		{
			string text = m_optfile.Script.Text;

			var regexParamInsert = new Regex("%pr\\((?<id>[a-zA-Z0-9]+)\\)%");
			text = regexParamInsert.Replace(text, ReplaceParameterId);

			var regexParam = new Regex("(GetParamPrevValue|GetParam|SetParam|PromptParam|GetCoordinate)\\s*\\(\\s*\"(?<id>[a-zA-Z0-9]+)\"\\s*\\)");
			text = regexParam.Replace(text, ReplaceParameterId);

			var regexCommandInsert = new Regex("%br\\((?<id>[a-zA-Z0-9]+)\\)%");
			text = regexCommandInsert.Replace(text, ReplaceCommandId);

			var regexCommand = new Regex("(ParseBlock|ParseBlockRaw)\\s*\\(\\s*\"(?<id>[a-zA-Z0-9]+)\"\\s*\\)");
			text = regexCommand.Replace(text, ReplaceCommandId);

			var regexResponse = new Regex("(AdvancedResponse|StandardResponse)\\s*\\(\\s*\"(?<id>[a-zA-Z0-9]+)\"\\s*\\)");
			text = regexResponse.Replace(text, ReplaceCommandId);

			m_optfile.Script.Text = text;
		}

		public void PostLoadSingleCommand(domCommandBase a_command)
		{
		}

		public void PostLoadSingleParameter(string a_id)
		{
		}

		#endregion

		#region Pre loading operations.

		/// <summary>
		/// Detaches every axis parameter of the new optfile from its kinematics axis;
		/// LoadParameterAxis binds them again by name. Returning false makes Load return null.
		/// </summary>
		public virtual bool PreLoad()
		{
			foreach (var p in m_optfile.Parameters.Axes)
			{
				var pa = p as domParameterAxis;
				pa.Axis = null;
			}

			return true;
		}

		/// <summary>
		/// Ignored command ids produce no nested command item.
		/// </summary>
		public bool PreLoadBlockItemNestedCommand(string a_id)
		{
		    return !m_obsoleteCommands.IsIgnored(a_id);
		}

		/// <summary>
		/// Ignored parameter ids produce no parameter block item.
		/// </summary>
		public bool PreLoadBlockItemParameter(string a_id)
		{
		    return !m_obsoleteParameters.IsIgnored(a_id);
		}

		public bool PreLoadBlockItemStructure(string a_id)
		{
			return true;
		}

		public bool PreLoadBlockItemText()
		{
			return true;
		}

		/// <summary>
		/// Reads the configured zero tool length into m_zeroToolLength and sets constant surface
		/// speed when the feedrate calculation is exactly "1"; values of 2 and above are handled by
		/// InitializeFeedModeParameter.
		/// </summary>
		public virtual bool PreLoadConfigMultiaxis(XmlNode a_root)
		{
			XmlElement element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics") as XmlElement;
			m_zeroToolLength = element.GetAttribute("value");

			element = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate") as XmlElement;
			m_optfile.Multiaxis.UseConstantSurfaceSpeed = element.GetAttribute("calculation").Equals("1");

			return true;
		}

		public bool PreLoadParams()
		{
			return true;
		}

		public bool PreLoadScript()
		{
			return true;
		}

		/// <summary>
		/// A command is loaded only if its id is not in the obsolete list and it has not been
		/// loaded yet.
		/// </summary>
		public bool PreLoadSingleCommand(string a_id)
		{
			return (!m_obsoleteCommands.ContainsKey(a_id)) && (!m_loadedCommands.Contains(a_id));
		}

		/// <summary>
		/// Ids absent from the obsolete list are loaded, after any ignored mark is removed; ids
		/// present in it are loaded only when their entry's Object is set.
		/// </summary>
		public bool PreLoadSingleParameter(string a_id)
		{
			if (!m_obsoleteParameters.ContainsKey(a_id))
			{
				if (m_obsoleteParameters.IsIgnored(a_id))
				{
					m_obsoleteParameters.Remove(a_id);
				}

				return true;
			}

			if (m_obsoleteParameters[a_id].Object == null)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Auxilliary methods.

		/// <summary>
		/// Finds the user-command element with this id under the commands element set by
		/// LoadCommands; the id is placed inside single quotes in the XPath.
		/// </summary>
		public XmlElement SelectCommandNode(string a_id)
		{
			return SelectSingleNode(m_commandsNode, "pmp:user-command[@id = '" + a_id + "']");
		}

		/// <summary>
		/// Turns any reported schema validation event into an exception carrying its message, which
		/// stops reading.
		/// </summary>
		protected void OnValidateSchema(object a_sender, ValidationEventArgs e)
		{
			throw new Exception(e.Message);
		}

		#endregion

		#region IClipboardReader Members.

		public override domClipboard LoadClipboard(domOptfile a_optfile, XmlDocument a_xmlDocument)
		{
			//Reset the optfile.
			m_namespaceManager = new XmlNamespaceManager(a_xmlDocument.NameTable);
			m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");
			// Starts from an empty clipboard. When a_optfile is given, its non-user commands,
			// structures, tables and parameters are cloned in, along with format "0" and the
			// kinematics and multiaxis settings, so clipboard items can resolve references to
			// them.
			m_optfile = domClipboardFactory.Instance.CreateEmptyClipboard();

			// Copy from exisiting optfile.
			if (a_optfile != null)
			{
				// Commands.
				foreach (var element in a_optfile.Commands.Values)
				{
					domCommandBase cmd = element as domCommandBase;
					
					if (!cmd.IsUser)
					{
						m_optfile.Commands.Add(cmd.Clone() as domCommandBase);
					}
				}

				// Structures.
				foreach (var element in a_optfile.Structures.Values)
				{
					domStructure str = element as domStructure;
					
					if (!str.IsUser)
					{
						m_optfile.Structures.Add(str.Clone() as domStructure);
					}
				}

				// Tables.
				foreach (var element in a_optfile.Tables.Values)
				{
					domTable tab = element as domTable;
					
					if (!tab.IsUser)
					{
						m_optfile.Tables.Add(tab.Clone() as domTable);
					}
				}
			
				// Parameters.
				foreach (var element in a_optfile.Parameters.Values)
				{
					domParameterBase tab = element as domParameterBase;
					
					if (!tab.IsUser)
					{
						m_optfile.Parameters.Add(tab.Clone() as domParameterBase);
					}
				}
				
				m_optfile.Formats.Add(a_optfile.Formats["0"].Clone() as domFormat);

				// Kinematics and Multiaxis configuration.
				m_optfile.Kinematics = a_optfile.Kinematics.Clone() as domKinematics;
				m_optfile.Multiaxis = a_optfile.Multiaxis.Clone() as domMultiaxis;
			}

			XmlElement input = a_xmlDocument.DocumentElement;

			// Same preparation as Load, but only the version info and element lists are read; no
			// configuration section is read, so m_zeroToolLength keeps the value it already held.
			Init();

			if (PreLoad() == false)
			{
				return null;
			}

			LoadVersionInfo(input);
			LoadElementLists(input);

			(m_optfile as domClipboard).BlockList = LoadCommandDefinition(SelectSingleNode(input, "pmp:block-list-buffer") as XmlElement);

			// Applies the same post-load adjustments as Load, reading XP, TC, MW and the other
			// parameters from the cloned set.
			PostLoad();

			return m_optfile as domClipboard;
		}

		#endregion
	}
}
