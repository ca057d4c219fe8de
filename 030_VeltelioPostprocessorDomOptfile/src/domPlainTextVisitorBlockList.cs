/*
 * Builds a plain-text block list description by appending to one string, m_text, as a visitor
 * walks blocks, their items, value holders and links. Every write goes through AppendText, which
 * adds the current indentation only at the start of a line, and AppendLine, which ends the line
 * with CRLF. Items within a block are separated by " | ", using a first-item flag that each block
 * start sets. For one parameter or text item, the start call resets the link buffer, value and
 * link calls fill it, and the end call flushes it, so these calls must come in that order. The
 * static helpers add or strip backslash escapes so that values can sit inside quotes, square
 * brackets or parentheses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Visitor for generation of Optfile description in plain text format.
    /// </summary>
    /// <remarks>
    /// domPlainTextVisitorBlockList is used if block list is stored as separate
    /// file from static and dinamic function blocks. Block list is used for
    ///  file transfers between MC and stations.
    /// </remarks>
    public class domPlainTextVisitorBlockList : domOptfileVisitor
    {
        /// <summary>
        /// Maps a parameter name to the short token written in its place, so "Block Number" is
        /// written as N. Any name not in this map is written as %p(Name)% by AppendParameter.
        /// </summary>
        protected Dictionary<string, string> m_parametersSynonims;

        /// <summary>
        /// Holds the whole output. It stays null until the first append, and string concatenation
        /// treats null as empty, so the first write starts from an empty text.
        /// </summary>
        private string m_text;
        private int m_iIndent;
        protected string m_sIndent = string.Empty;
        /// <summary>
        /// True when the next AppendText starts a new line and so must write m_sIndent first.
        /// AppendLine sets it, and AppendText clears it.
        /// </summary>
        protected bool m_bNewLine = true;
        /// <summary>
        /// Set by VisitBlockStart so that the first item in a block is written without a leading "
        /// | " separator.
        /// </summary>
        protected bool m_bIsFirstBlockItem = false;
        /// <summary>
        /// Collects the link suffixes of the current item. It is emptied at item start and flushed
        /// after the item's attributes.
        /// </summary>
        protected string m_sLinks = string.Empty;

        /// <summary>
        /// Initialize instance of domPlainTextVisitorBlockList class.
        /// </summary>
        public domPlainTextVisitorBlockList()
        {
            // Dictionary.Add throws on a duplicate key, so each key added here must be distinct.
            m_parametersSynonims = new Dictionary<string,string>();
            m_parametersSynonims.Add("Block Number","N");
            m_parametersSynonims.Add("X","X");
            m_parametersSynonims.Add("Y","Y");
            m_parametersSynonims.Add("Z","Z");
            m_parametersSynonims.Add("Motion Mode","MM");
        }

        /// <summary>
        /// Gets generated block list Optfile description
        /// (in plain ASCII txt format).
        /// </summary>
        public string Text
        {
            get
            {
                // Returns null if nothing has been appended yet.
                return m_text;
            }
        }

        /// <summary>
        /// Gets or sets current level of nesting (i.e. text identation).
        /// </summary>
        protected int Indent
        {
            get
            {
                return m_iIndent;
            }
            set
            {
                // Rebuilds the indent string from scratch at two spaces per level, so level 3
                // gives six spaces. A level of zero or below gives no indentation.
                m_iIndent = value;
                m_sIndent = string.Empty;
                for (int i = 0; i < m_iIndent; i++)
                {
                    m_sIndent += "  ";
                }
            }
        }

        /// <summary>
        /// Appends new text line to the generated plain text.
        /// </summary>
        /// <param name="a_text">Line to be appended to the output.</param>
        protected void AppendLine(string a_text = "")
        {
            // Writing the line ending through AppendText keeps the indent logic intact, and the
            // flag set afterwards makes the next write start with the indent.
            AppendText(a_text);
            AppendText("\r\n");
            m_bNewLine = true;
        }

        /// <summary>
        /// Appends new text line to the generated plain text.
        /// </summary>
        /// <param name="a_text">Line to be appended to the output.</param>
        /// <param name="a_oVal1">Value to be added to text line.</param>
        protected void AppendLine(string a_text, object a_oVal1)
        {
            AppendText(a_text, a_oVal1);
            AppendText("\r\n");
            m_bNewLine = true;
        }

        /// <summary>
        /// Appends new text line to the generated plain text.
        /// </summary>
        /// <param name="a_text">Line to be appended to the output.</param>
        /// <param name="a_oVal1">Value to be added to text line.</param>
        /// <param name="a_oVal2">Value to be added to text line.</param>
        protected void AppendLine(string a_text, object a_oVal1,
            object a_oVal2)
        {
            AppendText(a_text, a_oVal1, a_oVal2);
            AppendText("\r\n");
            m_bNewLine = true;
        }

        /// <summary>
        /// Appends string property if its value is set to the output text.
        /// </summary>
        /// <param name="a_sName">Name of the property.</param>
        /// <param name="a_sValue">Value of the property.</param>
        public void AppendTextProperty(string a_sName, string a_sValue)
        {
            // Null or empty values are skipped entirely. Use AppendTextPropertyForced to write
            // Name = "" instead.
            if (!string.IsNullOrEmpty(a_sValue))
            {
                AppendTextPropertyForced(a_sName, a_sValue);
            }
        }

        /// <summary>
        /// Appends string property value to the output text.
        /// </summary>
        /// <param name="a_sName">Name of the property.</param>
        /// <param name="a_sValue">Value of the property.</param>
        public void AppendTextPropertyForced(string a_sName, string a_sValue)
        {
            // The value is escaped with AddSlashes so that quotes inside it cannot end the quoted
            // string early.
            AppendLine(a_sName + " = \"" + AddSlashes(a_sValue) + "\"");
        }

        /// <summary>
        /// Appends string value with line breaks to the output text.
        /// </summary>
        /// <param name="a_sName">Name of the property.</param>
        /// <param name="a_sValue">Value of the property.</param>
        public void AppendMultiLineText(string a_sName, string a_sValue)
        {
            if (!string.IsNullOrEmpty(a_sValue))
            {
                // The value goes between square brackets, so each "]" in it is escaped by
                // AddSlashes4Braces. For example, "a]b" is written as Name = [a\]b].
                AppendLine("{0} = [{1}]", a_sName, AddSlashes4Braces(a_sValue));
            }
        }

        public void AppendScriptText(string a_sValue)
        {
            if (!string.IsNullOrEmpty(a_sValue))
            {
                AppendLine("ScriptTextStart");
                // The script text is appended directly to m_text, with no indentation and no
                // escaping, between the ScriptTextStart and ScriptTextEnd marker lines.
                m_text += a_sValue;
                AppendText("\r\n");
                m_bNewLine = true;
                AppendLine("ScriptTextEnd");
            }
        }

        public void AppendSectionStart(eOptfileSections a_section)
        {
            AppendLine("// start " +
                domEnumPTConverter.GetString(typeof(eOptfileSections), a_section));
        }

        public void AppendSectionEnd(eOptfileSections a_section)
        {
            AppendLine("// end " +
                domEnumPTConverter.GetString(typeof(eOptfileSections), a_section));
        }

        public void AppendDefineStart(eOptfileSections a_section)
        {
            // Opens a named section with "{" and raises the indent level, so every line up to the
            // matching AppendDefineEnd is indented two more spaces.
            AppendLine(domEnumPTConverter.GetString(typeof(eOptfileSections), a_section) + " {");            
            Indent++;
        }

        public void AppendDefineStart(eOptfileSections a_section1, eOptfileSections a_section2)
        {
            // Only a_section2 is written here, directly followed by "{", and the indent level is
            // raised.
            AppendLine(domEnumPTConverter.GetString(typeof(eOptfileSections), a_section2) + "{");
            Indent++;
        }

        public void AppendDefineEnd(eOptfileSections a_section)
        {
            // The level is lowered before the closing line is written, so "}" lines up with the
            // line that opened the section.
            Indent--;
            AppendLine("} //" + domEnumPTConverter.GetString(typeof(eOptfileSections), a_section));
        }

        public void AppendDefineEnd(eOptfileSections a_section1, eOptfileSections a_section2)
        {
            Indent--;
            // "}}" in a format string yields a single brace. With sections named A and B, the line
            // becomes }//A B.
            AppendLine("}}//{0} {1}",
                domEnumPTConverter.GetString(typeof(eOptfileSections), a_section1),
                domEnumPTConverter.GetString(typeof(eOptfileSections), a_section2));
        }

        public void AppendEnumProperty(string a_name, Type a_type, object a_value)
        {
            // The enum value is turned into its text form by domEnumPTConverter for the given enum
            // type.
            AppendLine(a_name + " = " +  domEnumPTConverter.GetString(a_type, a_value));
        }

        public void AppendVector(string a_name, IPoint3D a_point)
        {
            // Writes a nested block holding the three coordinates as x, y and z double properties,
            // one level deeper, and closes it with }//name.
            AppendLine(a_name + " {");
            Indent++;
            AppendDoubleProperty("x",a_point.X);
            AppendDoubleProperty("y", a_point.Y);
            AppendDoubleProperty("z", a_point.Z);
            Indent--;
            AppendLine("}//" + a_name);
        }

        public void AppendBoolProperty(string a_name, bool a_value)
        {
            // Booleans are written in lower case, as true or false.
            AppendLine(a_name + " = " + ToString(a_value));
        }

        public void AppendIntProperty(string a_name, int a_value)
        {
            AppendLine(a_name + " = " + a_value.ToString());
        }


        public void AppendDoubleProperty(string a_name, double a_value)
        {
            // Uses the invariant culture with up to ten decimals and no trailing zeros. For
            // example, 2.0 gives "2", 1.5 gives "1.5", and 0.12345678901 rounds to "0.123456789".
            AppendLine(a_name + " = " + string.Format(CultureInfo.InvariantCulture, "{0:0.##########}", a_value));
        }

        protected void AppendText(string a_text)
        {
            // Indentation is written only at the start of a line, so later writes on the same line
            // are not indented again.
            if ( m_bNewLine )
            {
                m_text += m_sIndent;
                m_bNewLine = false;
            }
            m_text += a_text;
        }

        protected void AppendText(string a_text, object a_oVal1)
        {
            // The value is placed with string.Format, so a literal brace in a_text must be written
            // doubled.
            AppendText(string.Format(a_text, a_oVal1));
        }

        protected void AppendText(string a_text, object a_oVal1,
            object a_oVal2)
        {
            AppendText(string.Format(a_text, a_oVal1, a_oVal2));
        }

        protected string ToString(bool a_value)
        {
            if (a_value)
            {
                return "true";
            }
            return "false";
        }

        protected void AppendParameter(IParameterRO a_param)
        {
            // Writes a parameter reference as %p(Name)% with the parameter's name as it stands.
            AppendText("%p(" + a_param.Name + ")%");
        }

        protected void AppendDependency(eDependency a_value)
        {
            // Each option adds a comma-prefixed attribute after the item. The AsInFormat case, and
            // any value not listed, adds nothing.
            switch (a_value)
            {
                case eDependency.AsInFormat:
                    break;
                case eDependency.Dependent:
                    AppendText(",DN=Dependent");
                    break;
                case eDependency.IndependentIfOutput:
                    AppendText(",DN=InIfOut");
                    break;
                case eDependency.IndependentIfUpdated:
                    AppendText(",DN=InIfUpd");
                    break;
            }
        }

        protected void AppendOutputNext(eOutputNext a_value)
        {
            switch (a_value)
            {
                case eOutputNext.Ignore:
                    break;
                case eOutputNext.Force:
                    AppendText(",ON=Forced");
                    break;
                case eOutputNext.Suppress:
                    AppendText(",ON=Suppressed");
                    break;
            }
        }

        protected void AppendOutputToTape(eOutputToTape a_value)
        {
            switch (a_value)
            {
                case eOutputToTape.AsInFormat:
                    break;
                case eOutputToTape.Always:
                    AppendText(",OT=Always");
                    break;
                case eOutputToTape.IfUpdated:
                    AppendText(",OT=IfUpdated");
                    break;
                case eOutputToTape.Never:
                    AppendText(",OT=Never");
                    break;
                case eOutputToTape.PrefixAlways:
                    AppendText(",OT=PrefixAlways");
                    break;
            }
        }

        protected void AppendBlockItemStart()
        {
            // The first item of a block gets no separator and clears the flag. Every later item is
            // preceded by " | ".
            if (m_bIsFirstBlockItem)
            {
                m_bIsFirstBlockItem = false;
            }
            else
            {
                AppendText(" | ");
            }
        }


        #region Visitor pattern implementation

        #region Block list elements
        
        public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
        {
            // Returning true accepts the element so its contents can be visited. This class writes
            // nothing of its own here.
            return true;
        }

        public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
        {
            return true;
        }

        public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
        {
            return true;
        }

        public override bool VisitBlockStart(IBlockRO a_block)
        {
            // An empty block writes nothing and returns false. The nested-command, table and
            // nested-text handlers below check this result and then skip the block's output.
            if (a_block.IsEmpty)
            {
                return false;
            }
            else
            {
                // Each non-empty block resets the separator state, so its first item starts
                // without " | ".
                m_bIsFirstBlockItem = true;

                if (a_block.Disabled)
                {
                    AppendText("[Disabled]");
                }

                // Only Long and Continious get a prefix marker. Any other block type is written
                // without one.
                if(a_block.BlockType == eBlockType.Long)
                {
                    AppendText("[Long]");
                }
                else if (a_block.BlockType == eBlockType.Continious)
                {
                    AppendText("[Continious]");
                }
                return true;
            }            
        }

        public override void VisitBlockEnd(IBlockRO a_optfile)
        {
            AppendLine(";");
        }

        public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
        {
            m_sLinks = string.Empty;

            AppendBlockItemStart();
            // Known names are written as their short synonym, for example "Motion Mode" becomes
            // MM. All other names are written as a %p(...)% reference.
            if (m_parametersSynonims.ContainsKey(a_item.Reference.Name))
            {
                AppendText(m_parametersSynonims[a_item.Reference.Name]);
            }
            else
            {
                AppendParameter(a_item.Reference);
            }
            return true;
        }
       
        public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
        {
            // Assumes the holder's parent is a domBlockItemParameter. Its referenced parameter
            // decides how a non-string value is formatted.
            domParameterBase param = (a_holder.Parent as domBlockItemParameter).Reference;
            // Any string value is quoted and escaped, whatever type the parameter declares.
            if (a_holder.Value is string)
            {
                AppendText("=\"" + AddSlashes(a_holder.Value.ToString()) + "\"");
            }
            else
            {
                // Integer and Real values are written unquoted with the invariant culture. For
                // example, a parameter X with value 10 gives X=10, and 2.5 gives =2.5. Any other
                // type is quoted like a string.
                switch (param.ValueType)
                {
                    case eValueType.Integer:
                        AppendText("="+Convert.ToInt32(a_holder.Value).ToString(CultureInfo.InvariantCulture));
                        break;
                    case eValueType.Real:
                        AppendText("="+Convert.ToDouble(a_holder.Value).ToString(CultureInfo.InvariantCulture));
                        break;
                    default:
                        AppendText("=\"" + AddSlashes(a_holder.Value.ToString()) + "\"");
                        break;
                }
            }
        }

        public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            AppendText("=");
            // A value taken from another parameter is written as =%p(Name)%.
            AppendParameter(a_holder.Value as domParameterBase);
        }

        public override void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
        {
            // Function values are written as =f(...) and expression values as =e{...}, with the
            // text placed inside unescaped.
            AppendText("=f(" + (a_holder as domParameterValueHolderFunction).Value + ")");
        }

        public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            AppendText("=e{" + (a_holder as domParameterValueHolderExpression).UiValue + "}");
        }

        public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
        {
            return true;
        }

        public override void VisitLink(ILinkRO a_link)
        {
            // A positive link gives ",+(Name)" and a negative one gives ",-(Name)". For example,
            // links A (positive) and B (negative) build ",+(A),-(B)".
            if (a_link.Positive)
            {
                m_sLinks += ",+(";
            }
            else
            {
                m_sLinks += ",-(";
            }
            m_sLinks += a_link.Name + ")";
        }

        public override void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
        {
            // The attribute order is fixed: dependency, output next, output to tape, the CldataWP
            // flag for the Program coordinate system, then any links collected while the item was
            // visited.
            AppendDependency(a_item.Dependency);
            AppendOutputNext(a_item.OutputNext);
            AppendOutputToTape(a_item.OutputToTape);
            if (a_item.CoordinateSystem == eCoordinateSystem.Program)
            {
                AppendText(",CldataWP");
            }
            // The links are flushed after the attributes and the buffer is cleared, so they do not
            // carry over to the next item.
            AppendText(m_sLinks);
            m_sLinks = string.Empty;
      }

        public override void VisitBlockItemListEnd(IOptfileElementArrayListRO a_list)
        {
            //Empty
        }
        
        public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
        {
            // Reuses VisitBlockStart, so empty nested commands are skipped and the Disabled, Long
            // and Continious prefixes are written. The referenced command is written as %b(name)%,
            // then the block is closed with ";".
            if (VisitBlockStart(a_item))
            {
                AppendText("%b(" + a_item.Reference.Name + ")%");
                if (a_item.AdvancedMode)
                {
                    AppendText(",script_supporting");
                }
                VisitBlockEnd(a_item);
            }
            // The base visitor is called whether or not the block was written.
            base.VisitBlockNestedCommand(a_item);
        }

        public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
        {
            // Condition markers take a whole line of their own, outside the " | " item layout.
            AppendText("If(" + (a_item as domBlockConditionMarkerIf).UiExpression + ")");
            AppendLine();
        }

        public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
        {
            AppendText("ElseIf(" + (a_item as domBlockConditionMarkerElseIf).UiExpression + ")");
            AppendLine();
        }

        public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
        {
            AppendText("Else");
            AppendLine();
        }

        public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
        {
            AppendText("EndIf");
            AppendLine();
        }

        public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
        {
            m_sLinks = string.Empty;
            AppendBlockItemStart();
            // Unlike parameter items, text items write their dependency and output-to-tape
            // attributes at the start. Only the links are added at the end.
            AppendText("\"" + AddSlashes(a_item.Text) + "\"");
            AppendDependency(a_item.Dependency);
            AppendOutputToTape(a_item.OutputToTape);
            return true;
        }

        public override void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
        {
            // Flushes the links gathered since VisitBlockItemTextStart and empties the buffer.
            AppendText(m_sLinks);
            m_sLinks = string.Empty;
       }

        public override void VisitBlockTable(IBlockTableRO a_item)
        {
            if (VisitBlockStart(a_item))
            {
                // A table block holds a single item. The separator call only clears the first-item
                // flag that VisitBlockStart set.
                AppendBlockItemStart();

                AppendText("table(" + a_item.Reference.Name + ")");
                // ActiveToolpath mode is written as ",Toolpath" and every other mode as
                // ",Program".
                if (a_item.TableOutputMode == eTableOutputMode.ActiveToolpath)
                {
                    AppendText(",Toolpath");
                }
                else
                {
                    AppendText(",Program");
                }
                VisitBlockEnd(a_item);
            }
            base.VisitBlockTable(a_item);
        }

        public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
        {
            if (VisitBlockStart(a_item))
            {
                AppendBlockItemStart();

                AppendText("text(" + a_item.Reference.Name + ")");
                VisitBlockEnd(a_item);
            }
            base.VisitBlockNestedText(a_item);
        }

        public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
        {
            // Structure and comment markers are written as block items with the usual " | "
            // separator and carry no attributes or links.
            AppendBlockItemStart();
            AppendText("structure(" + a_item.Reference.Name + ")");
        }

        public override void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_commentStart)
        {
            AppendBlockItemStart();
            AppendText("comment_start");
        }

        public override void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_commentEnd)
        {
            AppendBlockItemStart();
            AppendText("comment_end");
        }

        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
        {
            return true;
        }
       
        #endregion

        #endregion

        #region Auxilary methods

        public static string AddSlashes(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            // Process the string
            try
            {
                // Each character in the class is prefixed with a backslash, because $0 reinserts
                // the matched character after the inserted "\". If the replace throws, the message
                // goes to the console and the input is returned unchanged.
                sOutputTxt = Regex.Replace(a_sInputTxt, @"[\000\010\011\012\015\032\042\047\134\140]", @"\$0", RegexOptions.CultureInvariant);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
            // A result ending in a backslash gets a trailing space, so the closing quote that
            // callers append is not read as escaped.
            if (sOutputTxt.Length > 0) 
                if (sOutputTxt[sOutputTxt.Length - 1] == '\\')
                    sOutputTxt += " ";
            return sOutputTxt;
        }

        public static string StripSlashes(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            try
            {
                // Reverses AddSlashes by dropping a backslash that stands before any character of
                // the same class. Any failure is rethrown with the function name added to the
                // message.
                sOutputTxt = Regex.Replace(a_sInputTxt, @"(\\)([\000\010\011\012\015\032\042\047\134\140])", "$2",
                      RegexOptions.CultureInvariant);
            }
            catch (Exception exception)
            {
                throw (new Exception(exception.Message + ": function StripSlashes()"));
            }
            return sOutputTxt;
        }

        public static string AddSlashes4Braces(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            try
            {
                // Escapes "]" so a value can sit inside the [...] written by AppendMultiLineText.
                // For example, "x]" becomes "x\]".
                sOutputTxt = sOutputTxt.Replace("]", @"\]");
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
            return sOutputTxt;
        }

        public static string StripSlashes4Braces(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            try
            {
                // Turns each "\]" back into "]". Any failure is rethrown as a new Exception with
                // text added to the message.
                sOutputTxt = sOutputTxt.Replace(@"\]", "]");
            }
            catch (Exception exception)
            {
                throw (new Exception(exception.Message + ": function StripSlashes()"));
            }
            return sOutputTxt;
        }

        public static string AddSlashes4Brackets(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            try
            {
                // Escapes ")" as "\)" so a value can sit inside parentheses. For example, "f(a)"
                // becomes "f(a\)".
                sOutputTxt = sOutputTxt.Replace(")", @"\)");
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
            return sOutputTxt;
        }

        public static string StripSlashes4Brackets(string a_sInputTxt)
        {
            string sOutputTxt = a_sInputTxt;
            try
            {
                // Turns each "\)" back into ")". Any failure is rethrown with the function name
                // added to the message.
                sOutputTxt = sOutputTxt.Replace(@"\)", ")");
            }
            catch (Exception exception)
            {
                throw (new Exception(exception.Message + ": function StripSlashes4Brackets()"));
            }
            return sOutputTxt;
        }

        #endregion

    }
}
