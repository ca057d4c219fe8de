/*
 * After the base basic multiaxis load, reads the angleStyle attribute into the machine angle
 * style. It also sets a fixed maximum angle change and turns on rotary-axis positioning no matter
 * what the file holds.
 */
using Veltelio.Postprocessor.Utilities;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3074 : domOptfileReader3073
	{
		public domOptfileReader3074( INotifierInteractive a_notifier ) : base( a_notifier )
		{
		}

		public override void LoadConfigMultiaxisBasic( XmlElement a_node )
		{
			base.LoadConfigMultiaxisBasic( a_node );
			string sAngleStyle = a_node.GetAttribute( "angleStyle" );
			if( sAngleStyle == "math" )
			{
				m_optfile.Multiaxis.MachineAngleStyle = eAngleStyles.Mathematical;
			}
			else if( sAngleStyle == "ansi" )
			{
				m_optfile.Multiaxis.MachineAngleStyle = eAngleStyles.ANSI;
			}
			else if( sAngleStyle == "relative" )
			{
				m_optfile.Multiaxis.MachineAngleStyle = eAngleStyles.Relative;
			}
			else
			{
				// Any other value falls through to Winding, including a missing attribute or a
				// different letter case such as "Math".
				m_optfile.Multiaxis.MachineAngleStyle = eAngleStyles.Winding;
			}

			// These two settings are fixed values and are not read from the file.
			m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
			m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
		}
  }
}
