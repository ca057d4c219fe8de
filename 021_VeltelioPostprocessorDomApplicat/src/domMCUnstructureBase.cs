/*
 * Provides a helper for block-list commands: it replaces one structure item in the new item list
 * with copies of the referenced structure's items, at the same location.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	public abstract class domMCUnstructureBase : domMCBlockListBase
	{
		public domMCUnstructureBase(string a_id)
			: base(a_id)
		{
		}

		protected void UnstructureBlockItem(domBlockItemStructure a_structureItem)
		{
			// The location is computed against m_itemsModifying but applied to m_itemsNew, so the
			// item's Index must still be valid in the new list.
			IBlockItemLocation location = m_itemsModifying.IndexToLocation(a_structureItem.Index);
			domBlockItemRange structureRange = m_itemsModifying.CreateRange(location,
				location);
			m_itemsNew.RemoveRange(structureRange);
			m_itemsNew.InsertRange(location, a_structureItem.Reference.Items.CopyAll());
		}
	}
}
