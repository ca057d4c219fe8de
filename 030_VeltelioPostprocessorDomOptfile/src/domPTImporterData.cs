/*
 * Builds a domOptfile from the plain-text form of an optfile. ParseOptfile cuts out the UI script
 * section, creates an empty optfile and runs a Parser that calls back into this object. Those
 * callbacks work on shared "current" state (format, command, structure, table, text, item, axis),
 * so a Set* call must come before the calls that fill the object it selected. Formats, commands,
 * structures, tables, texts and parameters are looked up by name in the optfile and reused, or
 * created and added. Kinematics are matched axis by axis against a default layout, and the code
 * falls back to a freshly built layout on the first mismatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Callback target for the parser: holds the optfile under construction plus the objects the
    /// most recent Set* calls selected.
    /// </summary>
    public class domPTImporterData
    {
        #region Fields

        /// <summary>
        /// Current object(line) we are working with
        /// </summary>
        protected domPTObject m_item;

        /// <summary>
        /// Current Command Block we are working with
        /// </summary>
        protected domCommandBase m_command;

        /// <summary>
        /// Axis that the last SetCurrentAxis call matched or created; SetAxisParameter binds
        /// parameters to it.
        /// </summary>
        public domAxisBase m_axis;

        /// <summary>
        /// Format selected by SetFormat; it stays current until the next SetFormat call.
        /// </summary>
        protected domFormat m_format;

        protected domTable m_table;

        protected domColumn m_column;

        protected domStructure m_structure;

        protected domText m_text;

        /// <summary>
        /// Only stored and exposed through ParseStructures; no method here reads it.
        /// </summary>
        protected bool m_bParseStructures;
        #endregion
        //---------------------------------------------
        #region Variables for flat-list
        protected domPTImporterBLBase m_dataBlockList;
        /// <summary>
        /// Parser error codes that IsValidError reports as not valid; the constructor seeds it.
        /// </summary>
        private List<int> m_ignoringErrorsCodes = new List<int>();

        /// <summary>
        /// Row block of the table chosen by the last SetTable; AppendColumn adds each new row here,
        /// so SetTable must run before AppendColumn.
        /// </summary>
        protected domPTBlock m_blockMock;
        /// <summary>
        /// Text between the script markers, filled by PrepareForParsing and copied to
        /// Optfile.Script.UiText after parsing.
        /// </summary>
        protected string m_sUiScript = string.Empty;
        protected string m_optfileName = string.Empty;
        protected domOptfile m_optfile;

        #endregion

        /// <summary>
        /// Code 5 is the only code ignored by default, so IsValidError(5) is false and every other
        /// code is true.
        /// </summary>
        public domPTImporterData()
        {
            m_ignoringErrorsCodes.Add(5);
        }

        /// <summary>
        /// Block-list helper the command and structure callbacks delegate to; ParseOptfile replaces
        /// it with a domPTImporterBLMock on each call.
        /// </summary>
        public domPTImporterBLBase DBL
        {
            get { return m_dataBlockList; }
            set { m_dataBlockList = value; }
        }

        /// <summary>
        /// Requires DBL to be a domPTImporterDataBlockList; with any other type the as-cast yields
        /// null and the call throws.
        /// </summary>
        public void InitBlocklist(domOptfile a_optfile)
        {
            (DBL as domPTImporterDataBlockList).InitBlocklist(a_optfile);
        }

        public domBlockList BlockList
        {
            get { return DBL.BlockList; }
        }

        /// <summary>
        /// Resets the per-parse table blocks, then lifts the UI script section out of the text so
        /// the parser never sees it.
        /// </summary>
        public string PrepareForParsing(string a_plainTextOptfile)
        {

            // Recreated on every call, so table rows from an earlier parse do not carry over;
            // SetTable needs this dictionary to exist.
            m_tables = new Dictionary<string, domPTBlock>();

            int startPos = a_plainTextOptfile.IndexOf("ScriptTextStart");

            // A start marker that is missing (-1) or at index 0 or 1 leaves the text unchanged and
            // the UI script empty.
            if (startPos > 1)
            {
                // The cut spans from the start marker through the end marker plus one further
                // character: start at 10, end marker at 40 gives len 44, covering characters 10 to
                // 53.
                int len = a_plainTextOptfile.IndexOf("ScriptTextEnd") + 14 - startPos;
                m_sUiScript = a_plainTextOptfile.Substring(startPos, len);
                m_sUiScript = m_sUiScript.Replace("ScriptTextStart", String.Empty);
                m_sUiScript = m_sUiScript.Replace("ScriptTextEnd", String.Empty);
                // Only line breaks are trimmed from the ends; any other whitespace inside the
                // script is kept.
                m_sUiScript = m_sUiScript.Trim('\r', '\n');

                a_plainTextOptfile = a_plainTextOptfile.Remove(startPos, len);
            }

            return a_plainTextOptfile;

        }

        /// <summary>
        /// Errors are gathered as text and returned in a_sWarnings instead of being thrown, so a
        /// broken input can still produce a partly filled optfile.
        /// </summary>
        public domOptfile ParseOptfile(string a_sPlainText, out string a_sWarnings)
        {

            // A new mock block list on each call makes the command and structure callbacks write
            // into a fresh store; SetCommand and SetStructure cast DBL to this type.
            this.m_dataBlockList = new domPTImporterBLMock(this);

            string sCompactedText = this.PrepareForParsing(a_sPlainText);

            // The empty optfile must exist before Parse, because the callbacks add formats,
            // commands and parameters to it.
            this.Optfile = Veltelio.Postprocessor.Dom.Fundamental.domFactory<domOptfileFactory>.Instance.CreateOptfile();

            // The text is encoded as UTF-8 bytes for the scanner, which reads from a stream and
            // not from a string.
            Parser parser = new Parser(new Scanner(new System.IO.MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(sCompactedText))));
            StringBuilder errors = new StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(errors);
            // Redirecting the error stream into the StringBuilder is what lets errors be returned
            // as warnings at the end.
            parser.errors.errorStream = sw;
            // Registers this object as the target of the parser callbacks; it must come before
            // Parse.
            parser.init(this);
            parser.Parse();

            // After parsing, the translator turns what the callbacks collected into real optfile
            // content.
            domPTIObjectTranslator o = new domPTIObjectTranslator(this);
            o.AppendMockups();

            // Set after AppendMockups, so the UI script from PrepareForParsing is the final value
            // of UiText.
            this.Optfile.Script.UiText = m_sUiScript;

            a_sWarnings = errors.ToString();

            return this.Optfile;
        }

        /// <summary>
        /// Removes escapes with the visitor's rules, then converts the result; the Braces and
        /// Brackets variants below differ only in the escape rule they use.
        /// </summary>
        public static string StripSlashes(string a_sInput)
        {
            a_sInput = domPlainTextVisitorBlockList.StripSlashes(a_sInput);

            return ConvertFromCocoRString(a_sInput);
        }

        public static string StripSlashes4Braces(string a_sInput)
        {
            a_sInput = domPlainTextVisitorBlockList.StripSlashes4Braces(a_sInput);

            return ConvertFromCocoRString(a_sInput);
        }

        public static string StripSlashes4Brackets(string a_sInput)
        {
            a_sInput = domPlainTextVisitorBlockList.StripSlashes4Brackets(a_sInput);

            return ConvertFromCocoRString(a_sInput);
        }

        /// <summary>
        /// Keeps the low byte of each UTF-16 code unit and decodes those bytes as UTF-8: "AB" gives
        /// bytes 41 00 42 00, the buffer becomes 41 42 00 00, and after decoding and trimming this
        /// is "AB".
        /// </summary>
        public static string ConvertFromCocoRString(string a_sInput)
        {
            // method sees every symbol as UTF16 where each symbol has two bytes.
            // We use only one bytes for ascii symbols. So we need to cut every
            // second byte in string acquired from CocoR and only then convert it
            //to UTF8.
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(a_sInput);
            // The buffer is as long as the full UTF-16 array, so its second half stays zero; the
            // trailing TrimEnd removes those nulls.
            byte[] buffer = new byte[bytes.Length];
            int index = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i % 2 == 0)
                {
                    buffer[index] = bytes[i];
                    index++;
                }
            }

            return System.Text.Encoding.UTF8.GetString(buffer).TrimEnd('\0');
        }

        public string UiScript
        {
            get { return m_sUiScript; }
        }
        #region Accessors

        /// <summary>
        /// Format we are working with
        /// </summary>
        public domFormat Format
        {
            get { return m_format; }
        }

        /// <summary>
        /// Tables we are working with
        /// </summary>
        public domTable Table
        {
            get { return m_table; }
        }

        /// <summary>
        /// Column we are working with
        /// </summary>
        public domColumn Column
        {
            get { return m_column; }
        }

        /// <summary>
        /// Current structure we are working with
        /// </summary>
        public domStructure Structure
        {
            // Set by SetStructure and also writable from outside, so callers can change the
            // current structure without registering it in the optfile.
            get { return m_structure; }
            set { m_structure = value; }
        }

        /// <summary>
        /// Text we are working with
        /// </summary>
        public domText Text
        {
            get { return m_text; }
        }

        /// <summary>
        /// Current Command Block we are working with
        /// </summary>
        public domCommandBase Command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        /// <summary>
        /// Get current object(line) we are working with
        /// </summary>
        public domPTObject Item
        {
            get { return m_item; }
        }

        public bool ParseStructures
        {
            get { return m_bParseStructures; }
            set { m_bParseStructures = value; }
        }
        #endregion

        public string OptfileName
        {
            get { return m_optfileName; }
            set { m_optfileName = value; }
        }


        #region Methods
        /// <summary>
        /// Maps plain-text spellings to enum values through PlainTextDefinitionAttribute, using the
        /// same converter as the SetParameters* methods.
        /// </summary>
        public Object ParseEnum(Type a_type, string a_value)
        {
            return domEnumConverterBase<Fundamental.PlainTextDefinitionAttribute>.ConvertFromString(a_type, a_value);
        }

        #endregion

        #region Optimisations
        public bool IsValidError(int a_code)
        {
            return !m_ignoringErrorsCodes.Contains(a_code);
        }
        #endregion


        #region Command

        /// <summary>
        /// Current Command Block we are working with
        /// </summary>
        public domCommandBase CurrentCommand
        {
            // Same field as Command, exposed read-only.
            get { return m_command; }
        }

        /// <summary>
        /// Reuses a format of the same name, or creates one and registers it so later lookups by
        /// that name find it.
        /// </summary>
        public void SetFormat(string a_sValue)
        {
            if (m_optfile.Formats.ByName.ContainsKey(a_sValue))
                m_format = m_optfile.Formats.ByName[a_sValue];
            else
            {
                m_format = domFormatFactory.Instance.CreateFormat(a_sValue);
                m_optfile.Formats.Add(m_format);
            }
        }

        public void SetCommand(string a_sValue)
        {
            if (m_optfile.Commands.ByName.ContainsKey(a_sValue))
            {
                // Clearing the existing blocks makes the imported text replace the command's body
                // instead of being appended to it.
                m_command = m_optfile.Commands.ByName[a_sValue];
                m_command.Blocks.Clear();
            }
            else
            {
                // A new command gets a fresh GUID and is created as a user command.
                m_command = domCommandFactory.Instance.CreateCommandUser(Dom.Fundamental.domGuid.Create(), a_sValue);
                m_optfile.Commands.Add(m_command);
            }
            (DBL as domPTImporterBLMock).InitBlocklist(a_sValue);
        }

        /// <summary>
        /// Structures are reused or created like formats, but unlike commands their contents are
        /// not cleared before the block list is prepared.
        /// </summary>
        public void SetStructure(string a_sValue)
        {
            if (m_optfile.Structures.ByName.ContainsKey(a_sValue))
                m_structure = m_optfile.Structures.ByName[a_sValue];
            else
            {
                m_structure = domStructureFactory.Instance.CreateStructure(domGuid.Create(), a_sValue);
                m_optfile.Structures.Add(m_structure);
            }
            (DBL as domPTImporterBLMock).InitBlock4Structure(a_sValue);
        }

        public void SetTable(string a_sValue)
        {
            if (m_optfile.Tables.ByName.ContainsKey(a_sValue))
                m_table = m_optfile.Tables.ByName[a_sValue];
            else
            {
                // Tables that are not already in the optfile are always created with type Tool.
                m_table = domTableFactory.Instance.CreateTable(domGuid.Create(), a_sValue, eTableType.Tool);
                m_optfile.Tables.Add(m_table);
            }
            // One row block per table name: a second SetTable with the same name continues that
            // block instead of starting a new one.
            if (!m_tables.ContainsKey(a_sValue))
            {
                m_tables.Add(a_sValue, new domPTBlock());
            }
            m_blockMock = m_tables[a_sValue];
        }

        public void SetText(string a_sValue)
        {
            if (m_optfile.Texts.ByName.ContainsKey(a_sValue))
                m_text = m_optfile.Texts.ByName[a_sValue];
            else
            {
                m_text = domTextFactory.Instance.CreateText(domGuid.Create(), a_sValue);
                m_optfile.Texts.Add(m_text);
            }
        }

        /// <summary>
        /// Starts a new row item and adds it to the current table's block; the callbacks that
        /// follow fill m_item.
        /// </summary>
        public void AppendColumn()
        {
            m_item = new domPTObject();
            m_blockMock.Add(m_item);
        }

        /// <summary>
        /// m_commands and m_structures are created in PreLoadOptfile, and m_tables is created in
        /// PrepareForParsing.
        /// </summary>
        public Dictionary<string, domPTBlockList> m_commands;
        public Dictionary<string, domPTBlock> m_tables;
        public Dictionary<string, domPTBlock> m_structures;

        #endregion

        #region Parameters
        /// <summary>
        /// Clears the read-only flag on every existing parameter, so the import can overwrite them;
        /// AppendParametersMockup sets the flag again only where the text gives it.
        /// </summary>
        public void PreLoadOptfile()
        {
            foreach (domParameterBase param in m_optfile.Parameters.Values)
            {
                param.IsReadOnly = false;
            }
            m_commands = new Dictionary<string, domPTBlockList>();
            m_structures = new Dictionary<string, domPTBlock>();
        }

        /// <summary>
        /// ctor For new parameter
        /// </summary>
        public void SetParameter(string a_sValue)
        {
            m_item = new domPTObject(a_sValue);
        }

        public void SetParametersValueType(eValueType a_value)
        {
            m_item[eAction.ValueType] = a_value;
            // A group parameter starts with an empty state map, which AppendParametersState then
            // fills.
            if (a_value == eValueType.Group)
                m_item[eAction.GroupStates] = new Dictionary<string, string>();
        }

        public void SetAccProfile(eAccProfileType a_type)
        {
            // Replaces the active ACC profile with the shared profile registered for a_type.
            m_optfile.ACC.ActiveProfile = domAcc.Profiles[a_type];
        }
        public void SetParametersOrigin(string a_sValue)
        {
            m_item[eAction.Origin] = (eOrigin)domEnumConverterBase <Fundamental.PlainTextDefinitionAttribute>.ConvertFromString(typeof(eOrigin), a_sValue);
        }
        public void SetParametersAngleStyle(string a_sValue)
        {
            m_item[eAction.AngleStyle] = (eAngleStyles)domEnumConverterBase<Fundamental.PlainTextDefinitionAttribute>.ConvertFromString(typeof(eAngleStyles), a_sValue);
        }
        public void SetParametersSign(string a_sValue)
        {
            m_item[eAction.Sign] = (eSignFactor)domEnumConverterBase<Fundamental.PlainTextDefinitionAttribute>.ConvertFromString(typeof(eSignFactor), a_sValue);
        }

        /// <summary>
        /// Copies the current item onto the parameter of the same name, creating it when the name
        /// is not found. Only attributes the item carries are written, so all others keep their
        /// existing values.
        /// </summary>
        public void AppendParametersMockup()
        {
            domParameterBase param;
            if (m_optfile.Parameters.ContainsName(m_item.Name))
            {
                param = m_optfile.Parameters.ByName[m_item.Name];
            }
            else
            {
                // A new parameter takes its value type from the item, so the item must carry
                // ValueType before this point.
                param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), m_item.Name, (eValueType)m_item[eAction.ValueType], eNcbUnits.Undefined, string.Empty);
                m_optfile.Parameters.Add(param);
            }

            if (m_item.ContainsKey(eAction.FormatUnits))
                param.Units = (eNcbUnits)m_item[eAction.FormatUnits];
            if (m_item.ContainsKey(eAction.Prefix))
                param.Prefix = m_item[eAction.Prefix].ToString();
            if (m_item.ContainsKey(eAction.Postfix))
                param.Postfix = m_item[eAction.Postfix].ToString();
            if (m_item.ContainsKey(eAction.IsReadOnly))
                param.IsReadOnly = (bool)m_item[eAction.IsReadOnly];
            if (m_item.ContainsKey(eAction.Description))
                param.Description = m_item[eAction.Description].ToString();
            if (m_item.ContainsKey(eAction.EditingNotes))
                param.ParameterValue.InitialisationNotes = m_item[eAction.EditingNotes].ToString();
            if (m_item.ContainsKey(eAction.InitialisationContext))
                param.InitialisationContext = m_item[eAction.InitialisationContext].ToString();
            if (m_item.ContainsKey(eAction.InitialisationOrder))
                param.ParameterValue.InitialisationOrder = (int)m_item[eAction.InitialisationOrder];
            if (m_item.ContainsKey(eAction.InitialisationType))
                param.ParameterValue.InitialisationType = (eInitialisationType)m_item[eAction.InitialisationType];
            if (m_item.ContainsKey(eAction.SingleDataValue))
                param.ParameterValue.FirstOutput = (bool)m_item[eAction.SingleDataValue];
            // Origin and Sign only apply to domParameterDrilling, and AngleStyle only to
            // domParameterRotaryAxis; for any other parameter type the as-cast yields null and the
            // assignment throws.
            if (m_item.ContainsKey(eAction.Origin))
                ((param as domParameterDrilling).Origin) = (eOrigin)m_item[eAction.Origin];
            if (m_item.ContainsKey(eAction.Sign))
                ((param as domParameterDrilling).Sign) = (eSignFactor)m_item[eAction.Sign];
            if (m_item.ContainsKey(eAction.AngleStyle))
                ((param as domParameterRotaryAxis).AngleStyle) = (eAngleStyles)m_item[eAction.AngleStyle];
            if (m_item.ContainsKey(eAction.IncrementalityAbsolute))
                param.Incremental = (eIncrementality)m_item[eAction.IncrementalityAbsolute];
            // A parameter that names no format is given the optfile format stored under the name
            // "0".
            if (m_item.ContainsKey(eAction.FormatName))
                AssignFormat(param, m_item[eAction.FormatName].ToString());
            else
                param.Format = this.Optfile.Formats["0"];
            // Group states that already exist get their values overwritten and new keys are added;
            // states missing from the text are kept. The parameter value must be a
            // domParameterValueGroup.
            if (m_item.ContainsKey(eAction.GroupStates))
            {
                Dictionary<string, string> tempList = m_item[eAction.GroupStates] as Dictionary<string, string>;
                domParameterValueGroup pv = param.ParameterValue as domParameterValueGroup;
                foreach (KeyValuePair<string, string> s in tempList)
                {
                    if (pv.States.ContainsKey(s.Key))
                        pv.States[s.Key].Value = s.Value;
                    else
                        pv.States.Add(domParameterFactory.Instance.CreateGroupState(s.Key, s.Value));
                }
            }
            // The initial value is applied last, after the value type, format and group states are
            // set.
            if (m_item.ContainsKey(eAction.ParameterValue))
                param.ParameterValue.InitialValue = m_item[eAction.ParameterValue];
        }

        /// <summary>
        /// Same find-or-create rule as SetFormat, but the format is attached to the parameter and
        /// does not become the current format.
        /// </summary>
        private void AssignFormat(domParameterBase a_param, string a_name)
        {
            if (m_optfile.Formats.ContainsName(a_name))
            {
                a_param.Format = m_optfile.Formats.ByName[a_name];
            }
            else
            {
                domFormat form = domFormatFactory.Instance.CreateFormat(a_name);
                a_param.Format = form;
                m_optfile.Formats.Add(form);
            }
        }

        /// <summary>
        /// Inner Group Parameter States
        /// </summary>
        public void AppendParametersState(string a_sKey, string a_sValue)
        {
            // The state map is created on demand, so states may come before or without
            // SetParametersValueType.
            if (!m_item.ContainsKey(eAction.GroupStates))
                m_item[eAction.GroupStates] = new Dictionary<string, string>();
            Dictionary<string, string> tempList = m_item[eAction.GroupStates] as Dictionary<string, string>;
            // A duplicate key overwrites the earlier value, so the last state in the text wins.
            if (tempList.ContainsKey(a_sKey))
            {
                tempList[a_sKey] = a_sValue;
                return;
            }
            tempList.Add(a_sKey, a_sValue);
        }

        public domOptfile Optfile
        {
            get { return m_optfile; }
            set { m_optfile = value; }
        }
        #endregion

        #region Kinematics

        /// <summary>
        /// Chain that the following SetCurrentAxis calls apply to; None is handled the same way as
        /// the head chain.
        /// </summary>
        private eParseKinematicsState m_kinematicsState;
        /// <summary>
        /// Count of default table axes matched so far; table axes are consumed from the end of the
        /// list.
        /// </summary>
        private int m_tableAxisIndexer;
        private int m_headAxisIndexer;
        /// <summary>
        /// The linear and rotary counters number axes created or renamed outside default mode, so
        /// names follow one another across both chains.
        /// </summary>
        private int m_linearAxisIndexer;
        private int m_rotaryAxisIndexer;
        /// <summary>
        /// Default axes matched so far, kept in file order so that SwitchToNonStandardKinematics
        /// can move them into the new layout.
        /// </summary>
        private List<domAxisBase> m_tableAxes;
        private List<domAxisBase> m_headAxes;

        private enum eParseKinematicsState
        {
            None,
            ChainHead,
            ChainTable
        }

        private domKinematics m_kms;
        /// <summary>
        /// True while the declared axes still match the default kinematics; set to false for good
        /// after the first mismatch.
        /// </summary>
        private bool m_bDefaultMode = true;

        /// <summary>
        /// Must run before any axis callback: it installs the default layout for the machine type
        /// and resets every counter and list.
        /// </summary>
        public void CreateKinematics(eMtdType a_type)
        {
            m_kms = domKinematics.CreateDefaultKinematics(a_type);
            m_optfile.Kinematics = m_kms;

            m_tableAxisIndexer = 0;
            m_headAxisIndexer = 0;
            m_linearAxisIndexer = 0;
            m_rotaryAxisIndexer = 0;

            m_tableAxes = new List<domAxisBase>();
            m_headAxes = new List<domAxisBase>();
            m_bDefaultMode = true;
        }

        public void SetCurrentChainTable(bool a_isTable)
        {
            m_kinematicsState = a_isTable ? eParseKinematicsState.ChainTable : eParseKinematicsState.ChainHead;
        }

        /// <summary>
        /// In default mode each declared axis must match the next unused default axis of the same
        /// kind (rotary or linear). Outside default mode each declared axis creates a new axis.
        /// </summary>
        public void SetCurrentAxis(bool a_isRotary)
        {
            
            if (m_kinematicsState == eParseKinematicsState.ChainTable)
            {
                if (!m_bDefaultMode)
                {
                    // Table axes are added in file order here and reversed in KinematicsEnd, which
                    // matches the end-first matching used in default mode.
                    CreateAxis(a_isRotary, eMachinePartType.Table);

                    m_kms.Table.Axes.Add(m_axis);
                    if (m_axis.Type == eAxisType.Linear)
                    {
                        AssignSimpleAxis();
                    }

                    return;
                }

                // Default table axes are read from last to first: with two axes, the first call
                // takes index 1, the second index 0, and the third gives -1, which switches to the
                // non-standard layout.
                int index = m_kms.Table.Axes.Count-1-m_tableAxisIndexer;

                if (index < 0)
                {
                    SwitchToNonStandardKinematics(a_isRotary);
                    return;
                }
                
                if (!IsValidAxisType(m_kms.Table.Axes[index], a_isRotary))
                {
                    SwitchToNonStandardKinematics(a_isRotary);
                    return;
                }
                
                m_axis = m_kms.Table.Axes[index];
                m_tableAxes.Add(m_axis);

                m_tableAxisIndexer++;

                return;
            }
            else if (!m_bDefaultMode)
            {
                CreateAxis(a_isRotary, eMachinePartType.Head);

                m_kms.Head.Axes.Add(m_axis);

                if (m_axis.Type == eAxisType.Linear)
                {
                    AssignSimpleAxis();
                }

                return;
            }

            // Head axes are matched from first to last; running past the end or a kind mismatch
            // leaves default mode.
            if (m_kms.Head.Axes.Count <= m_headAxisIndexer)
            {
                SwitchToNonStandardKinematics(a_isRotary);
                return;
            }
            
            if (!IsValidAxisType(m_kms.Head.Axes[m_headAxisIndexer], a_isRotary))
            {
                SwitchToNonStandardKinematics(a_isRotary);
                return;
            }
            
            m_axis = m_kms.Head.Axes[m_headAxisIndexer];
            m_headAxes.Add(m_axis);

            m_headAxisIndexer++;
        }

        /// <summary>
        /// Assumes parameters "MACH"+name and "WMACH"+name exist and are domParameterAxis;
        /// otherwise the access or the cast fails.
        /// </summary>
        private void AssignSimpleAxis()
        {
            (m_optfile.Parameters["MACH" + m_axis.Name] as domParameterAxis).Axis = m_axis;
            (m_optfile.Parameters["WMACH" + m_axis.Name] as domParameterAxis).Axis = m_axis;
        }

        private bool IsValidAxisType(domAxisBase a_axis, bool a_isRotary)
        {      
            if (a_axis.Type == eAxisType.Rotary && a_isRotary)
            {
                return true;
            }
            if (a_axis.Type == eAxisType.Linear && !a_isRotary)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// The letter comes from the linear or rotary counter, and the counter is advanced so the
        /// next axis of that kind gets the next letter.
        /// </summary>
        private void CreateAxis(bool a_bRotary, eMachinePartType a_machinePartType)
        {
            if (a_bRotary)
            {
                m_axis = new domAxisRotary(domAxisRotary.GetLetterByIndex(m_rotaryAxisIndexer));
                m_rotaryAxisIndexer++;
            }
            else
            {
                m_axis = new domAxisLinear(domAxisLinear.GetLetterByIndex(m_linearAxisIndexer));
                m_linearAxisIndexer++;
            }

            m_axis.MachinePartType = a_machinePartType;
        }

        /// <summary>
        /// Renames an axis kept from default mode with the same counters CreateAxis uses, so kept
        /// and new axes are numbered in one sequence.
        /// </summary>
        private void CorrectAxisName(domAxisBase a_axis)
        {
            if (a_axis.Type == eAxisType.Linear)
            {
                a_axis.Name = domAxisLinear.GetLetterByIndex(m_linearAxisIndexer);
                m_linearAxisIndexer++;
            }
            else
            {
                a_axis.Name = domAxisRotary.GetLetterByIndex(m_rotaryAxisIndexer);
                m_rotaryAxisIndexer++;
            }
        }

        /// <summary>
        /// Builds empty table and head chains and copies attach points, MtdType and MtdPath from
        /// m_optfile.Kinematics, which still holds the default layout from CreateKinematics.
        /// </summary>
        protected void SwitchToNonStandardKinematics(bool a_isRotary)
        {
            m_kms = new domKinematics();
            m_kms.Table = new domKinematicChainTable();
            m_kms.Table.Parent = m_kms;
            m_kms.Table.AttachPoint = m_optfile.Kinematics.Table.AttachPoint;
            m_kms.Head = new domKinematicChainHead();
            m_kms.Head.Parent = m_kms;
            m_kms.Head.AttachPoint = m_optfile.Kinematics.Head.AttachPoint;
            m_kms.MtdType = m_optfile.Kinematics.MtdType;
            m_kms.MtdPath = m_optfile.Kinematics.MtdPath;

            // Axes already matched are moved into the new chains in the order they were declared
            // and renamed by kind.
            foreach (domAxisBase b in m_tableAxes)
            {
                CorrectAxisName(b);
                m_kms.Table.Axes.Add(b);
                b.Parent = m_kms.Table.Axes;
            }

            foreach (domAxisBase b in m_headAxes)
            {
                CorrectAxisName(b);
                m_kms.Head.Axes.Add(b);
                b.Parent = m_kms.Head.Axes;
            }
            m_bDefaultMode = false;
            // Handles the axis that caused the switch; default mode is now off, so this call
            // creates the axis and does not switch again.
            SetCurrentAxis(a_isRotary);
        }

        /// <summary>
        /// Only here is the layout written back to the optfile; until then the optfile keeps the
        /// default kinematics from CreateKinematics.
        /// </summary>
        public void KinematicsEnd()
        {
            if (!m_bDefaultMode)
            {
                // Table axes built outside default mode were appended in file order and are
                // reversed here; the default layout already has the right order.
                m_kms.Table.Axes.Reverse();
            }
            m_optfile.Kinematics = m_kms;
        }

        /// <summary>
        /// Unbinds each rotary parameter pair whose axis has the current axis's name, then binds
        /// the pair named a_sName to the current axis. Both steps run in one loop, so a matching
        /// pair cleared earlier in an iteration is bound again in that same iteration.
        /// </summary>
        public void SetAxisParameter(string a_sName)
        {
            foreach (KeyValuePair<domParameterAxis, domParameterAxis> d in m_optfile.Parameters.RotaryAxesList)
            {
                if (d.Key.Axis != null)
                {
                    if (d.Key.Axis.Name == m_axis.Name)
                    {
                        d.Key.Axis = null;
                        d.Value.Axis = null;
                    }
                }

                if (d.Key.Name == a_sName)
                {
                    d.Key.Axis = m_axis;
                    d.Value.Axis = m_axis;
                }
            }
        }

        #endregion

        #region Char Substitutions
        public void AppendCharSubst(string a_sKey, string a_sValue)
        {
            domCharacterSubstitutionList cssList = m_optfile.CharacterSubstitutions;
            // Only the first character of the key is kept; an empty key makes Substring throw.
            domCharacterSubstitution cs = new domCharacterSubstitution(a_sKey.Substring(0, 1), a_sValue);
            cssList.Add(cs);
        }
        #endregion
    }
}
