using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Interface implements <see cref="IInfoRO"/> interface wrapper for COM execuion.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IInfoRO ) )]
	[Guid( "5777D0D5-DDE3-4706-84A2-A9BC78A36FFD" )]
	public class domInfoComWrapper : IInfoRO
	{
		/// <summary>
		/// Wrapped instance set once in the constructor; every member forwards to it, so a null
		/// argument only fails on first property access.
		/// </summary>
		private IInfoRO m_info;

		/// <summary>
		/// <see cref="domInfoComWrapper"/> constructor.
		/// </summary>
		/// <param name="a_info">Instance of <see cref="IInfoRO"/> interface to wrap.</param>
		public domInfoComWrapper( IInfoRO a_info )
		{
			m_info = a_info;
		}


		#region IInfoRO Members
		/// <summary>
		/// Version of file format.
		/// </summary>
		public string FormatVersion
		{
			get
			{
				return m_info.FormatVersion;
			}
		}

		/// <summary>
		/// Name of customer.
		/// </summary>
		public string CustomerName
		{
			get
			{
				return m_info.CustomerName;
			}
		}

		/// <summary>
		/// Name of controller manufacturer.
		/// </summary>
		public string ControllerManufacturer
		{
			get
			{
				return m_info.ControllerManufacturer;
			}
		}

		/// <summary>
		/// Controller series.
		/// </summary>
		public string ControllerSeries
		{
			get
			{
				return m_info.ControllerSeries;
			}
		}

		/// <summary>
		/// Name of machine tool factory-builder.
		/// </summary>
		public string MachineToolManufacturer
		{
			get
			{
				return m_info.MachineToolManufacturer;
			}
		}

		/// <summary>
		/// Name of machine tool model.
		/// </summary>
		public string MachineToolModel
		{
			get
			{
				return m_info.MachineToolModel;
			}
		}

		/// <summary>
		/// Date when optfile was created.
		/// </summary>
		public DateTime CreatedDate
		{
			get
			{
				return m_info.CreatedDate;
			}
		}

		/// <summary>
		/// Name of author of optfile.
		/// </summary>
		public string CreatedBy
		{
			get
			{
				return m_info.CreatedBy;
			}
		}

		/// <summary>
		/// Date of last modification of <see cref="IOptfileRO"/> instance.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				return m_info.LastModifiedDate;
			}
		}

		/// <summary>
		/// Name of last modifier.
		/// </summary>
		public string LastModifiedBy
		{
			get
			{
				return m_info.LastModifiedBy;
			}
		}

		/// <summary>
		/// Powermill version in which optfile were last modified.
		/// </summary>
		public string LastModifiedIn
		{
			get
			{
				return m_info.LastModifiedIn;
			}
		}

		/// <summary>
		/// Special information about <see cref="IOptfileRO"/>.
		/// </summary>
		public string SpecialNotes
		{
			get
			{
				return m_info.SpecialNotes;
			}
		}

		/// <summary>
		/// Common information about <see cref="IOptfileRO"/>.
		/// </summary>
		public string CommonNotes
		{
			get
			{
				return m_info.CommonNotes;
			}
		}

		/// <summary>
		/// List with records about modification history of annexed file.
		/// </summary>
		public IRevisionListRO RevisionList
		{
			get
			{
				// A new wrapper is built on every read, so two reads never return the same object
				// reference to a COM client.
				return new domRevisionListComWrapper( m_info.RevisionList );
			}
		}

		/// <summary>
		/// Version of PowerMill in which optfile was modified at last time.
		/// </summary>
		public string LastModifiedInVersion
		{
			get
			{
				return m_info.LastModifiedInVersion;
			}
		}

		/// <summary>
		/// Url of source template if <see cref="IOptfileRO"/> was downloaded from the Internet .
		/// </summary>
		public string SourceUrl
		{
			get
			{
				return m_info.SourceUrl;
			}
		}

		/// <summary>
		/// Forwarded unchanged; whatever the wrapped instance reports as its modification state is
		/// what scripting clients see.
		/// </summary>
		public bool ModificationStatus
		{
			get
			{
				return m_info.ModificationStatus;
			}
		}
		#endregion
	}
}
