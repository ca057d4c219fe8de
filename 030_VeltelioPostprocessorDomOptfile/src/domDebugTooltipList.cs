/*
 * Keeps a list of debug tooltips keyed by id, with add, remove and lookup by id string, and
 * enumerates as the bare ids.
 */
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domDebugTooltipList : domArrayElementList<domDebugTooltip, IOptfileVisitor>, IDebugTooltipListRO
    {
        public override eContext Context
        {
            get
            {
                return eContext.DebugTooltip;
            }
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitDebugTooltipList(this);
        }

        public override object Clone()
        {
            return domCloner.CloneArrayList<domDebugTooltipList, domDebugTooltip>(this);
        }

        public bool Contains(string a_id)
        {
            // A linear scan that compares ids with ordinal string equality.
            return this.Any<domDebugTooltip>(o => o.Id == a_id);
        }

        public void Add(string a_id)
        {
            Add(new domDebugTooltip(a_id));
        }

        public void AddRange(IEnumerable<string> a_idList)
        {
            // Each id gets a new tooltip, and ids already in the list are added again.
            base.AddRange(a_idList.Select(o => new domDebugTooltip(o)));
        }

        public void RemoveRange(IEnumerable<string> a_idList)
        {
            // Removes every tooltip whose id occurs in a_idList, enumerating a_idList once per
            // tooltip.
            base.RemoveAll(o => a_idList.Contains(o.Id));
        }

        public void Remove(string a_id)
        {
            // First throws InvalidOperationException when no tooltip has this id.
            Remove(this.First<domDebugTooltip>(o => o.Id == a_id));
        }

        #region IDebugTooltipListRO Members

        IDebugTooltipRO IDebugTooltipListRO.this[int a_index]
        {
            get { return this[a_index]; }
        }

        #endregion

        #region IEnumerable<string> Members

        public IEnumerator<string> GetEnumerator()
        {
            // Yields ids in list order, not the tooltip objects.
            return this.Select<domDebugTooltip, string>(o => o.Id).GetEnumerator();
        }
        #endregion
    }
}
