/*
 * Rewrites script text with regular expressions and answers the loader's pre-load hooks for the
 * 3018 optfile reader. FixScriptNextTool and FixScriptRemoveUnused find node.selectSingleNode
 * pointer declarations and rewrite or delete them. RecogniseScriptTable walks a fixed four-step
 * scriptlet character by character. When every step matches, it swaps the scriptlet for a
 * generated table inside a new user command, then drops get_real/get_string helpers that are no
 * longer called. Each Translate* method sets a flag when it changes an expression, and the
 * matching FixScript* or FixRRStartEndCommands call reads that flag, so the translations must run
 * first.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Windows.Forms;
    using System.Xml.Schema;

    using Veltelio.Postprocessor.CommonResources.Properties;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile.Properties;
    using Veltelio.Postprocessor.CommonResources;

    public partial class domOptfileReader3018 : domOptfileReaderBase
    {
        #region Methods

        /// <summary>
        /// Corrects translation of next tool index in scripts.
        /// In pmp script heading table is a block named LA and next tool is block LT.
        /// Heading table itself does not have index, but a pointer to next table.
        /// So to get the current tool index one should select LA like this:
        /// selectSingleNode("./following-sibling::*[1]/TN")
        /// If a_script uses this format, the pointer is added to program index, that is not correct.
        /// Source tool page index is used instead.
        /// </summary>
        /// <param name="a_script">script to be fixed</param>
        private void FixScriptNextTool(ref string a_script)
        {
            // The code replaces
            //      var x = node.selectSingleNode("./following-sibling::LT/TN");
            //      if (x != null)
            //      {
            //          SetParam("MachineClampType", x.nodeTypedValue);
            // with
            //      if (GetParam("%pr(PN)%") != 0) {
            //          SetParam("MachineClampType", GetParam("%pr(PN)%"));
            // The replacement is done only if the pointer variable is not used later in the script.
            Regex sPointerFind = new Regex(
                @"(var\s+)?(?<name>[\w\d_]+)\s*=\s*node\s*\.\s*selectSingleNode\s*\(" +
                @"\s*""\./following-sibling::(\%br\()?LT(\)\%)?/(\%pr\()?TN(\)\%)?""\s*\)\s*;" +
                @"\s*",
                RegexOptions.CultureInvariant);

            // The scan starts at the beginning of the script. After each rewrite it resumes behind
            // the inserted text.
            Match match = sPointerFind.Match(a_script);

            // Each pass replaces one declaration together with the if-header and SetParam that
            // follow it. The first occurrence that does not fit stops the whole loop, so later
            // occurrences stay untouched even if they would fit.
            while (match.Success)
            {
                // The captured name holds only word characters, so it can be placed into the
                // pattern without escaping.
                Regex sAssignIfMark = new Regex(
                    @"if\s*\(\s*" + match.Groups["name"].Value + @"\s*\!=\s*" +
                    @"null\s*\)\s*\{\s*SetParam\s*\(" +
                    @"\s*""(\%pr\()?(?<id1>[\w\d_]+)(\)\%)?""\s*,\s*" +
                    match.Groups["name"].Value +
                    @"\s*\.\s*nodeTypedValue\s*\)\s*;",
                    RegexOptions.CultureInvariant);
                // The search may start at the declaration, but the next check accepts only an if
                // that begins exactly where the declaration ends. The declaration pattern already
                // ate the trailing whitespace.
                Match assignMatch = sAssignIfMark.Match(a_script, match.Index);
                // The rewrite is abandoned when the if does not follow directly, or when
                // FixScriptIsNameUsed reports the name after the matched SetParam statement.
                if (!assignMatch.Success || assignMatch.Index != match.Index + match.Length || FixScriptIsNameUsed(match.Groups["name"].Value, a_script, assignMatch.Index + assignMatch.Length, 1))
                {
                    break;
                }
                // id1 is captured without any %pr( )% wrapper, and the new text always wraps it
                // again. For example, SetParam("MachineClampType", x.nodeTypedValue); becomes
                // SetParam("%pr(MachineClampType)%", GetParam("%pr(PN)%"));. The opening brace
                // belongs to the removed span, so it is written out again here.
                string s = "if (GetParam(\"%pr(PN)%\") != 0) {\r\n    SetParam(\"%pr(" +
                    assignMatch.Groups["id1"].Value + ")%\", GetParam(\"%pr(PN)%\"));";
                // The declaration and the if match are contiguous, so one Remove of their summed
                // length deletes both before the new text is inserted.
                a_script = a_script.Remove(match.Index, match.Length + assignMatch.Length).Insert(match.Index, s);

                // Searching continues behind the inserted text, so the replacement itself is never
                // scanned again.
                match = sPointerFind.Match(a_script, match.Index + s.Length);
            }

            // same with LT pointer only, replacing the null check of the pointer

            sPointerFind = new Regex(
                @"(var\s+)?(?<name>[\w\d_]+)\s*=\s*node\s*\.\s*selectSingleNode\s*\(" +
                @"\s*""\./following-sibling::(\%br\()?LT(\)\%)?""\s*\)\s*;" +
                @"\s*",
                RegexOptions.CultureInvariant);

            // The second pass handles pointers to LT itself. Only the header "if (x != null)" is
            // replaced here, and the block body is kept.
            match = sPointerFind.Match(a_script);
            while (match.Success)
            {
                Regex sAssignIfMark = new Regex(
                    @"if\s*\(\s*" + match.Groups["name"].Value + @"\s*\!=\s*" +
                    @"null\s*\)",
                    RegexOptions.CultureInvariant);
                Match assignMatch = sAssignIfMark.Match(a_script, match.Index);
                // The same three conditions as in the first pass apply, but here
                // FixScriptIsNameUsed is called from the end of the if-header and with 0 as its
                // last argument.
                if (!assignMatch.Success || assignMatch.Index != match.Index + match.Length || FixScriptIsNameUsed(match.Groups["name"].Value, a_script, assignMatch.Index + assignMatch.Length, 0))
                {
                    break;
                }
                string s = "if (GetParam(\"%pr(PN)%\") != 0)";
                a_script = a_script.Remove(match.Index, match.Length + assignMatch.Length).
                    Insert(match.Index, s);
                // The replaced text is only the bare condition, so the kept body follows it
                // unchanged.
                match = sPointerFind.Match(a_script, match.Index + s.Length);
            }

            // Runs after both passes and rewrites every remaining match of s_reScriptNextTool to
            // program.NextTool.Index.
            a_script = s_reScriptNextTool.Replace(a_script, m => "program.NextTool.Index");
        }

        /// <summary>
        /// Removes all unused code from scripts.
        /// variables of MstXmlNode type that are not used anywhere after their declaration
        /// </summary>
        /// <param name="a_script">script to be cleared</param>
        private void FixScriptRemoveUnused(ref string a_script)
        {
            // Just search for MstXmlNode variables that are not used anywhere. 
            Regex sPointerFind = new Regex(
                @"var\s+(?<name>[\w\d_]+)\s*=\s*node\s*\.\s*selectSingleNode" +
                @"\s*\(\s*""./following-sibling::(\%[bp]r\()?[\w\d]+(\)\%)?""" +
                @"\s*\)\s*;?",
                RegexOptions.CultureInvariant);
            // Unlike FixScriptNextTool, this pattern requires the var keyword and accepts any
            // sibling name, with or without a %br( )% or %pr( )% wrapper.
            Match m = sPointerFind.Match(a_script);

            while (m.Success)
            {
                // Usage is checked only from the end of the declaration onward.
                if (!FixScriptIsNameUsed(m.Groups["name"].Value, a_script, m.Index + m.Length, 0))
                {
                    // Only the declaration statement is removed. Whitespace that follows it stays
                    // in place.
                    a_script = a_script.Remove(m.Index, m.Length);
                }
                // Searching resumes one character past the old start. A declaration that was kept
                // therefore is not matched again.
                m = sPointerFind.Match(a_script, m.Index + 1);
            }
        }

        /// <summary>
        /// Searches script beginning from a_pos for block named req_table_...
        /// Such blocks are found only in 2704 to 3010 scripts.
        /// The block must contain recognisable script and the script must only describe a table
        /// that is an exact analog of an exact 3018 heading table.
        /// Only in such a case the script is removed completely and a substitutive table is created.
        /// </summary>
        /// <param name="a_pos">Position in a_text where to start searching</param>
        /// <param name="a_text">Script to search in</param>
        /// <returns>Position one character after a found scriptlet in a_text</returns>
        private int RecogniseScriptTable(int a_pos, ref String a_text)
        {
            #region Regexes and variables

            // Script has the following structure:
            // 1 step
            // constant parameters are assigned to tags
            // SetParam("%pr(O55050505)%", "CT Code");
            // some types of line breaks can be skipped
            const string sAssignmentStart = @"SetParam\s*\(\s*""(\%pr\()?(?<id>[a-zA-Z0-9]+)(\)\%)?""\s*,\s*";
            // Matches only the head of a SetParam call up to the comma. The quoted value is read
            // separately by reAssignmentStr.
            Regex reAssignment = new Regex(sAssignmentStart, RegexOptions.CultureInvariant);
            // Dot does not cross a newline, so the greedy value group takes text up to the last
            // quote on that line that is followed by a closing parenthesis.
            Regex reAssignmentStr = new Regex(@"""(.*)""\s*\)\s*;?\s*", RegexOptions.CultureInvariant);
            // 2 step
            // Constants are added to heading string
            // combinations may differ
            // var tb__HEAD = "" + "CT Code" ;
            Regex reFirstAdd = new Regex(@"(var)?\s+(?<name>[a-zA-Z0-9_]+)\s*=\s*", RegexOptions.CultureInvariant);
            // Together with reFirstAdd, these cover the three ways the heading string is extended:
            // a declaration, "name +=", and "dest = src +".
            Regex reNextAdd1 = new Regex(@"(?<name>[a-zA-Z0-9_]+)\s*\+=\s*", RegexOptions.CultureInvariant);
            Regex reNextAdd2 = new Regex(@"(?<dest>[a-zA-Z0-9_]+)\s*=\s*(?<src>[a-zA-Z0-9_]+)\s*\+\s*", RegexOptions.CultureInvariant);
            // The id may be empty. An empty id later sends the command lookup through the
            // enclosing function's name instead.
            Regex reResponse1 = new Regex(@"StandardResponse\s*\(\s*""(\%br\()?(?<id>[a-zA-Z0-9]*)(\)\%)?""\s*\)\s*;?\s*", RegexOptions.CultureInvariant);
            // 3 step
            // tag are assigned to lists by searching xml structure:
            // (var)? tagList = xml.selectNodes(
            // 4 step
            // tag values are found in cycle
            // for (var aaa = 0; aaa < t_lasta_du.length; aaa++) {
            // and are set to get_real / get_string function results,
            // then the heading string is added to again
            #endregion Regexes and variables

            Match ma, tmp;

            // ******************************* 1 step *************************
            // block expected to be found must have at least one assignment
            int nStart = a_pos;
            // Marks where the recognised block starts. This span is what gets replaced at the end,
            // and it is also the point from which the enclosing function is searched.
            int nCandidatePtr = nStart;
            bool bFirstAssigned = false;
            string sVar = string.Empty;
            string sNum = string.Empty;

            // assigned maps parameter id to constant text. tags maps a node-list variable to the
            // tag it selects. columnTags maps an assigned id to the parameter read inside the
            // loop.
            Dictionary<string, string> assigned = new Dictionary<string, string>();
            Dictionary<string, string> tags = new Dictionary<string, string>();
            Dictionary<string, string> columnTags = new Dictionary<string, string>();
            // The first assignment may lie anywhere after a_pos, and both positions move to it.
            // Every later piece must begin exactly at nStart, so the block has to be contiguous.
            ma = reAssignment.Match(a_text, nStart);
            if (ma.Success)
            {
                nStart = ma.Index;
                nCandidatePtr = nStart;
            }
            while (ma.Success && ma.Index == nStart)
            {
                nStart = ma.Index + ma.Length;
                tmp = reAssignmentStr.Match(a_text, nStart);
                if (!tmp.Success || tmp.Index != nStart)
                {
                    break;
                }
                // If the same id appears twice in this run, Dictionary.Add throws
                // ArgumentException.
                assigned.Add(ma.Groups["id"].Value, tmp.Groups[1].Value);
                nStart = tmp.Index + tmp.Length;
                ma = reAssignment.Match(a_text, nStart);
            }

            // Nothing was recognised. The return value is a_pos, or the end of a SetParam head
            // whose value was not a plain string.
            if (assigned.Count == 0)
            {
                return nStart;
            }
            // ******************************* 2 step *************************
            // then we also search for additions of each constant to heading
            ma = reFirstAdd.Match(a_text, nStart);
            // Only the declaration form sets bFirstAssigned. That flag decides whether the
            // replacement text redeclares the variable.
            if (ma.Success && ma.Index == nStart)
            {
                sVar = ma.Groups["name"].Value;
                bFirstAssigned = true;
            }
            else
            {
                ma = reNextAdd1.Match(a_text, nStart);
                if (ma.Success && ma.Index == nStart)
                {
                    sVar = ma.Groups["name"].Value;
                }
                else
                {
                    ma = reNextAdd2.Match(a_text, nStart);
                    if (ma.Success && ma.Index == nStart)
                    {
                        sVar = ma.Groups["dest"].Value;
                    }
                    else
                    {
                        return nStart;
                    }
                }
            }

            // ma starts at nStart here, so adding its length moves nStart to the end of the match.
            nStart = nStart + ma.Length;
            // The heading must begin with a StandardResponse call. Its id, which may be empty,
            // names the command whose block layout the table will copy.
            tmp = reResponse1.Match(a_text, nStart);
            if (!tmp.Success || tmp.Index != nStart)
            {
                return nStart;
            }
            else
            {
                sNum = tmp.Groups["id"].Value;
                nStart = nStart + tmp.Length;
            }

            bool bSomeAssignedUsed = false;
            // A second run of assignments is accepted only for ids already set in step 1. Their
            // values are not recorded.
            ma = reAssignment.Match(a_text, nStart);
            // next Assigmnents are used in 2528 saved linuxHeadTable.txt
            while (ma.Success && ma.Index == nStart && assigned.ContainsKey(ma.Groups["id"].Value))
            {
                tmp = reAssignmentStr.Match(a_text, nStart + ma.Length);

                if (!tmp.Success || tmp.Index != nStart + ma.Length)
                {
                    break;
                }
                bSomeAssignedUsed = true;

                nStart = tmp.Index + tmp.Length;
                ma = reAssignment.Match(a_text, nStart);
            }

            // The patterns are rebuilt to require the same heading variable and the same response
            // id as found before. Unlike the first response pattern, this one demands the %br( )%
            // wrapper, so an empty sNum only matches StandardResponse("%br()%").
            reNextAdd1 = new Regex(sVar + @"\s*\+=\s*", RegexOptions.CultureInvariant);
            reNextAdd2 = new Regex(sVar + @"\s*=\s*" + sVar + @"\s*\+\s*", RegexOptions.CultureInvariant);
            reResponse1 = new Regex(@"StandardResponse\s*\(\s*""\%br\(" + sNum + @"\)\%""\s*\)\s*;?\s*", RegexOptions.CultureInvariant);

            // Only when the second run of assignments was present must a further addition of the
            // same response follow it.
            if (bSomeAssignedUsed)
            {
                ma = reNextAdd1.Match(a_text, nStart);

                if (!ma.Success || ma.Index != nStart)
                {
                    ma = reNextAdd2.Match(a_text, nStart);
                    if (!ma.Success || ma.Index != nStart)
                    {
                        return nStart;
                    }
                }

                nStart += ma.Length;
                tmp = reResponse1.Match(a_text, nStart);
                if (!tmp.Success || tmp.Index != nStart)
                {
                    return nStart;
                }

                nStart += tmp.Length;
            }
            // ******************************* 3 step *************************
            Regex reTag3Een = new Regex(@"(var)?\s*(?<name>[a-zA-Z0-9_]+)\s*=\s*xml\s*\.\s*selectNodes\s*\(\s*", RegexOptions.CultureInvariant);
            // reTag31 takes a single "//TAG" path. reTag32 takes the union of LT and LF paths, and
            // lists built from it are mapped to TN.
            Regex reTag31 = new Regex(
                @"""//(\%pr\()?(?<tag>[a-zA-Z0-9]+)(\)\%)?""\s*\)\s*;?\s*",
                RegexOptions.CultureInvariant);
            Regex reTag32 = new Regex(
                @"""//(\%br\()?LT(\)\%)?\|//(\%br\()?LF(\)\%)?""\s*\)\s*;?\s*",
                RegexOptions.CultureInvariant);
            // Zero list declarations are allowed. tags then stays empty, and only the
            // item/selectSingleNode form can define columns inside the loop.
            ma = reTag3Een.Match(a_text, nStart);
            while (ma.Success && ma.Index == nStart)
            {
                if (ma.Index != nStart)
                {
                    return nStart;
                }
                nStart = ma.Index + ma.Length;
                tmp = reTag32.Match(a_text, nStart);

                if (tmp.Success && tmp.Index == nStart)
                {
                    tags.Add(ma.Groups["name"].Value, "TN");
                }
                else
                {
                    tmp = reTag31.Match(a_text, nStart);
                    if (!tmp.Success || tmp.Index != nStart)
                    {
                        return nStart;
                    }
                    // A list variable declared twice makes Add throw.
                    tags.Add(ma.Groups["name"].Value, tmp.Groups["tag"].Value);
                }

                nStart = nStart + tmp.Length;
                ma = reTag3Een.Match(a_text, nStart);
            }
            // ******************************* 4 step *************************
            Regex reFor0Een = new Regex(
                @"for\s*\(\s*var\s+(?<name1>[a-zA-Z0-9_]+)\s*=" +
                @"\s*0\s*;\s*(?<name2>[a-zA-Z0-9_]+)" +
                @"\s*<\s*(?<list>[a-zA-Z0-9_]+)\s*.\s*length" +
                @"\s*;\s*(?<name3>[a-zA-Z0-9_]+)\+\+\s*\)\s*\{\s*",
                RegexOptions.CultureInvariant);
            string sHighIndexVar, sListVar;
            ma = reFor0Een.Match(a_text, nStart);
            // The loop counter must be one name in the initialiser, the condition and the
            // increment, and the loop must start at 0.
            if (!ma.Success || ma.Index != nStart
                || string.Compare(ma.Groups["name1"].Value, ma.Groups["name2"].Value) != 0
                || string.Compare(ma.Groups["name1"].Value, ma.Groups["name3"].Value) != 0)
            {
                return nStart;
            }
            sListVar = ma.Groups["list"].Value;
            sHighIndexVar = ma.Groups["name1"].Value;
            nStart += ma.Length;

            // Matches a value read through a list variable called with the loop counter. For
            // example, with tags["tl"] = "TN" and counter i, SetParam("%pr(X)%",
            // get_string(tl(i)).substr(0,5), 2); records columnTags["X"] = "TN". The substr call
            // is required, and its arguments must contain no spaces.
            Regex reForAssignment01 = new Regex(
                @"get_(real|string)\s*\((?<name>[a-zA-Z0-9_]+)\s*\(\s*" + sHighIndexVar + @"\s*\)\s*\)\s*" +
                @"(\.\s*substr\s*\(\d+,\d+\)\s*),\s*\d+\)\s*;?\s*",
                RegexOptions.CultureInvariant);
            // Matches a value read from the item of the loop's own list by a relative child tag.
            // That tag id is recorded directly as the column's parameter.
            Regex reForAssignment02 = new Regex(
                @"get_(real|string)\s*\(" + sListVar + @"\s*\.\s*item\s*" +
                @"\(\s*" + sHighIndexVar + @"\s*\)\s*\.\s*selectSingleNode\s*" +
                @"\(""\./(\%pr\()?(?<id>[a-zA-Z0-9]+)(\)\%)?""\)\s*\)\s*" +
                @"(\.\s*substr\s*\(\d+,\d+\)\s*),\s*\d+\)\s*;?\s*",
                RegexOptions.CultureInvariant);

            ma = reAssignment.Match(a_text, nStart);
            // Each assignment in the loop body maps one id to a source parameter. If neither form
            // matches, recognition stops.
            while (ma.Success && ma.Index == nStart)
            {
                nStart = nStart + ma.Length;
                tmp = reForAssignment02.Match(a_text, nStart);
                if (tmp.Success && tmp.Index == nStart)
                {
                    columnTags.Add(ma.Groups["id"].Value, tmp.Groups["id"].Value);
                }
                else
                {
                    tmp = reForAssignment01.Match(a_text, nStart);
                    if (!tmp.Success || tmp.Index != nStart || !tags.ContainsKey(tmp.Groups["name"].Value))
                    {
                        return nStart;
                    }
                    columnTags.Add(ma.Groups["id"].Value, tags[tmp.Groups["name"].Value]);
                }
                nStart = nStart + tmp.Length;
                ma = reAssignment.Match(a_text, nStart);
            }

            // After the column assignments, the heading must be extended once more with the same
            // response.
            ma = reNextAdd1.Match(a_text, nStart);
            if (!ma.Success || ma.Index != nStart)
            {
                ma = reNextAdd2.Match(a_text, nStart);
                if (!ma.Success || ma.Index != nStart)
                {
                    return nStart;
                }
            }

            nStart += ma.Length;
            tmp = reResponse1.Match(a_text, nStart);
            if (!tmp.Success || tmp.Index != nStart)
            {
                return nStart;
            }
            nStart += tmp.Length;
            // The closing brace of the for loop must follow at once. The length check keeps the
            // index inside the string when the script ends here.
            if (a_text.Length > nStart && a_text[nStart] == '}')
            {
                nStart += 1;
            }
            else
            {
                return nStart;
            }
            domCommandBase cmd = null;
            // An empty response id means the command is found through the function that encloses
            // the block.
            if (string.IsNullOrWhiteSpace(sNum))
            {
                // LastIndexOf searches backward, so this finds the nearest "function" starting at
                // or before the block.
                int nFuncStart = a_text.LastIndexOf("function", nCandidatePtr);
                Regex funcName = new Regex(@"function\s+([a-zA-Z0-9_]+)", RegexOptions.CultureInvariant);
                // Match.Empty never succeeds, so a missing keyword falls through to the early
                // return.
                ma = nFuncStart < 0 ? Match.Empty : funcName.Match(a_text, nFuncStart);
                if (ma.Success && ma.Index == nFuncStart)
                {
                    string sFuncName = ma.Groups[1].Value;
                    // The first command in Values order whose Advanced text equals the function
                    // name is taken.
                    foreach (domCommandBase c in this.m_optfile.Commands.Values)
                    {
                        if (string.Compare(c.Advanced, sFuncName) == 0)
                        {
                            cmd = c;
                            break;
                        }
                    }
                }
                else
                {
                    return nStart;
                }
            }
            else
            {
                if (!this.m_optfile.Commands.ContainsKey(sNum))
                {
                    return nStart;
                }
                cmd = this.m_optfile.Commands[sNum];
            }
            if (cmd == null)
            {
                return nStart;
            }
            // The table is registered with Tables only further down, so each early return below
            // leaves it out of the optfile's tables.
            domTable dtable = domFactory<domTableFactory>.Instance.CreateTable(domGuid.Create(), this.m_optfile.Tables.CorrectUserName("Auto Generated Table"), eTableType.Tool);
            dtable.OutputHeading = false;
            dtable.VerticalSeparator = string.Empty;
            // Only the first block of the command is copied.
            domBlock blk = cmd.Blocks[0];
            int nCurrentBlockItemIndex = 0;
            if (nCurrentBlockItemIndex >= blk.Count)
            {
                return nStart;
            }
            // A leading block number item is skipped. The text item after it, if any, becomes the
            // table's CommentStart.
            if (nCurrentBlockItemIndex < blk.Count && blk[nCurrentBlockItemIndex].IsBlockNumber)
            {
                nCurrentBlockItemIndex++;
            }
            if (nCurrentBlockItemIndex < blk.Count && blk[nCurrentBlockItemIndex].IsText)
            {
                dtable.CommentStart = (blk[nCurrentBlockItemIndex] as domBlockItemText).Text;
                nCurrentBlockItemIndex++;
            }
            // Each remaining item becomes at most one column, in block order.
            for (; nCurrentBlockItemIndex < blk.Count; nCurrentBlockItemIndex++)
            {
                domColumn col = null;
                string sId;
                domBlockItemParameter param = blk[nCurrentBlockItemIndex] as domBlockItemParameter;
                if (param != null)
                {
                    sId = param.Reference.Id;
                    // A parameter item must have been set as a constant in step 1, be mapped
                    // inside the loop, and map to an existing parameter. Otherwise the whole
                    // recognition is dropped. The column shows the loop-read parameter, not the
                    // constant.
                    if (assigned.ContainsKey(sId) && columnTags.ContainsKey(sId) && this.m_optfile.Parameters.ContainsKey(columnTags[sId]))
                    {
                        col = domFactory<domBlockListFactory>.Instance.CreateColumn(this.m_optfile.Parameters[columnTags[sId]]);
                    }
                    else
                    {
                        return nStart;
                    }
                }
                else
                {
                    domBlockItemText txt = blk[nCurrentBlockItemIndex] as domBlockItemText;
                    if (txt != null)
                    {
                        // Text in the last position becomes CommentEnd. Text elsewhere becomes a
                        // column holding that text as a quoted string expression with an empty
                        // caption. Items of other kinds add no column.
                        if (nCurrentBlockItemIndex == blk.Count - 1)
                        {
                            dtable.CommentEnd = txt.Text;
                        }
                        else
                        {
                            col = new domColumn();
                            col.ValueHolder = new domColumnValueHolderExpression("\"" + txt.Text + "\"", this.m_optfile.Parameters, this.m_optfile.Commands);
                            col.Caption = string.Empty;
                        }
                    }
                }
                if (col != null)
                {
                    dtable.Columns.Add(col);
                }
            }
            this.m_optfile.Tables.Add(dtable);
            // The generated table is wrapped in a table block inside a new, active user command,
            // and the script will refer to that command.
            domBlockTable blkTable = new domBlockTable();
            blkTable.Reference = dtable;

            domCommandUser usr = domFactory<domCommandFactory>.Instance.CreateCommandUser(domGuid.Create(), this.m_optfile.Commands.CorrectUserName("Auto Generated Command"));
            usr.State = eCommandState.Active;
            usr.Blocks.Add(blkTable);
            this.m_optfile.Commands.Add(usr);
            string sNew = "StandardResponse(\"%br(" + usr.Id + ")%\");";
            // The declaration form is kept. For example, sVar "tb__HEAD" with bFirstAssigned
            // yields var tb__HEAD = StandardResponse("%br(<new id>)%");.
            if (bFirstAssigned)
            {
                sNew = "var " + sVar + " = " + sNew;
            }
            else
            {
                sNew = sVar + " += " + sNew;

            }

            // The start argument simplifies to nCandidatePtr, so the span from nCandidatePtr up to
            // the closing brace is replaced. For example, nCandidatePtr 100 and nStart 640 remove
            // 540 characters and insert sNew at 100.
            a_text = a_text.Remove(nStart - (nStart - nCandidatePtr), nStart - nCandidatePtr).Insert(nStart - (nStart - nCandidatePtr), sNew);
            // Helpers that the removed block called may now be unused. Their removal moves
            // nCandidatePtr back when they lay before it.
            FixScriptRemoveGet(@"get_real", ref nCandidatePtr, ref a_text);
            FixScriptRemoveGet(@"get_string", ref nCandidatePtr, ref a_text);
            // Points just past the inserted statement.
            return (nCandidatePtr + sNew.Length);
        }

        /// <summary>
        /// Deletes the helper function name when the script holds that name exactly once, which
        /// then can only be its declaration, and only when the body has the exact null-check shape.
        /// The positive value a_pos is shifted by the removed length when the helper lay before it.
        /// </summary>
        private void FixScriptRemoveGet(string name, ref int a_pos, ref string script)
        {

            // The name must have a non-word character on both sides. An occurrence at the very
            // start or end of the script is therefore not counted.
            Regex firstmk = new Regex(@"[^\w\d_]" + name + @"[^\w\d_]", RegexOptions.CultureInvariant);
            Match match = firstmk.Match(script);
            if (!match.Success)
            {
                return;
            }
            // A second occurrence means the helper is still referenced, so it is kept.
            match = firstmk.Match(script, match.Index + match.Length);
            if (match.Success)
            {
                return;
            }

            // The helper must take exactly one parameter. The header match eats the whitespace
            // that follows it.
            Regex secondmk = new Regex(@"function\s+" + name + @"\s*\((?<name>[\w\d_]+)\)\s*", RegexOptions.CultureInvariant);
            Match match2 = secondmk.Match(script);
            if (!match2.Success)
            {
                return;
            }
            // The body must be exactly: { if (p != null) { return p.nodeTypedValue.toString(); }
            // else { return ""; } }, with free whitespace.
            Regex thirdmk = new Regex(@"\{\s*if\s*\(\s*" + match2.Groups["name"] + @"\s*\!=\s*null\s*\)\s*\{\s*return\s*" + match2.Groups["name"] + @"\s*\.\s*nodeTypedValue\s*\.\s*toString\s*\(\s*\)\s*;\s*\}\s*else\s*\{\s*return\s*""""\s*;\s*\}\s*\}", RegexOptions.CultureInvariant);
            Match match3 = thirdmk.Match(script, match2.Index + match2.Length);
            // The body has to begin right where the header ends.
            if (match3.Success && match3.Index == match2.Index + match2.Length)
            {
                script = script.Remove(match2.Index, match2.Length + match3.Length);
                // Shifts a_pos only when the function starts before it. For example, a function at
                // 20 with total length 120 moves a_pos from 300 to 180.
                if (match2.Index < a_pos)
                {
                    a_pos -= (match2.Length + match3.Length);
                }
            }

        }

        /// <summary>
        /// Assigning UiText to itself runs the property setter on the current text. Any effect
        /// comes from that setter.
        /// </summary>
        protected virtual void FixScriptUnreplacedNames()
        {
            // fixing the script
            this.m_optfile.Script.UiText = m_optfile.Script.UiText;
        }


        /// <summary>
        /// Every match becomes a GetCoordinate call with index 1, and rounding falls back to false
        /// when the group is empty. For example, an id X with no rounding gives
        /// GetCoordinate("%pr(X)%", 1, false).
        /// </summary>
        protected virtual string TranslateGetParamOfModelCoordinates(string a_sExpression)
        {
            // Replace GetParam(SpecialParam) -> GetCoordinate(Param, Index, Rounding)
            return s_reGetParamModelCoordinate.Replace(a_sExpression, m => @"GetCoordinate(""%pr(" + m.Groups["id"].Value + @")%"", 1, " +
                (string.IsNullOrEmpty(m.Groups["rounding"].Value) ? "false" : m.Groups["rounding"].Value) + ")");
        }

        protected virtual string ReplaceCycles(string a_sExpression)
        {
            // Whitespace around the dot is allowed. For example, "Drilling . HelicalExpansion"
            // becomes "Cycle.HelicalExpansion".
            Regex rHeWithNewName = new Regex(@"Drilling\s*\.\s*HelicalExpansion", RegexOptions.CultureInvariant);
            string aWorkCode = rHeWithNewName.Replace(a_sExpression, m => "Cycle.HelicalExpansion");
            Regex rThreWithNewName = new Regex(@"Drilling\s*\.\s*ThreadingExpansion", RegexOptions.CultureInvariant);
            aWorkCode = rThreWithNewName.Replace(aWorkCode, m => "Cycle.ThreadingExpansion");

            return aWorkCode;
        }

        /// <summary>
        /// React on change in Advanced / Drilling Options / Helical and threading expansion 
        /// </summary>
        protected virtual void FixScriptDrillingOptions()
        {
            // Works on the script's Text property, not on UiText.
            this.m_optfile.Script.Text = ReplaceCycles(this.m_optfile.Script.Text);
        }

        protected virtual string TranslateAxisMode(string a_sExpression)
        {
            // The flag is OR-ed, so once any translated expression has changed, it stays set for
            // later calls.
            string result = s_reGetParamAxisMode.Replace(a_sExpression, m => @"GetAxisMode62(""%pr(" + m.Groups["id"].Value + @")%"")");
            m_bAxisModeScriptletRequired |= !result.Equals(a_sExpression);
            return result;
        }

        protected void FixScriptAxisMode()
        {
            // Appends the scriptlet for the script's language whenever the flag is set. Each call
            // appends another copy.
            if (m_bAxisModeScriptletRequired)
            {
                m_optfile.Script.Text += GetScriptlet(Properties.Resources.ScriptletGetAxisMode62, this.m_optfile.Script.Language);
            }
        }

        protected virtual string TranslateMoveType(string a_sExpression)
        {
            // Like TranslateAxisMode, this sets a flag that both FixScriptMoveType and
            // FixRRStartEndCommands read.
            string result = s_reMoveType.Replace(a_sExpression, m => @"GetMoveType65(""%pr(" + m.Groups["id"].Value + @")%"")");
            m_bMoveTypeScriptletRequired |= !result.Equals(a_sExpression);
            return result;
        }

        protected void FixScriptMoveType()
        {
            if (m_bMoveTypeScriptletRequired)
            {
                m_optfile.Script.Text += GetScriptlet(Properties.Resources.ScriptletGetMoveType65, this.m_optfile.Script.Language);
            }
        }

        protected virtual void FixRRStartEndCommands()
        {
            // The retract-and-reconfigure start and end commands are added only when a move-type
            // expression was translated.
            if (!m_bMoveTypeScriptletRequired)
            {
                return;
            }

            AddCommandScriptlet("RRS", Veltelio.Postprocessor.Dom.Optfile.Properties.Resources.ScriptletRetractAndReconfigureStart65, "RetractAndReconfigureStart65");
            AddCommandScriptlet("RRE", Veltelio.Postprocessor.Dom.Optfile.Properties.Resources.ScriptletRetractAndReconfigureEnd65, "RetractAndReconfigureEnd65");

            // Both commands are looked up by id right after AddCommandScriptlet and are set
            // active.
            m_optfile.Commands["RRS"].State = eCommandState.Active;
            m_optfile.Commands["RRE"].State = eCommandState.Active;
        }

        protected virtual string TranslateFeedRateType(string a_sExpression)
        {
            // Same scheme as TranslateAxisMode. The flag is read by FixScriptFeedRateType.
            string result = s_reFeedRateType.Replace(a_sExpression, m => @"GetFeedRateType62(""%pr(" + m.Groups["id"].Value + @")%"")");
            m_bFeedRateTypeScriptletRequired |= !result.Equals(a_sExpression);
            return result;
        }

        protected void FixScriptFeedRateType()
        {
            if (m_bFeedRateTypeScriptletRequired)
            {
                m_optfile.Script.Text += GetScriptlet(Properties.Resources.ScriptletGetFeedRateType62, this.m_optfile.Script.Language);
            }
        }

        protected void FixScriptResetMachineCoordinates()
        {
            // Removes every empty-argument call, together with its optional semicolon, from the
            // whole script text.
            Regex rMC = new Regex(@"ResetMachineCoordinates\s*\(\s*\)\s*;?", RegexOptions.CultureInvariant);

            this.m_optfile.Script.Text = rMC.Replace(this.m_optfile.Script.Text, "");
        }

        protected string ReplaceScriptStateComparison(string a_sScript, string a_sId, string a_sOld, string a_sNew)
        {
            // a_sId and a_sOld go into the pattern unescaped, so they must not contain regex
            // metacharacters. Only the form call == "literal" or call != "literal" matches, not
            // the reversed order.
            Regex regex = new Regex(@"(GetParamPrevValue|GetParam)\s*\(\s*""\%pr\(" + a_sId + @"\)\%""\s*\)\s*(\=\=|\!\=)\s*""" + a_sOld + @"""",
                                             RegexOptions.CultureInvariant);

            // Only the quoted literal inside each matched comparison changes. For example,
            // GetParam("%pr(S)%") == "On" with old On and new Active becomes GetParam("%pr(S)%")
            // == "Active".
            string result = regex.Replace(a_sScript, a_match => a_match.Value.Replace("\"" + a_sOld + "\"", "\"" + a_sNew + "\""));

            return result;
        }
        #endregion Methods

        #region IOptfileReader Members
        public void PostLoadCommand(string a_sOriginalId, domCommandBase a_command)
        {
        }

        /// <summary>
        /// Runs before the optfile content is loaded and always returns true. The command and
        /// runtime-event ids used below are indexed directly, so they are expected to exist.
        /// </summary>
        public virtual bool PreLoad()
        {
            // 62115 axes parameters contains axis id in their OutParam attribute.
            // should be reseted on optfile load, 
            // because on import axesConfiguration should be filled from kinematics, not OutParams
            foreach (domParameterAxis axis in this.m_optfile.Parameters.Axes)
            {
                axis.Axis = null;
            }

            if (!m_isLoadingClipboard)
            {
                // 82107 Clipboard add XML should always be "Automatic"
                m_optfile.General.AccessToXml = eAccessToXml.Automatic;
                // Sets runtime event 0655 to warning level on every non-clipboard load.
                m_optfile.RunTimeEvents["0655"].Level = domRunTimeEvent.ValueToWarningLevel(eRuntimeEventValue.Warning);

                // set right state for commands with restriction
                // 3.018b-053. It was mistake in the previous loader and it was not fixed.
                // Now this is fixed and SY use restriction parameter, so need to reset it to default value
                RemoveDisallowedState(m_optfile.Commands["SY"]);
                // Every drilling command is reset the same way as SY.
                foreach (domCommandBase command in m_optfile.Commands.Find((a_cmd) => a_cmd.Category == eCommandCategory.Drilling))
                {
                    RemoveDisallowedState(command);
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the command inactive and clears its disallowed message.
        /// </summary>
        private static void RemoveDisallowedState(domCommandBase a_cmd)
        {
            a_cmd.State = eCommandState.Inactive;
            a_cmd.DisallowedMessage = string.Empty;
        }

        public bool PreLoadBlockItemNestedCommand(string a_id)
        {
            // A nested command is loaded unless its id is listed as an ignored obsolete command.
            return !this.m_obsoleteCommands.IsIgnored(a_id);
        }

        public virtual bool PreLoadBlockItemParameter(string a_id)
        {
            return !this.m_obsoleteParameters.IsIgnored(a_id);
        }

        public bool PreLoadBlockItemStructure(string a_id)
        {
            // Only ids in GUID form are checked. An unknown GUID produces a warning that names the
            // command and the position, and the item is skipped. Other ids are always accepted.
            if (IsGuidId(a_id) && !this.m_optfile.Structures.ContainsKey(a_id))
            {
                this.SendWarning(string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.sCorruptBlockItemWarning,
                    Veltelio.Postprocessor.CommonResources.Properties.Strings.sStructure.ToLowerInvariant(),
                    a_id, this.m_loadedCommand.Name, GetPositionOfWrongBlockItem()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports block:item for a block about to be added. With no items this is 1:1, otherwise
        /// the next block with item 1, so 3 blocks give "4:1".
        /// </summary>
        protected string GetPositionOfWrongBlock()
        {
            if (m_loadedCommand.Blocks.Items.Count == 0)
            {
                return "1:1";
            }
            return string.Format("{0}:1", this.m_loadedCommand.Blocks.Count + 1);
        }

        /// <summary>
        /// Uses the Position2D of the last item in the last block, which is the item loaded just
        /// before the faulty one.
        /// </summary>
        protected string GetPositionOfWrongBlockItem()
        {
            if (m_loadedCommand.Blocks.Items.Count == 0)
            {
                return "1:1";
            }
            domBlock block = m_loadedCommand.Blocks[m_loadedCommand.Blocks.Count - 1];
            return block.Items[block.Items.Count - 1].Position2D;
        }

        public bool PreLoadBlockItemText()
        {
            return true; //Don't skip this text item
        }

        public virtual bool PreLoadConfigMultiaxis(XmlNode a_root)
        {
            // The zero-tool-length attribute is stored as raw text for later use.
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics");
            m_zeroToolLength = node.GetAttribute("value");

            node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");
            // Constant surface speed is on only when the calculation attribute is exactly "1".
            m_optfile.Multiaxis.UseConstantSurfaceSpeed = node.GetAttribute("calculation") == "1";

            return true;
        }

        public virtual bool PreLoadParams()
        {
            // A clipboard load makes every non-axis parameter writable and leaves the axis
            // parameters' flag unchanged. A file load makes every parameter writable.
            if (m_isLoadingClipboard)
            {
                foreach (domParameterBase param in m_optfile.Parameters.Values)
                {
                    if (!param.IsAxis)
                    {
                        param.IsReadOnly = false;
                    }
                }
            }
            else
            {
                foreach (domParameterBase param in m_optfile.Parameters.Values)
                {
                    param.IsReadOnly = false;
                }
            }

            return true;
        }

        public bool PreLoadScript()
        {
            return true;
        }

        public bool PreLoadCommand(string a_id)
        {
            // A command is skipped when its id is ignored as obsolete or already appears in
            // m_loadedCommands.
            if (this.m_obsoleteCommands.IsIgnored(a_id))
            {
                return false;
            }
            if (this.m_loadedCommands.Contains(a_id))
            {
                return false;
            }

            return true;
        }

        public bool PreLoadParameter(string a_id)
        {
            if (this.m_obsoleteParameters.IsIgnored(a_id))
            {
                return false;
            }

            return true;
        }

        public System.Xml.XmlElement SelectCommandNode(string a_id)
        {
            // An XPath union finds either a user-command or a command element with this id. The id
            // is placed between single quotes.
            return SelectNode(m_commandsNode, "pmp:user-command[@id = '" + a_id + "'] | pmp:command[@id = '" + a_id + "']");
        }

        #endregion IOptfileReader Members

        #region OnValidateSchema method
        /// <summary>
        /// Handler for validation event
        /// </summary>
        /// <param name="a_sender">sender</param>
        /// <param name="e">event parameters</param>
        protected void OnValidateSchema(object a_sender, ValidationEventArgs e)
        {
            // Severity is not checked, so every schema warning as well as every error ends
            // validation with an exception carrying the message.
            throw new Exception(e.Message);
        }
        #endregion OnValidateSchema method
    }
}
