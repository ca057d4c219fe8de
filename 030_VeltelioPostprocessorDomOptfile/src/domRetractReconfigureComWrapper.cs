/*
 * Gives COM clients a read-only view of the retract and reconfigure settings. Each property reads
 * the wrapped object on every call instead of keeping a copy, so a COM client sees the values the
 * wrapped object holds at that moment. ClassInterfaceType.None exposes the members only through
 * IRetractReconfigureRO, the default interface. The fixed Guid is the class's COM identity.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{	
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IRetractReconfigureRO ) )]
	[Guid( "B6FFCD12-20B3-4c88-9046-F77D656514BD" )]
	public class domRetractReconfigureComWrapper : IRetractReconfigureRO
	{
		/// <summary>
		/// The reference is stored without a null check, so a null argument surfaces as an
		/// exception on the first property read.
		/// </summary>
		public domRetractReconfigureComWrapper( IRetractReconfigureRO a_retractReconfigure ) { m_retractReconfigure = a_retractReconfigure; }

		#region IRetractReconfigureRO Members

		public eAngularLimitAction AngularLimitAction						{ get { return m_retractReconfigure.AngularLimitAction; } }
		public bool MinRotation												{ get { return m_retractReconfigure.MinRotation; } }
		public double PlungeDistance										{ get { return m_retractReconfigure.PlungeDistance; } }
		public double PlungeFeedrateSpecific								{ get { return m_retractReconfigure.PlungeFeedrateSpecific; } }
		public eReconfigureMode ReconfigureMode								{ get { return m_retractReconfigure.ReconfigureMode; } }
		public double RetractFeedrateSpecific								{ get { return m_retractReconfigure.RetractFeedrateSpecific; } }
		public int RotationsLimit											{ get { return m_retractReconfigure.RotationsLimit; } }
		public bool UseSpecificPlungeFeedrate								{ get { return m_retractReconfigure.UseSpecificPlungeFeedrate; } }
		public bool UseSpecificRetractFeedrate								{ get { return m_retractReconfigure.UseSpecificRetractFeedrate; } }
		public double WithdrawalDistance									{ get { return m_retractReconfigure.WithdrawalDistance; } }
		public bool WithdrawalDistanceAutomatic								{ get { return m_retractReconfigure.WithdrawalDistanceAutomatic; } }
		public bool LineariseRetractReconfigureMoves						{ get { return m_retractReconfigure.LineariseRetractReconfigureMoves; } }

		#endregion
		
		/// <summary>
		/// This is the only state the wrapper holds, and every property reads through it.
		/// </summary>
		private IRetractReconfigureRO m_retractReconfigure;
	}
}
