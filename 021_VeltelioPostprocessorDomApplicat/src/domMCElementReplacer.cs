/*
 * Turns a request to swap one element (parameter, command, text, function, structure or table) for
 * another into a queue of modification commands plus a list of the places found. The Parameters
 * setter unpacks a five-slot argument list, picks a visitor by the context in slot 3, and hands it
 * to the acceptor in slot 2, which walks the element tree and calls the visitor's hooks. Each
 * visitor compares the nodes it cares about with its target. On a match it adds the node to the
 * shared result list and appends a clone of a named prototype command, filled with the new value,
 * to the shared sequence. The visitors read nodes only through read-only interfaces, so every edit
 * is expressed as a queued command, in the order the nodes were visited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Compound modification command whose sub-commands are produced by a tree walk when Parameters
    /// is assigned, instead of being supplied directly.
    /// </summary>
    public class domMCElementReplacer : domMCCompoundBase
    {
        /// <summary>
        /// Prototype commands looked up by name, such as "script text" or "column value". Visitors
        /// always clone a prototype before filling it, so the prototypes themselves are never given
        /// parameters.
        /// </summary>
        public IMapList<IModificationCommand> m_mcPrototypes;

        /// <summary>
        /// The prototype map is stored as given and shared with every visitor this instance
        /// creates.
        /// </summary>
        public domMCElementReplacer(string a_sId, IMapList<IModificationCommand> a_mcPrototypes)
            : base(a_sId)
        {
            m_mcPrototypes = a_mcPrototypes;
        }

        /// <summary>
        /// Setter only. Expects value[0] = target, value[1] = replacement, value[2] = acceptor to
        /// walk, value[3] = eContext choosing the element kind, value[4] = result list for found
        /// places. Target and replacement must be the kind named by the context. An eContext value
        /// with no case here produces no commands.
        /// </summary>
        public override IList Parameters
        {
            set
            {
                // The acceptor is the root of the walk; the visitor sees only what lies beneath
                // it.
                IAcceptor<IOptfileVisitor> acceptor = value[2] as IAcceptor<IOptfileVisitor>;
                domFindResultList targetList = value[4] as domFindResultList;
                // Unboxing cast, so value[3] must hold an eContext value, not another numeric
                // type.
                switch ((eContext)value[3])
                {
                    // Parameters are found in block items, value holders, condition expressions,
                    // column values and scripts, so this visitor overrides the most hooks.
                    case eContext.Parameter:
                        domParameterBase target = value[0] as domParameterBase;
                        domParameterBase replacement = value[1] as domParameterBase;
                        // m_mcSequence comes from the base class; every visitor appends to it, so
                        // the commands made here join any already in the sequence.
                        domMCReplaceVisitorBase visitorPar = new domMCReplaceParameterVisitor(target, replacement,
                                                                                               m_mcPrototypes,
                                                                                               m_mcSequence, targetList);
                        acceptor.Accept(visitorPar);
                        break;
                        
                    // Commands are replaced in nested-command block items and in %b(...)% script
                    // tokens.
                    case eContext.Command:
                        domCommandBase cmd_t = value[0] as domCommandBase;
                        domCommandBase cmd_r = value[1] as domCommandBase;
                        domMCReplaceVisitorBase visitorCmd = new domMCReplaceCommandVisitor(cmd_t, cmd_r, m_mcPrototypes,
                                                                                            m_mcSequence, targetList);
                        acceptor.Accept(visitorCmd);
                        break;
                        
                    case eContext.Text:
                        domText text_t = value[0] as domText;
                        domText text_r = value[1] as domText;
                        domMCReplaceVisitorBase visitorText = new domMCReplaceTextVisitor(text_t, text_r, m_mcPrototypes,
                                                                                          m_mcSequence, targetList);
                        acceptor.Accept(visitorText);
                        break;
                        
                    // The Script context is handled by the function visitor, which matches
                    // functions by name in commands' Advanced value and in function value holders.
                    case eContext.Script:
                        domFunction functionTarget = value[0] as domFunction;
                        domFunction functionReplacement = value[1] as domFunction;
                        domMCReplaceVisitorBase visitorFunction =
                            new domMCReplaceFunctionVisitor(functionTarget, functionReplacement, m_mcPrototypes,
                                                            m_mcSequence, targetList);
                        acceptor.Accept(visitorFunction);
                        break;
                        
                    // Structures are matched only as references of structure block items.
                    case eContext.Structure:
                        domStructure structureTarget = value[0] as domStructure;
                        domStructure structureReplacement = value[1] as domStructure;
                        domMCReplaceVisitorBase visitorStructure =
                            new domMCReplaceStructureVisitor(structureTarget, structureReplacement, m_mcPrototypes,
                                                             m_mcSequence, targetList);
                        acceptor.Accept(visitorStructure);
                        break;
                        
                    // Tables are matched only as references of table block items.
                    case eContext.Table:
                        domTable tableTarget = value[0] as domTable;
                        domTable tableReplacement = value[1] as domTable;
                        domMCReplaceVisitorBase visitorTable = new domMCReplaceTableVisitor(tableTarget, tableReplacement,
                                                                                            m_mcPrototypes, m_mcSequence,
                                                                                            targetList);
                        acceptor.Accept(visitorTable);
                        break;
                }
            }
        }

        /// <summary>
        /// Shared base for the replace visitors. It holds the prototype map, the output sequence
        /// and the result list, and supplies the script text rewrite used by the parameter and
        /// command visitors.
        /// </summary>
        public class domMCReplaceVisitorBase : domOptfileVisitor
        {
            #region Constructors

            /// <summary>
            /// All three references are stored, not copied, so results and commands land in the
            /// caller's collections.
            /// </summary>
            public domMCReplaceVisitorBase(IMapList<IModificationCommand> a_mcPrototypes,
                                           IList<IModificationCommand> a_mcSequence,
                                           domFindResultList a_resList)
            {
                m_mcPrototypes = a_mcPrototypes;
                m_mcSequence = a_mcSequence;
                m_resList = a_resList;
            }

            #endregion

            #region Overrides of OptfileVisitor

            /// <summary>
            /// Every start hook in this region returns true, so no list, command, block, table,
            /// column or structure is refused. Subclasses override only the hooks for the nodes
            /// they match.
            /// </summary>
            public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
            {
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

            public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
            {
                return true;
            }

            public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
            {
                return true;
            }

            public override bool VisitBlockStart(IBlockRO a_block)
            {
                return true;
            }

            public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
            {
                return true;
            }

            public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
            {
                return true;
            }

            public override bool VisitTableStart(ITableRO a_table)
            {
                return true;
            }

            public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
            {
                return true;
            }

            public override bool VisitColumnStart(IColumnRO a_item)
            {
                return true;
            }

            public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
            {
                return true;
            }

            public override bool VisitStructureStart(IStructureRO a_struct)
            {
                return true;
            }

            #endregion

            /// <summary>
            /// Replaces every occurrence of a_oldString in the script text. It records one result
            /// per occurrence and queues a single "script text" command holding the whole rewritten
            /// text. Example: text "a %p(X)% b %p(X)%", old "%p(X)%" (6 chars), new "%p(Y1)%" (7
            /// chars). The first match at 2 becomes "a %p(Y1)% b %p(X)%" and records range [2, 9].
            /// The search resumes at 9 and finds 12, which records [12, 19]. The search from 19
            /// finds nothing.
            /// </summary>
            protected void ReplaceScript(IScriptRO a_script, String a_oldString, String a_newString)
            {
                String scriptString = a_script.UiText;
                int index = scriptString.IndexOf(a_oldString);
                if (index >= 0)
                {
                    do
                    {
                        // Remove then Insert at the same index swaps the match in place. Later
                        // indices shift by the length difference, which the next search start
                        // accounts for.
                        scriptString = scriptString.Remove(index, a_oldString.Length);
                        scriptString = scriptString.Insert(index, a_newString);
                        // The recorded range covers the inserted text in the edited string, not
                        // the original position of the old text.
                        m_resList.Add(new domFindTextInfo(a_script, a_oldString,
                                                          new[]{index, index + a_newString.Length}));
                        // Searching from the end of the inserted text means a replacement that
                        // contains the old text is not matched again.
                        index = scriptString.IndexOf(a_oldString, index + a_newString.Length);
                    } while (index >= 0);
                }

                // A command is queued only when the text actually changed. If old and new strings
                // are equal, results are still recorded but no command is added.
                if (String.Compare(scriptString, a_script.UiText) != 0)
                {
                    IModificationCommand mcScript =
                        m_mcPrototypes["script text"].Clone() as IModificationCommand;
                    // The command receives the complete new script text, not the individual edits.
                    mcScript.Parameters = new Object[] {scriptString};
                    m_mcSequence.Add(mcScript);
                }
            }

            #region Variables

            /// <summary>
            /// Shared with the owning replacer; visitors read prototypes from it and never add to
            /// it.
            /// </summary>
            protected IMapList<IModificationCommand> m_mcPrototypes;
            /// <summary>
            /// Output queue; commands are appended in visit order and never removed here.
            /// </summary>
            protected IList<IModificationCommand> m_mcSequence;
            /// <summary>
            /// Collects the nodes or text ranges where the target was found, for display alongside
            /// the queued changes.
            /// </summary>
            protected domFindResultList m_resList;

            #endregion
        }

        /// <summary>
        /// Replaces references to one parameter with another, both as direct references and inside
        /// expression and script text.
        /// </summary>
        public class domMCReplaceParameterVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceParameterVisitor(IParameterRO a_target, IParameterRO a_replacement,
                                                IMapList<IModificationCommand> a_mcPrototypes,
                                                IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            #endregion

            /// <summary>
            /// Rewrites parameter tokens inside an expression string. The token is the parameter Id
            /// wrapped in domExpressionHelper's prefix and postfix. a_objectForResultList is what
            /// gets reported as found, while a_objectForMcCommand is what the command edits, which
            /// for value holders is the holder's parent.
            /// </summary>
            protected void ReplaceParameterInExpression(Object a_objectForResultList, Object a_objectForMcCommand,
                                                        String a_expression, String a_mcName)
            {
                String target = domExpressionHelper.ParameterPrefix + m_target.Id + domExpressionHelper.ParameterPostfix;
                String replacement = domExpressionHelper.ParameterPrefix + m_replacement.Id +
                                     domExpressionHelper.ParameterPostfix;

                // A null or empty expression produces neither a result nor a command.
                if (String.IsNullOrEmpty(a_expression) || m_target.Id == replacement)
                    return;

                // Substring test, so an expression that does not contain the wrapped target Id is
                // left alone.
                if (!a_expression.Contains(target))
                    return;

                m_resList.Add(a_objectForResultList);
                // Replace changes every occurrence, yet only one result and one command are
                // produced per expression. Example: "{A}+{A}" with target A and replacement B
                // gives "{B}+{B}" as a single change, assuming braces as the wrapper.
                a_expression = a_expression.Replace(target, replacement);
                IModificationCommand mcCondition =
                    m_mcPrototypes[a_mcName].Clone() as IModificationCommand;
                // The command gets the edited object and the full rewritten expression; a_mcName
                // chooses which kind of element the prototype updates.
                mcCondition.Parameters = new[] {a_objectForMcCommand, a_expression};
                m_mcSequence.Add(mcCondition);
            }

            #region Overrides of OptfileVisitor

            /// <summary>
            /// A block item that refers to the target parameter has its reference switched. The
            /// factory prepares the value holder to use after the change, and the command carries
            /// both the current holder and the prepared one. Returns true in every case, like the
            /// base hook.
            /// </summary>
            public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
            {
                if (a_item.Reference == m_target)
                {
                    IParameterValueHolderRO valueHolder =
                        domBlockListFactory.PrepareValueHolderOnChangeParameterReference(a_item, m_target, m_replacement);
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item parameter reference"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[]
                                            {a_item, m_target, m_replacement, a_item.ValueHolder, valueHolder};
                    m_resList.Add(a_item);
                    m_mcSequence.Add(mcItem);
                }

                return true;
            }

            /// <summary>
            /// A value holder whose value is the target parameter itself is pointed at the
            /// replacement through its parent block item.
            /// </summary>
            public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
            {
                if (a_holder.Value == m_target)
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item value"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_holder.Parent, m_replacement};
                    m_resList.Add(a_holder);
                    m_mcSequence.Add(mcItem);
                }
            }

            /// <summary>
            /// Expression holders keep their text in Value, so it is converted with ToString before
            /// the token rewrite.
            /// </summary>
            public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
            {
                ReplaceParameterInExpression(a_holder, a_holder.Parent, a_holder.Value.ToString(), "block item value");
            }

            /// <summary>
            /// If and else-if markers both edit their own Expression, so the marker is both the
            /// reported object and the edited one.
            /// </summary>
            public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
            {
                ReplaceParameterInExpression(a_item, a_item, a_item.Expression, "condition marker expression");
            }

            public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
            {
                ReplaceParameterInExpression(a_item, a_item, a_item.Expression, "condition marker expression");
            }

            /// <summary>
            /// Same token rewrite as block items, but through the "column value" prototype.
            /// </summary>
            public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
            {
                ReplaceParameterInExpression(a_holder, a_holder.Parent, a_holder.Value.ToString(), "column value");
            }

            /// <summary>
            /// A column parameter holder is switched only when the replacement's TableUsage is not
            /// None. Otherwise a matching holder is neither recorded nor changed.
            /// </summary>
            public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
            {
                if (a_holder.Value == m_target)
                {
                    if (m_replacement.TableUsage != eTableUsage.None)
                    {
                        IModificationCommand mcItem =
                            m_mcPrototypes["column value"].Clone() as IModificationCommand;
                        mcItem.Parameters = new Object[] { a_holder.Parent, m_replacement };
                        m_resList.Add(a_holder);
                        m_mcSequence.Add(mcItem);
                    }
                }
            }

            /// <summary>
            /// Scripts refer to parameters by Name in the form %p(Name)%, not by the Id used in
            /// expressions. Returns false, where the base start hooks return true.
            /// </summary>
            public override bool VisitScriptStart(IScriptRO a_script)
            {
                String oldString = "%p(" + m_target.Name + ")%";
                String newString = "%p(" + m_replacement.Name + ")%";

                ReplaceScript(a_script, oldString, newString);
                return false;
            }

            #endregion

            #region Variables

            /// <summary>
            /// Compared by reference against block item references and holder values, and read for
            /// Id, Name and TableUsage.
            /// </summary>
            private IParameterRO m_target;
            private IParameterRO m_replacement;

            #endregion
        }

        /// <summary>
        /// Replaces references to one command: nested-command block items and %b(Name)% tokens in
        /// scripts.
        /// </summary>
        public class domMCReplaceCommandVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceCommandVisitor(ICommandRO a_target, ICommandRO a_replacement,
                                              IMapList<IModificationCommand> a_mcPrototypes,
                                              IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            #endregion

            #region Overrides of OptfileVisitor

            /// <summary>
            /// Same script rewrite as for parameters, using the %b(...)% token and returning false.
            /// </summary>
            public override bool VisitScriptStart(IScriptRO a_script)
            {
                String oldString = "%b(" + m_target.Name + ")%";
                String newString = "%b(" + m_replacement.Name + ")%";

                ReplaceScript(a_script, oldString, newString);
                return false;
            }

            /// <summary>
            /// Only a nested item whose Reference is the target object itself is redirected; the
            /// command takes the item and the replacement command.
            /// </summary>
            public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
            {
                if (a_item.Reference == m_target)
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item nested command reference"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_item, m_replacement};
                    m_resList.Add(a_item);
                    m_mcSequence.Add(mcItem);
                }
            }

            #endregion

            #region Variables

            private ICommandRO m_target;
            private ICommandRO m_replacement;

            #endregion
        }

        /// <summary>
        /// Replaces one function with another by name. Commands and value holders store the
        /// function name, so commands receive m_replacement.Name rather than the function object.
        /// </summary>
        public class domMCReplaceFunctionVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceFunctionVisitor(IFunctionRO a_target, IFunctionRO a_replacement,
                                               IMapList<IModificationCommand> a_mcPrototypes,
                                               IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            #endregion

            /// <summary>
            /// Shared by generic and user commands. It compares the target name with the command's
            /// Advanced value using Equals, which is case-sensitive, and queues a "command
            /// advanced" change to the replacement name.
            /// </summary>
            protected void VisitCommandBase(ICommandRO a_cmd)
            {
                if (m_target.Name.Equals(a_cmd.Advanced))
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["command advanced"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_cmd, m_replacement.Name};
                    m_resList.Add(a_cmd);
                    m_mcSequence.Add(mcItem);
                }
            }

            #region Overrides of OptfileVisitor

            /// <summary>
            /// Checks the command, then returns true, as the base hook does.
            /// </summary>
            public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
            {
                VisitCommandBase(a_cmd);
                return true;
            }

            public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
            {
                VisitCommandBase(a_cmd);
                return true;
            }

            /// <summary>
            /// The holder's Value is converted with ToString and compared exactly with the target
            /// name; on a match the parent block item receives the replacement name.
            /// </summary>
            public override void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
            {
                if (m_target.Name.Equals(a_holder.Value.ToString()))
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item value"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_holder.Parent, m_replacement.Name};
                    m_resList.Add(a_holder);
                    m_mcSequence.Add(mcItem);
                }
            }

            /// <summary>
            /// Same name match as for block item holders, but through the "column value" prototype.
            /// </summary>
            public override void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
            {
                if (m_target.Name.Equals(a_holder.Value.ToString()))
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["column value"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] { a_holder.Parent, m_replacement.Name };
                    m_resList.Add(a_holder);
                    m_mcSequence.Add(mcItem);
                }
            }

            #endregion

            #region Variables

            private IFunctionRO m_target;
            private IFunctionRO m_replacement;

            #endregion
        }

        /// <summary>
        /// Redirects table block items that refer to the target table to the replacement table.
        /// </summary>
        public class domMCReplaceTableVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceTableVisitor(ITableRO a_target, ITableRO a_replacement,
                                            IMapList<IModificationCommand> a_mcPrototypes,
                                            IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            #endregion

            #region Overrides of OptfileVisitor

            /// <summary>
            /// Matches only when the item's Reference is the target itself; the command takes the
            /// item and the replacement table.
            /// </summary>
            public override void VisitBlockTable(IBlockTableRO a_item)
            {
                if (m_target == a_item.Reference)
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item table reference"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_item, m_replacement};
                    m_resList.Add(a_item);
                    m_mcSequence.Add(mcItem);
                }
            }

            #endregion

            #region Variables

            private ITableRO m_target;
            private ITableRO m_replacement;

            #endregion
        }

        /// <summary>
        /// Redirects structure block items that refer to the target structure to the replacement
        /// structure.
        /// </summary>
        public class domMCReplaceStructureVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceStructureVisitor(IStructureRO a_target, IStructureRO a_replacement,
                                                IMapList<IModificationCommand> a_mcPrototypes,
                                                IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            /// <summary>
            /// Matches only when the item's Reference is the target itself; the command takes the
            /// item and the replacement structure.
            /// </summary>
            public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
            {
                if (m_target == a_item.Reference)
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item structure reference"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] { a_item, m_replacement };
                    m_resList.Add(a_item);
                    m_mcSequence.Add(mcItem);
                }
            }

            #endregion

            #region Variables

            private IStructureRO m_target;
            private IStructureRO m_replacement;

            #endregion
        }

        /// <summary>
        /// Redirects nested-text block items that refer to the target text to the replacement text.
        /// </summary>
        public class domMCReplaceTextVisitor : domMCReplaceVisitorBase
        {
            #region Constructors

            public domMCReplaceTextVisitor(ITextRO a_target, ITextRO a_replacement,
                                           IMapList<IModificationCommand> a_mcPrototypes,
                                           IList<IModificationCommand> a_mcSequence, domFindResultList a_resList)
                : base(a_mcPrototypes, a_mcSequence, a_resList)
            {
                m_target = a_target;
                m_replacement = a_replacement;
            }

            #endregion

            #region Overrides of OptfileVisitor

            /// <summary>
            /// Matches only when the item's Reference is the target itself; the command takes the
            /// item and the replacement text.
            /// </summary>
            public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
            {
                if (m_target == a_item.Reference)
                {
                    IModificationCommand mcItem =
                        m_mcPrototypes["block item nested text reference"].Clone() as IModificationCommand;
                    mcItem.Parameters = new Object[] {a_item, m_replacement};
                    m_resList.Add(a_item);
                    m_mcSequence.Add(mcItem);
                }
            }

            #endregion

            #region Variables

            private ITextRO m_target;
            private ITextRO m_replacement;

            #endregion
        }
    }
}
