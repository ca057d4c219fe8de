/*
 * Expands every item in one block aggregator that refers to a given structure, replacing it with
 * copies of that structure's items. Parameters: [0] the structure and [1] the aggregator.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>
	/// Implements unstructure one specified structure in one block list
	/// </summary>
	public class domMCUnstructureBlockList : domMCUnstructureBase
	{
		public domMCUnstructureBlockList(string a_id)
			: base(a_id)
		{
		}

		protected override void Modify()
		{
			// The loop runs backwards, so an expansion only shifts items that have already been
			// visited. For example, expanding index 2 into three items moves the old items 3 and
			// onward to 5 and onward.
			for (Int32 i = m_itemsNew.Items.Count - 1; i > -1; i--)
			{
				if ( m_itemsNew.Items[i].IsStructure )
				{
					domBlockItemStructure structureItem =  m_itemsNew.Items[i]
						as domBlockItemStructure;
					// Items are matched by structure Id, not by reference.
					if ( structureItem.Reference.Id.Equals(m_structure.Id) )
						UnstructureBlockItem(structureItem);
				}
			}
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				m_structure = value[0] as domStructure;
				m_itemsModifying = value[1] as IBlockAggregator;
			}
		}

		protected domStructure m_structure;
	}
}
