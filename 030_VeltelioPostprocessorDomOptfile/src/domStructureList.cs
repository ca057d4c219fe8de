/*
 * Keyed list of structures. When VisitStructureListStart returns true, it visits each structure
 * before the end callback. It clones through domCloner and reports "Structure" as its default
 * name. The read-only interface forwards lookups and ContainsKey to the list's own members.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domStructureList : domNamedElementList<domStructure, domOptfile, IOptfileVisitor>, IOptfileElementMapListRO
	{
		public domStructureList ()
		{
		}

		public override void Accept (IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitStructureListStart (this))
			{
				foreach (domStructure structure in this.Values)
				{
					structure.Accept (a_visitor);
				}
				a_visitor.VisitStructureListEnd (this);
			}
		}

		public override object Clone ()
		{
			return domCloner.CloneMapList<domStructureList, domStructure> (this);
		}

		public override eContext Context
		{
			get { return eContext.Structure; }
		}

		protected override string DefaultName
		{
			get { return "Structure"; }
		}

		object IOptfileElementMapListRO.this[string key]
		{
			get { return this[key.ToString()]; }
		}

		bool IOptfileElementMapListRO.ContainsKey (string key)
		{
			return this.ContainsKey (key);
		}
	}
}
