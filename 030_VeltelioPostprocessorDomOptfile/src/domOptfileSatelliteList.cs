/*
 * Keeps the named list of satellite optfiles under an optfile, with "Auxiliary" as the base for
 * default names. Visits go to each satellite in turn, and Clone copies the list through domCloner.
 */
using Veltelio.Postprocessor.CommonResources;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileSatelliteList : domNamedElementList<domOptfileSatellite, domOptfile, IOptfileVisitor>
	{
		public domOptfileSatelliteList() : base()
		{
			// Before a satellite is removed, its NotificationManager is cleared so it no longer
			// notifies through the list's manager. The handler returns true, so it never blocks
			// the removal.
			m_preRemove	+= (a_optfile) =>
			{
				a_optfile.NotificationManager = null;
				return true;
			};
		}
		public override eContext Context { get { return eContext.Optfile; } }
		protected override string	DefaultName { get { return "Auxiliary"; } }
		public override void Accept(IOptfileVisitor a_visitor)
		{
			foreach (domOptfileSatellite item in Values)
			{
				item.Accept(a_visitor);
			}
		}
		public override object	Clone()
		{
			return domCloner.CloneMapList<domOptfileSatelliteList, domOptfileSatellite>(this);
		}
	}
}
