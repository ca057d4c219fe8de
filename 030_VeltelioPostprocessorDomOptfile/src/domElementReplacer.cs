/*
 * Swaps references to one DOM element for another across optfile elements, including textual
 * references in expressions and scripts. Replace records the old and new objects in fields, gets
 * the elements that refer to the old one from domElementFinder, and has the result list dispatch
 * each hit into the visit methods here. Reference-holding items are repointed only when the new
 * object has the type that item refers to. Expressions and script text get a string substitution
 * of the prefix-wrapped Id.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domElementReplacer : domOptfileVisitor
    {
        private static domElementReplacer m_instance = new domElementReplacer();
        public static domElementReplacer Instance { get { return m_instance; } }

        /// <summary>
        /// The pair recorded by the latest Replace call, read by every visit method during that
        /// call's traversal; since Instance is shared, each call overwrites the previous pair.
        /// </summary>
        private object m_oldObject;
        private object m_newObject;

        public void Replace(object a_oldObject, object a_newObject, IAcceptor<IOptfileVisitor> a_source)
        {
            m_oldObject = a_oldObject;
            m_newObject = a_newObject;
            // The cast to object makes the call resolve to the finder's single-source overload.
            domFindResultList elementsToProcess = domElementFinder.Instance.Find(a_oldObject, (object)a_source);
            elementsToProcess.Accept(this);
        }

        public void Replace(object a_oldObject, object a_newObject, IEnumerable<IAcceptor<IOptfileVisitor>> a_sources)
        {
            m_oldObject = a_oldObject;
            m_newObject = a_newObject;
            // Covariance lets the acceptors pass as IEnumerable<object>, which selects the
            // multi-source overload, so the hits from all sources are visited in one pass.
            domFindResultList elementsToProcess = domElementFinder.Instance.Find(a_oldObject, (IEnumerable<object>)a_sources);
            elementsToProcess.Accept(this);
        }

        public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
        {
            if (m_newObject is domParameterBase)
            {
                (a_item as domBlockItemParameter).Reference = m_newObject as domParameterBase;
            }
            return false;
        }

        /// <summary>
        /// Swaps every occurrence of the old parameter token, ParameterPrefix + Id +
        /// ParameterPostfix, for the new one, so an expression that uses the old parameter twice
        /// gets both uses rewritten. The input is returned as is when either recorded object is not
        /// a parameter, the expression is null or empty, both tokens are equal, or the token does
        /// not occur.
        /// </summary>
        protected string ReplaceParameterInExpression(string a_expression)
        {
            domParameterBase oldParameter = m_oldObject as domParameterBase;
            domParameterBase newParameter = m_newObject as domParameterBase;

            if (oldParameter == null || newParameter == null || string.IsNullOrEmpty(a_expression))
            {
                return a_expression;
            }

            string oldText = domExpressionHelper.ParameterPrefix + oldParameter.Id + domExpressionHelper.ParameterPostfix;
            string newText = domExpressionHelper.ParameterPrefix + newParameter.Id + domExpressionHelper.ParameterPostfix;

            if (oldText == newText || !a_expression.Contains(oldText))
            {
                return a_expression;
            }

            string newExpression = a_expression.Replace(oldText, newText);
            return newExpression;

        }

        /// <summary>
        /// Value is turned into text with ToString, rewritten, and stored back through the concrete
        /// domParameterValueHolderBase that the holder is cast to.
        /// </summary>
        public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            (a_holder as domParameterValueHolderBase).Value = ReplaceParameterInExpression(a_holder.Value.ToString());
        }

        /// <summary>
        /// If and else-if markers keep their condition as text, so both get the same token
        /// substitution.
        /// </summary>
        public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
        {
            a_item.Expression = ReplaceParameterInExpression(a_item.Expression);
        }

        public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
        {
            a_item.Expression = ReplaceParameterInExpression(a_item.Expression);
        }

        public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
        {
            (a_holder as domParameterValueHolderBase).Value = ReplaceParameterInExpression(a_holder.Value.ToString());
        }

        public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
        {
            // Repoints the item only for a command replacement; the base implementation runs
            // afterwards either way.
            if (m_newObject is domCommandBase)
            {
                (a_item as domBlockNestedCommand).Reference = m_newObject as domCommandBase;
            }

            base.VisitBlockNestedCommand(a_item);
        }

        /// <summary>
        /// Structure and table items follow the same pattern: the reference changes only when the
        /// replacement has the matching type.
        /// </summary>
        public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
        {
            if (m_newObject is domStructure)
            {
                (a_item as domBlockItemStructure).Reference = m_newObject as domStructure;
            }
        }
        public override void VisitBlockTable(IBlockTableRO a_item)
        {
            if (m_newObject is domTable)
            {
                (a_item as domBlockTable).Reference = m_newObject as domTable;
            }
        }
        public override bool VisitColumnStart(IColumnRO a_item)
        {
            return true;
        }

        public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            // Column holders that refer to a parameter reuse the parameter-holder logic and its
            // type check.
            VisitParameterValueHolderParameter(a_holder);
        }

        public override void VisitLink(ILinkRO a_link)
        {
            if (m_newObject is domParameterBase)
            {
                (a_link as domLink).Reference = m_newObject as domParameterBase;
            }
        }
        public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
        {
            if (m_newObject is domParameterBase)
            {
                (a_holder as IReferring<domParameterBase>).Reference = m_newObject as domParameterBase;
            }
        }

        /// <summary>
        /// Only parameter-for-parameter or command-for-command pairs rewrite the script; any other
        /// pair leaves it untouched. The new token comes from replacing the old Id inside the old
        /// token. For example, with Ids P1 and P2, CommandPrefix+P1+CommandPostfix becomes
        /// CommandPrefix+P2+CommandPostfix, and every occurrence in the text is then swapped.
        /// </summary>
        public override bool VisitScriptStart(IScriptRO a_script)
        {
            string oldElementNormalizedId = string.Empty;
            string newElementNormalizedId = string.Empty;
            if (m_oldObject is domParameterBase && m_newObject is domParameterBase)
            {
                oldElementNormalizedId = domExpressionHelper.ParameterPrefix + (m_oldObject as domParameterBase).Id + domExpressionHelper.ParameterPostfix;
                newElementNormalizedId = oldElementNormalizedId.Replace((m_oldObject as domParameterBase).Id, (m_newObject as domParameterBase).Id);
            }
            else if (m_oldObject is domCommandBase && m_newObject is domCommandBase)
            {
                oldElementNormalizedId = domExpressionHelper.CommandPrefix + (m_oldObject as domCommandBase).Id + domExpressionHelper.CommandPostfix;
                newElementNormalizedId = oldElementNormalizedId.Replace((m_oldObject as domCommandBase).Id, (m_newObject as domCommandBase).Id);
            }
            else
            {
                return false;
            }

            (a_script as domScript).Text = a_script.Text.Replace(oldElementNormalizedId, newElementNormalizedId);
            return false;
        }

        public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_blockList)
        {
            return true;
        }
    }
}
