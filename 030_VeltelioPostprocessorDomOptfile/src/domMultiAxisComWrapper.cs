using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Interface implements <see cref="IMultiaxisRO"/> interface wrapper for COM execuion.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IMultiaxisRO ) )]
	[Guid( "5277E175-BA47-4cf0-8147-231E799027F0" )]
	public class domMultiaxisComWrapper : IMultiaxisRO
	{
		/// <summary>
		/// Multiaxis.
		/// </summary>
		private IMultiaxisRO m_multiaxis;

		/// <summary>
		/// Create instance of <see cref="domMultiaxisComWrapper"/>.
		/// </summary>
		/// <param name="a_multiaxis"><see cref="IMultiaxisRO"/> multiaxis instance.</param>
		public domMultiaxisComWrapper( IMultiaxisRO a_multiaxis )
		{
			// Wrapped instance set once here; every getter below forwards to it without caching,
			// so values track the wrapped object.
			m_multiaxis = a_multiaxis;
		}


		#region IMultiaxisRO Members
		/// <summary>
		/// Euler convention of workplane angles.
		/// </summary>
		public eEulerConventions EulerConvention
		{
			get
			{
				return m_multiaxis.EulerConvention;
			}
		}

		/// <summary>
		/// Style of angles written to file.
		/// </summary>
		public eAngleStyles EulerAngleStyle
		{
			get
			{
				return m_multiaxis.EulerAngleStyle;
			}
		}

		/// <summary>
		/// Whether the tool feedrate is specified in terms of the linear 
		/// speed of the tip of the tool rather than the rotational speed of the spindle.
		/// </summary>
		public bool UseConstantSurfaceSpeed
		{
			get
			{
				return m_multiaxis.UseConstantSurfaceSpeed;
			}
		}

		/// <summary>
		/// Whether and on what kind of events the rotary axes should be reset 
		/// to zero.
		/// </summary>
		public eResetAxes ResetAxes
		{
			get
			{
				return m_multiaxis.ResetAxes;
			}
		}

		/// <summary>
		/// How multi-axis moves should be converted to linear moves before 
		/// processing them.
		/// </summary>
		public eLinearisation Linearisation
		{
			get
			{
				return m_multiaxis.Linearisation;
			}
		}

		/// <summary>
		/// Whether the rotary axes of the machine should be used for final positioning.
		/// </summary>
		public bool UseRotaryAxesForPositioning
		{
			get
			{
				return m_multiaxis.UseRotaryAxesForPositioning;
			}
		}

		/// <summary>
		/// Workplane angle tolerance, in degrees, within which angles are regarded 
		/// as no change even though the values are different.
		/// </summary>
		public double Tolerance
		{
			// Angle values are passed through in degrees as the wrapped object stores them; no
			// conversion happens here.
			get
			{
				return m_multiaxis.Tolerance;
			}
		}

		/// <summary>
		/// Whether the angular tolerance should be ignored when processing 
		/// movements when the initial and final angles of the rotary axis 
		/// are within the same 180 degree sector.
		/// </summary>
		public bool UseSpecificTolerance
		{
			get
			{
				return m_multiaxis.UseSpecificTolerance;
			}
		}

		/// <summary>
		/// How the workplane is specified in toolpath from the CLProc.
		/// </summary>
		public eWorkplaneDefinition WorkplaneDefinition
		{
			get
			{
				return m_multiaxis.WorkplaneDefinition;
			}
		}

		/// <summary>
		/// Where to get the workplane.
		/// </summary>
		public eWorkplaneSource WorkplaneSource
		{
			get
			{
				return m_multiaxis.WorkplaneSource;
			}
		}

		/// <summary>
		/// Whether to ignore any workplane shifts specified in the toolpath.
		/// </summary>
		public bool IgnoreToolpathWorkplaneShift
		{
			get
			{
				return m_multiaxis.IgnoreToolpathWorkplaneShift;
			}
		}

		/// <summary>
		/// Whether the first move after a linearisation point should be linearised.
		/// </summary>
		/// <returns>true, if the first move from machine positionshould be linearised.</returns>
		public bool LineariseFirstMove
		{
			get
			{
				return m_multiaxis.LineariseFirstMove;
			}
		}

		/// <summary>
		/// Whether join-up moves (see equivalent Toolpath option) should be 
		/// linearised prior to applying kinematics.
		/// </summary>
		public bool LineariseJoinUpMoves
		{
			get
			{
				return m_multiaxis.LineariseJoinUpMoves;
			}
		}

		/// <summary>
		/// The maximum amount the C rotary axis is allowed to change without 
		/// being un-wound.
		/// </summary>
		public double MaximumMachinesAngleChange
		{
			// Passed through without range checks; any limit on this value is enforced by the
			// wrapped object, not the wrapper.
			get
			{
				return m_multiaxis.MaximumMachinesAngleChange;
			}
		}

		/// <summary>
		/// Whether the values for the workplane Euler angles in the output 
		/// post file based on ITV values.
		/// </summary>
		public bool WorkplaneEulerAnglesBasedOnItv
		{
			get
			{
				return m_multiaxis.WorkplaneEulerAnglesBasedOnItv;
			}
		}

		/// <summary>
		/// Whether and how to force linearisation whenever the workplane is 
		/// 'flat' (i.e., its precise angles are not defined by the three 
		/// tool vector components).
		/// </summary>
		public eRotationResponseBehaviour RotationResponseBehaviour
		{
			get
			{
				return m_multiaxis.RotationResponseBehaviour;
			}
		}

		/// <summary>
		/// Whether a linearised move should be inserted after each machine 
		/// movement when an axial reset is called for.
		/// </summary>
		public bool AdjustmentMoveForAxialReset
		{
			get
			{
				return m_multiaxis.AdjustmentMoveForAxialReset;
			}
		}
		#endregion
	}
}
