using System;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Interface implements <see cref="IKinematicsRO"/> interface wrapper for COM execuion.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IKinematicsRO ) )]
	[Guid( "37FCE020-9727-4928-ABD6-8F53A4FF4BFE" )]
	public class domKinematicsComWrapper : IKinematicsRO
	{
		/// <summary>
		/// Kinematics.
		/// </summary>
		private IKinematicsRO m_kinematics;

		/// <summary>
		/// Create instance of <see cref="domKinematicsComWrapper"/>.
		/// </summary>
		/// <param name="a_kinematics"><see cref="IKinematicsRO"/> kinematics instance.</param>
		public domKinematicsComWrapper( IKinematicsRO a_kinematics )
		{
			m_kinematics = a_kinematics;
		}

		#region IKinematicsRO Members
		/// <summary>
		/// Type of the machine tool definition.
		/// </summary>
		public eMtdType MtdType
		{
			get
			{
				return m_kinematics.MtdType;
			}
		}

		/// <summary>
		/// Path of the machine tool definition.
		/// </summary>
		public string MtdPath
		{
			get
			{
				return m_kinematics.MtdPath;
			}
		}

		/// <summary>
		/// Whether overtravel of linear axes is not checked.
		/// </summary>
		public bool BypassLinearAxisOvertravelChecks
		{
			get
			{
				return m_kinematics.BypassLinearAxisOvertravelChecks;
			}
		}

		/// <summary>
		/// Kinematic chain of the head.
		/// </summary>
		public IKinematicChainHeadRO Head
		{
			get
			{
				return m_kinematics.Head;
			}
		}

		/// <summary>
		/// Kinematic chain of the table.
		/// </summary>
		public IKinematicChainTableRO Table
		{
			get
			{
				return m_kinematics.Table;
			}
		}
		#endregion
	}
}
