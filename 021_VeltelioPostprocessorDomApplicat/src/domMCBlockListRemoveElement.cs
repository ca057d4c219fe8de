/*
 * Removes one element from a block list. The Parameters setter stores the element to remove and an
 * aggregator. Modify then passes that element and the base's m_itemsNew to a shared visitor. The
 * visitor looks up the element with domElementFinder, and the override for the found node's type
 * detaches it from its parent. Parameters must be set before Modify runs.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Veltelio.Postprocessor.Dom.Application
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "The nested types are used for optimization as usual.")]
    public class domMCBlockListRemoveElement : domMCBlockListBase
    {
        #region Nested types
        private class domElementRemover : Optfile.domOptfileVisitor
        {
            /// <summary>
            /// The remover keeps no fields, so one shared instance serves every call.
            /// </summary>
            private static domElementRemover m_instance = new domElementRemover();

            public static domElementRemover Instance
            {
                get { return m_instance; }
            }

            public void Remove(object a_target, object a_source)
            {
                // The node found for a_target within a_source accepts this visitor, so its type
                // decides which override below does the removal.
                Optfile.domElementFinder.Instance.Find(a_target, a_source).Accept(this);
            }

            public override bool VisitBlockItemParameterStart(Optfile.IBlockItemParameterRO a_item)
            {
                // The item must be a domBlockItemParameter whose parent is a domBlockItemList;
                // otherwise a cast yields null and the call throws.
                var item = a_item as Optfile.domBlockItemParameter;
                ((item.Parent as Optfile.domBlockItemList)).Remove(item);
                return false;
            }

            public override void VisitBlockNestedCommand(Optfile.IBlockNestedCommandRO a_item)
            {
                (a_item as Optfile.domBlockNestedCommand).RemoveItselfFromParent();
            }

            public override void VisitBlockItemStructure(Optfile.IBlockItemStructureRO a_item)
            {
                (a_item as Optfile.domBlockItemBase).RemoveItselfFromParent();
            }

            public override void VisitBlockTable(Optfile.IBlockTableRO a_item)
            {
                (a_item as Optfile.domBlockTable).RemoveItselfFromParent();
            }

            public override void VisitBlockNestedText(Optfile.IBlockNestedTextRO a_item)
            {
                (a_item as Optfile.domBlockNestedText).RemoveItselfFromParent();
            }

            /// <summary>
            /// A column itself is never removed: the start hook returns true and the end hook does
            /// nothing.
            /// </summary>
            public override bool VisitColumnStart(Optfile.IColumnRO a_item)
            {
                return true;
            }

            public override void VisitColumnEnd(Optfile.IColumnRO a_item)
            {
            }

            /// <summary>
            /// Links are removed from their parent list by Id, not by reference.
            /// </summary>
            public override void VisitLink(Optfile.ILinkRO a_link)
            {
                ((a_link as Optfile.domLink).Parent as Optfile.domLinkList).Remove(a_link.Id);
            }

            /// <summary>
            /// The holder's parent is removed, not the holder, so the whole item containing the
            /// function goes.
            /// </summary>
            public override void VisitColumnValueHolderFunction(Optfile.IParameterValueHolderRO a_holder)
            {
                (a_holder as Optfile.domColumnValueHolderFunction).Parent.RemoveItselfFromParent();
            }
        }
        #endregion

        protected object m_element;

        public domMCBlockListRemoveElement(string a_id) : base(a_id)
        {
        }

        public override IList Parameters
        {
            set
            {
                // The value needs at least two entries. Entry 0 is the element to remove. Entry 1
                // becomes null if it is not an IBlockAggregator.
                m_element = value[0];
                m_itemsModifying = value[1] as Optfile.IBlockAggregator;
            }
        }

        protected override void Modify()
        {
            // The lookup and removal run against m_itemsNew, with m_element only used to locate
            // the match.
            domElementRemover.Instance.Remove(m_element, m_itemsNew);
        }
    }
}
