/*
 * Finds the optfile elements that refer to one target object by walking given sources as a
 * visitor. Find stores the target and optional filter in fields, clears the shared result list and
 * sends the visitor into each source; the Visit overrides then compare each visited element's
 * reference, expression text or script text against the target and call AddResult on a match. The
 * single instance keeps this state between calls, so one Find must finish before the next begins,
 * and the returned list is the same object each time. Start methods returning true let traversal
 * continue into children, while false keeps it out.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    ///  Singleton visitor for finding elements that refer to a target element.
    /// </summary>
    public class domElementFinder : domOptfileVisitor
    {
        #region Singelton

        /// <summary>
        /// Created eagerly once per process; every caller shares this one instance and its fields.
        /// </summary>
        private static domElementFinder m_instance = new domElementFinder();

        public static domElementFinder Instance
        {
            get { return m_instance; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// One list reused by every Find: it is cleared at the start of each search and returned
        /// directly, so callers must copy it to keep results past the next search.
        /// </summary>
        protected domFindResultList m_result = new domFindResultList();
        private object m_target;
        private Predicate<object> m_filter;

        #endregion

        #region Public

        /// <summary>
        /// Stores the filter first, then wraps the single source in an array and runs the common
        /// search, which clears the filter again at the end.
        /// </summary>
        public domFindResultList Find(object a_target, object a_source, Predicate<object> a_filter)
        {
            m_filter = a_filter;
            return Find(a_target, new object[] { a_source });
        }

        public domFindResultList Find(object a_target, IEnumerable<object> a_sources, Predicate<object> a_filter)
        {
            m_filter = a_filter;
            return Find(a_target, a_sources);
        }

        /// <summary>
        /// Runs without setting a filter, relying on the previous Find having reset it to null.
        /// </summary>
        public domFindResultList Find(object a_target, object a_source)
        {
            return Find(a_target, new object[] { a_source });
        }

        public domFindResultList Find(object a_target, IEnumerable<object> a_sources)
        {
            m_target = a_target;
            // Clearing here drops the previous search's results from the same list object that
            // earlier callers received.
            m_result.Clear();
            foreach (object obj in a_sources)
            {
                // Sources are tried against the three acceptor interfaces in this order, and only
                // the first match is used; an object implementing none of them is skipped without
                // error.
                if (obj is IAcceptor<IOptfileVisitor>)
                    ((IAcceptor<IOptfileVisitor>)obj).Accept(this);
                else if (obj is IAcceptor<IOptfileVisitorOfBlockList>)
                    ((IAcceptor<IOptfileVisitorOfBlockList>)obj).Accept(this);
                else if (obj is IAcceptor<IOptfileVisitorOfBlockItem>)
                    ((IAcceptor<IOptfileVisitorOfBlockItem>)obj).Accept(this);
            }
            // Reset so a later call through a filter-less overload does not inherit this search's
            // filter.
            m_filter = null;
            return m_result;
        }

        /// <summary>
        /// The target itself is never recorded, even when a visit method passes it in; subclasses
        /// may override how results are added.
        /// </summary>
        protected virtual void AddResult(object a_item)
        {
            if (a_item != m_target)
                m_result.Add(a_item);
        }

        /// <summary>
        /// Does nothing unless the target is a domParameterBase, then looks for the parameter's Id
        /// wrapped in the expression helper's prefix and postfix.
        /// </summary>
        protected void FindParameterInExpression(object a_item, string a_expression)
        {
            domParameterBase param = m_target as domParameterBase;
            if (param == null)
                return;

            string parameterToFind = domExpressionHelper.ParameterPrefix + param.Id + domExpressionHelper.ParameterPostfix;
            // string.Contains is an ordinal, case-sensitive match, and the filter is consulted
            // only after the text matches.
            if (a_expression.Contains(parameterToFind) && CheckFilter(a_item))
                AddResult(a_item);
        }

        /// <summary>
        /// Used only for domFunction targets; it searches for the function's ToString text anywhere
        /// in the expression.
        /// </summary>
        protected void FindScriptInExpression(object a_item, string a_expression)
        {
            if (!(m_target is domFunction))
                return;

            if (a_expression.Contains(m_target.ToString()) && CheckFilter(a_item))
                AddResult(a_item);
        }

        /// <summary>
        /// A null filter accepts everything, so searches made without a filter keep every match.
        /// </summary>
        private bool CheckFilter(object a_obj)
        {
            if (m_filter == null)
                return true;

            return m_filter(a_obj);
        }

        #endregion

        #region IOptfileVisitorOfBlockItem

        /// <summary>
        /// Returns true so the parameter item's children are still visited after the reference
        /// check.
        /// </summary>
        public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
        {
            if ((object)a_item.Reference == m_target && CheckFilter(a_item))
                AddResult(a_item);
            return true;
        }

        public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
        {
            // Each condition expression is checked both for a parameter token and for a function's
            // text; only the one matching the target's type can add a result.
            FindParameterInExpression(a_item, a_item.Expression);
            FindScriptInExpression(a_item, a_item.Expression);
        }

        public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
        {
            FindParameterInExpression(a_item, a_item.Expression);
            FindScriptInExpression(a_item, a_item.Expression);
        }

        public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            // A null value has no expression text to search, so the holder is skipped.
            if (a_holder.Value == null)
                return;
            FindParameterInExpression(a_holder, a_holder.Value.ToString());
            FindScriptInExpression(a_holder, a_holder.Value.ToString());
        }

        public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            if (a_holder.Value == null)
                return;
            FindParameterInExpression(a_holder, a_holder.Value.ToString());
            FindScriptInExpression(a_holder, a_holder.Value.ToString());
        }

        public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
        {
            if ((object)a_item.Reference == m_target && CheckFilter(a_item))
                AddResult(a_item);
        }

        public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
        {
            if ((object)a_item.Reference == m_target && CheckFilter(a_item))
                AddResult(a_item);
        }

        public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
        {
            if ((object)a_item.Reference == m_target && CheckFilter(a_item))
                AddResult(a_item);
        }

        public override void VisitBlockTable(IBlockTableRO a_item)
        {
            if ((object)a_item.Reference == m_target && CheckFilter(a_item))
                AddResult(a_item);
        }

        #endregion

        #region IOptfileVisitorOfBlockList

        public override bool VisitColumnStart(IColumnRO a_item)
        {
            return true;
        }

        /// <summary>
        /// Column holders are matched with the same rules as parameter holders.
        /// </summary>
        public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            VisitParameterValueHolderParameter(a_holder);
        }

        public override void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
        {
            VisitParameterValueHolderFunction(a_holder);
        }

        public override void VisitLink(ILinkRO a_link)
        {
            if ((object)a_link.Reference == m_target && CheckFilter(a_link))
                AddResult(a_link);
        }

        public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            // The cast requires the holder to be a domParameterValueHolderParameter; any other
            // implementation throws InvalidCastException.
            if ((object)((domParameterValueHolderParameter)a_holder).Reference == m_target && CheckFilter(a_holder))
                AddResult(a_holder);
        }

        public override void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
        {
            // Matches a function holder by comparing its value text with the function's Id.
            if (m_target is domFunction && ((domParameterValueHolderFunction)a_holder).Value.ToString() == (m_target as domFunction).Id && CheckFilter(a_holder))
                AddResult(a_holder);
        }

        /// <summary>
        /// For function targets, the script's two event hooks are matched against the function's
        /// Name, and each match records which hook refers to it.
        /// </summary>
        public override bool VisitScriptStart(IScriptRO a_script)
        {
            if (m_target is domFunction)
            {
                if (a_script.OnAfterPostprocessing == (m_target as domFunction).Name)
                    AddResult(new domFindTextInfo(a_script, Strings.sOnAfterPostprocessing));
                if (a_script.OnBeforePostprocessing == (m_target as domFunction).Name)
                    AddResult(new domFindTextInfo(a_script, Strings.sOnBeforePostprocessing));
            }
            // Parameters are looked for as a %p(Name)% token and commands as a %b(Name)% token;
            // any other target ends the visit here with true.
            string target = string.Empty;
            if (m_target is domParameterBase)
                target = "%p(" + ((domParameterBase)m_target).Name + ")%";
            else if (m_target is domCommandBase)
                target = "%b(" + ((domCommandBase)m_target).Name + ")%";
            else
                return true;

            string uiText = a_script.UiText;
            int result = uiText.IndexOf(target);
            // The filter is checked once per script, so either every occurrence is recorded or
            // none is.
            if (result >= 0 && CheckFilter(a_script))
            {
                do
                {
                    // Each occurrence stores its start and end offsets: for a parameter named X in
                    // "a %p(X)% b %p(X)%", the ranges are 2 to 8 and 11 to 17. Searching resumes
                    // at the end of the last match, so overlapping occurrences are not counted.
                    AddResult(new domFindTextInfo(a_script, target, new Int32[] { result, result + target.Length }));
                    result = uiText.IndexOf(target, result + target.Length);
                }
                while (result >= 0);
            }
            // Returns false after a text search, so traversal does not continue into the script.
            return false;
        }

        public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
        {
            return true;
        }

        public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
        {
            return VisitCommandStart(a_cmd);
        }

        public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
        {
            return VisitCommandStart(a_cmd);
        }

        /// <summary>
        /// Shared by generic and user commands, so both kinds are matched the same way.
        /// </summary>
        private bool VisitCommandStart(ICommandRO a_cmd)
        {
            if ((object)a_cmd == m_target)
            {
                AddResult(a_cmd);
            }
            else if (m_target is domFunction)
            {
                domFunction f = (m_target as domFunction);
                // For a function target, a command matches when its Advanced value equals the
                // function's Id.
                if (a_cmd.Advanced.Equals(f.Id))
                    AddResult(a_cmd);
            }
            return true;
        }

        #endregion

        #region IOptfileVisitorOfBlockList

        public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
        {
            return true;
        }

        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_blockList)
        {
            return true;
        }

        public override bool VisitBlockStart(IBlockRO a_optfile)
        {
            return true;
        }

        public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
        {
            return true;
        }

        #endregion

        #region IOptfileVisitorOfBlockItem

        public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
        {
            return true;
        }

        public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
        {
            return true;
        }

        public override bool VisitStructureStart(IStructureRO a_structure)
        {
            if ((object)a_structure == m_target)
                AddResult(a_structure);
            return true;
        }

        public override bool VisitTableListStart(IOptfileElementMapListRO a_list)
        {
            return true;
        }

        public override bool VisitTableStart(ITableRO a_table)
        {
            if ((object)a_table == m_target)
                AddResult(a_table);
            return true;
        }

        public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
        {
            return true;
        }

        public override bool VisitTextStart(ITextRO a_text)
        {
            if ((object)a_text == m_target)
                AddResult(a_text);
            // Returning false keeps traversal out of the text's contents; the parameter visits
            // below do the same.
            return false;
        }

        public override bool VisitParameterListStart(IParameterListRO a_list)
        {
            return true;
        }

        public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
        {
            if ((object)a_param == m_target)
                AddResult(a_param);
            return false;
        }

        public override bool VisitParameterUserStart(IParameterUserRO a_param)
        {
            if ((object)a_param == m_target)
                AddResult(a_param);
            return false;
        }

        public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
        {
            if ((object)a_param == m_target)
                AddResult(a_param);
            return false;
        }

        public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
        {
            if ((object)a_param == m_target)
                AddResult(a_param);
            return false;
        }

        public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
        {
            if ((object)a_param == m_target)
                AddResult(a_param);
            return false;
        }

        public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
        {
            return true;
        }

        public override void VisitFormat(IFormatRO a_format)
        {
            if ((object)a_format == m_target)
                AddResult(a_format);
        }

        public override bool VisitFunctionListStart(IOptfileElementMapListRO a_list)
        {
            return true;
        }

        public override void VisitFunction(IFunctionRO a_item)
        {
            if ((object)a_item == m_target)
                AddResult(a_item);
        }
        #endregion
    }
}
