/*
 * Keyed list of tables built like the structure list. Each table is visited only when
 * VisitTableListStart returns true. It clones through domCloner, reports "Table" as its default
 * name and forwards read-only lookups to its own members.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domTableList : domNamedElementList<domTable, domOptfile, IOptfileVisitor>, IOptfileElementMapListRO
	{
		public domTableList ()
		{
		}

		public override void Accept (IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitTableListStart (this))
			{
				foreach (domTable table in this.Values)
				{
					table.Accept (a_visitor);
				}
				a_visitor.VisitTableListEnd (this);
			}
		}

		public override object Clone ()
		{
			return domCloner.CloneMapList<domTableList, domTable> (this);
		}

		public override eContext Context
		{
			get { return eContext.Table; }
		}

		object IOptfileElementMapListRO.this[string key]
		{
			get { return this[key.ToString()]; }
		}

		bool IOptfileElementMapListRO.ContainsKey (string key)
		{
			return this.ContainsKey (key);
		}

		protected override string DefaultName
		{
			get { return "Table"; }
		}
	}
}
