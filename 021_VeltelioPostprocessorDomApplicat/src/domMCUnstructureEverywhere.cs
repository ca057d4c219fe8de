/*
 * Expands a structure in every block list of a command list that uses it. The finder returns the
 * references. For each distinct block list, which is the grandparent of a structure item, one
 * single-list unstructure command is queued. That command then expands all occurrences within its
 * list. m_modifiedBlockLists exists only while the setter runs and is null afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>
	/// Implements unstructure one structure in all block lists
	/// which use it
	/// </summary>
	public class domMCUnstructureEverywhere : domMCCompoundBase
	{
		public domMCUnstructureEverywhere(string a_id)
			: base(a_id)
		{
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				m_structure = value[0] as domStructure;
				m_commands = value[1] as domCommandList;

				domFindResultList findResult = domElementFinder.Instance.Find(m_structure,
					m_commands);
				
				m_modifiedBlockLists = new List<Object>();
				findResult.ForEach(ParseResult);
				m_modifiedBlockLists = null;
			}
		}

		private void ParseResult(Object a_item)
		{
			// Finder results that are not structure items are ignored.
			if (a_item is domBlockItemStructure)
			{
				domBlockItemStructure structureItem = a_item as domBlockItemStructure;
				// This check makes several occurrences in one list produce a single command.
				if (!m_modifiedBlockLists.Contains(structureItem.Parent.Parent))
				{
					IModificationCommand mc = s_mcUnstructureInBlockList.Clone() as IModificationCommand;
					// The command receives the item's own Reference rather than m_structure.
					domStructure structure = structureItem.Reference;
					object structureParent = structureItem.Parent.Parent;
					mc.Parameters = new object[] { structure, structureParent };
					m_mcSequence.Add(mc);
					m_modifiedBlockLists.Add(structureItem.Parent.Parent);
				}
			}
		}

		protected domCommandList m_commands;

		protected domStructure m_structure;

		protected List<Object> m_modifiedBlockLists;

		private static IModificationCommand s_mcUnstructureInBlockList;

		/// <summary>
		/// The prototype is created directly and is never initialised through a manager.
		/// </summary>
		static domMCUnstructureEverywhere()
		{
			s_mcUnstructureInBlockList = new domMCUnstructureBlockList("Unstructure.BlockList");
		}
	}
}
