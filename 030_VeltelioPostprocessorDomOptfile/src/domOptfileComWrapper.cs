using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Interface implements <see cref="IOptfileRO"/> interface wrapper for COM execuion.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IOptfileRO ) )]
	[Guid( "705BCF25-15B8-4d41-96BE-966BA2AEC0A3" )]
	public class domOptfileComWrapper : IOptfileRO, IOptfileExternalInfo, IMachineInfo, IMessageFormatter
	{
		/// <summary>
		/// Wrapped optfile; most members forward to it and wrap sub-objects in their own COM
		/// wrappers.
		/// </summary>
		private IOptfileRO m_optfile;

		/// <summary>
		/// Create <see cref="domOptfileComWrapper"/> instance.
		/// </summary>
		/// <param name="a_optfile">Instance object of <see cref="IOptfileRO"/> for wrapping.</param>
		public domOptfileComWrapper( IOptfileRO a_optfile )
		{
			m_optfile = a_optfile;
		}

		#region COM wrapper features...
		/// <summary>
		/// Exposes and allows swapping the wrapped optfile; later reads through this wrapper use
		/// the new instance.
		/// </summary>
		public IOptfileRO Internal
		{
			get
			{
				return m_optfile;
			}
			set
			{
				m_optfile = value;
			}
		}
		#endregion //COM wrapper features...
		
		#region IOptfile
		#region first-level
		/// <summary>
		/// Returns Id of current <see cref="IOptfileRO"/>.
		/// </summary>
		public string Id
		{
			get
			{
				return m_optfile.Id;
			}
		}
		#region DebugTooltips
		/// <summary>
		/// List of Parameters for Debug Tooltip in process Output
		/// </summary>
		public IDebugTooltipListRO DebugTooltipParameters
		{
			get
			{
				// Like the other section getters, a new wrapper is built on every read.
				return new domDebugTooltipListComWrapper( m_optfile.DebugTooltipParameters );
			}
		}
		#endregion
		#region Acceptor
		/// <summary>
		/// Accepts a DOM-visitor on the wrapped optfile.
		/// </summary>
		/// <param name="a_reader">A DOM-visitor.</param>
		public void Accept( IOptfileVisitor a_reader )
		{
			m_optfile.Accept( a_reader );
		}
		#endregion // Acceptor
		#endregion // first-level

		#region second-level
		/// <summary>
		/// Name of optfile file.
		/// </summary>
		public string Name
		{
			get
			{
				return m_optfile.Name;
			}
		}

		/// <summary>
		/// Version of program which created optfile.
		/// </summary>
		public string FileCreatorVersion
		{
			get
			{
				return m_optfile.FileCreatorVersion;
			}
		}

		/// <summary>
		/// Whether optfile is a satellite.
		/// </summary>
		public bool IsSatellite
		{
			get
			{
				return m_optfile.IsSatellite;
			}
		}

		/// <summary>
		/// Information about optfile file.
		/// </summary>
		public IInfoRO Info
		{
			get
			{
				return new domInfoComWrapper( m_optfile.Info );
			}
		}

		/// <summary>
		/// General information about optfile file.
		/// </summary>
		public IGeneralRO General
		{
			get
			{
				return new domGeneralComWrapper( m_optfile.General );
			}
		}

		/// <summary>
		/// Information about optfile-file canned cycles.
		/// </summary>
		public ICannedCyclesRO CannedCycles
		{
			get
			{
				return new domCannedCyclesComWrapper( m_optfile.CannedCycles);
			}
		}

		/// <summary>
		/// Information about optfile-file acceleration management.
		/// </summary>
		public IAccRO ACC
		{
			get
			{
				return new domAccComWrapper( m_optfile.ACC );
			}
		}

		/// <summary>
		/// Optfile information about handling arcs and splines in NC-program.
		/// </summary>
		public IArcsSplinesRO ArcsSplines
		{
			get
			{
				return new domArcsSplinesComWrapper( m_optfile.ArcsSplines );
			}
		}

		/// <summary>
		/// Optfile information about retract` and reconfigure` options.
		/// </summary>
		public IRetractReconfigureRO RetractReconfigure
		{
			get
			{
				return new domRetractReconfigureComWrapper( m_optfile.RetractReconfigure );
			}
		}

		/// <summary>
		/// Optfile information about multiaxis processing.
		/// </summary>
		public IMultiaxisRO Multiaxis
		{
			get
			{
				return new domMultiaxisComWrapper( m_optfile.Multiaxis );
			}
		}

		/// <summary>
		/// Optfile information about kinematics processing.
		/// </summary>
		public IKinematicsRO Kinematics
		{
			get
			{
				return new domKinematicsComWrapper( m_optfile.Kinematics );
			}
		}

		/// <summary>
		/// Parameters list.
		/// </summary>
		public IParameterListRO Parameters
		{
			get
			{
				return new domParameterListComWrapper( m_optfile.Parameters );
			}
		}

		/// <summary>
		/// Commands list.
		/// </summary>
		public ICommandListRO Commands
		{
			get
			{
				return new domCommandListComWrapper( m_optfile.Commands );
			}
		}

		/// <summary>
		/// Returns true, if optfile with addressing via XML 
		/// (any language expression that uses explicit XML-Parameter call)
		/// or with addressing via non-XPath-method 
		/// (simple calling of a parameter in format like this: core.xml.PARAMETERNAME)
		/// or  XML for Commands in format like this: core.node.COMMANDNAME.Parameters.PARAMETERNAME .
		/// </summary>
		public eAccessToXml AppropriateXmlAccess
		{
			get
			{
				return m_optfile.AppropriateXmlAccess;
			}
		}
		#endregion // second-level

		#region other
		/// <summary>
		/// List of character substitutions holded by optfile.
		/// </summary>
		public ICharacterSubstitutionListRO CharacterSubstitutions
		{
			get
			{
				return new domCharacterSubstitutionListComWrapper( m_optfile.CharacterSubstitutions );
			}
		}

		/// <summary>
		/// Merge Output with parent flag getter.
		/// </summary>
		public bool MergeOutputWithParent
		{
			get
			{
				return m_optfile.MergeOutputWithParent;
			}
		}
		
		public IStringVariableListRO StringVariableList
		{
			get
			{
				return new domStringVariablesComWrapper( m_optfile.StringVariableList );
			}
		}
		#endregion //other
		#endregion //IOptfile

		#region IMessageFormatter Members
		/// <summary>
		/// Retrieve formatted message within optfile-special substitution alphabet.
		/// A method formats string containing special substitution-alphabet 
		/// (strings defined in <see cref="eSpecialSubstitutionAlphabet"/> enumeration) 
		/// into result string in regard to current state of optfile-file.
		/// </summary>
		/// <param name="a_sMessage">Messages string to format.</param>
		/// <returns>Retrieved formatted message string.</returns>
		public string FormatMessageText( string a_sMessage )
		{
			// Requires the wrapped object to be a domOptfile; any other IOptfileRO gives a null
			// reference exception here.
			return (m_optfile as domOptfile).FormatMessage( a_sMessage );
		}
		#endregion

		#region IOptfileExternalInfo
		#region IOptfileExternalInfo Members
		/// <summary>
		/// Returns true if <see cref="IOptfileRO"/> supports cycle <paramref name="a_id"/>.
		/// </summary>
		/// <param name="a_id">Id of cycle.</param>
		/// <returns>true, if current instance of <see cref="IOptfileRO"/> supports 
		/// cycle <paramref name="a_id"/>; otherwise false.</returns>
		public bool IsCycleSupported( int a_id )
		{
			// The wrapped object must also implement IOptfileExternalInfo; otherwise the cast
			// yields null and the call throws.
			return (m_optfile as IOptfileExternalInfo).IsCycleSupported( a_id );
		}

		/// <summary>
		/// Returns value of property.
		/// </summary>
		/// <param name="a_id">Id of property.</param>
		/// <returns>Value of property.</returns>
		public object GetProperty( ePropertyId a_id )
		{
			return (m_optfile as IOptfileExternalInfo).GetProperty( a_id );
		}
		#endregion
		#endregion //IOptfileExternalInfo

		#region IMachineInfo
		/// <summary>
		/// The wrapped object must also implement IMachineInfo for this and GetGeometryElement to
		/// work.
		/// </summary>
		public string Definition
		{
			get
			{
				return (m_optfile as IMachineInfo).Definition;
			}
		}

		public object GetGeometryElement( string a_path )
		{
			return (m_optfile as IMachineInfo).GetGeometryElement( a_path );
		}
		#endregion
	}
}
