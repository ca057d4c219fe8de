/*
 * Extends the general settings by reading the maximum spindle speed from config-feedrates.
 */
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3071 : domOptfileReader3070
	{
		public domOptfileReader3071( INotifierInteractive a_notifier ) : base( a_notifier ) { }

		public override void LoadConfigGeneral( XmlNode a_root )
		{
			// The base general load runs first, so the joinup flags are set before the spindle
			// speed is read.
			base.LoadConfigGeneral( a_root );

			XmlElement nodeFeedrates = SelectNode( a_root, "pmp:configuration/pmp:config-feedrates" );
			m_optfile.General.SpindleSpeedMax = ParseDouble( nodeFeedrates.GetAttribute( "maxSpindleSpeed" ) );
		}
	}
}
