/*
 * Reads the kinematics description path and type from the config-kinematics element and turns a
 * type of None into the 3-axis type. Adds two settings to the base loads: the workplane-shift
 * flag, read only when the base multiaxis load succeeds, and the joinup-move flags for tool
 * changes, read after the base general settings.
 */
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3070 : domOptfileReader3064
	{
		public domOptfileReader3070( INotifierInteractive a_notifier ) : base( a_notifier )	{ }

		protected override string GetMtdPath()
		{
			return SelectNode( "pmp:configuration/pmp:config-kinematics" ).GetAttribute( "path" );
		}

		protected override eMtdType GetMtdType()
		{
			eMtdType mtdType = uEnum< eMtdType >.Parse( SelectNode( "pmp:configuration/pmp:config-kinematics" ).GetAttribute( "type" ), true );

			// A type that parses to None is read as the default 3-axis layout, so the model never
			// holds None here.
			if( mtdType == eMtdType.None )
				mtdType = eMtdType.Mtd3Axis;

			return mtdType;
		}

		public override bool LoadConfigMultiaxis( XmlNode a_root )
		{
			// When the base load fails, the call returns false and the wp-definition element is
			// not read.
			if( !base.LoadConfigMultiaxis( a_root ) ) { return false; }

			XmlElement nodeWPShift = SelectNode( a_root, "pmp:configuration/pmp:config-wp-definition" );
			// Any value other than exactly "0", for example "1" or "yes", sets
			// IgnoreToolpathWorkplaneShift to true.
			m_optfile.Multiaxis.IgnoreToolpathWorkplaneShift = (
				nodeWPShift.GetAttribute( "ignoreShift" ) != "0" );

			return true;
		}

		public override void LoadConfigGeneral( XmlNode a_root )
		{
			base.LoadConfigGeneral( a_root );

			XmlElement nodeJoinup = SelectNode( a_root, "pmp:configuration/pmp:config-joinup" );
			// Only the exact lowercase text "true" counts, so "True" or "1" leaves the flag false.
			m_optfile.General.JoinUpBeforeToolChange = ( nodeJoinup.GetAttribute( "enableJoinupMovesBeforeTC" ) == "true" );
			m_optfile.General.JoinUpAfterToolChange = ( nodeJoinup.GetAttribute( "enableJoinupMovesAfterTC" ) == "true" );
			// JoinUpNoToolChange is true when either flag is set, for example true | false gives
			// true.
			m_optfile.General.JoinUpNoToolChange = m_optfile.General.JoinUpBeforeToolChange | m_optfile.General.JoinUpAfterToolChange;
		}
	}
}
