/*
 * Presents an optfile's info block in two groups: general descriptive fields and the revision
 * history. Each getter reads the wrapped IInfoRO or IRevisionRO on every call, so values follow
 * the current DOM rather than a copy. Fields that have setters send changes through
 * domModificationManagerEx.ExecuteCommand, using the wrapper's Modifier and an Info command. The
 * others, such as the dates, the format version and the creator, have no setter. The revision
 * list, in contrast, is built only once, at construction.
 */
using System;
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge]
	public class domInformationWrapper : domWrapperBase
	{
		domGeneralWrapper m_general;
		domRevisionListWrapper m_revisionList;
		/// <summary>
		/// a_info must not be null, because its RevisionList is read here and then walked item by
		/// item, so a null list fails too.
		/// </summary>
		public domInformationWrapper(Optfile.domInfo a_info)
		{
			m_general = new domGeneralWrapper(a_info);
			m_revisionList = new domRevisionListWrapper(a_info.RevisionList);
		}

		[DisplayName("General"), Comparable]
		public domGeneralWrapper General { get { return m_general; } }

		[DisplayName("Revision History"), Comparable]
		public domRevisionListWrapper RevisionList { get { return m_revisionList; } }

		public class domGeneralWrapper : domWrapperBase
		{
			 /// <summary>
			 /// Held as the read-only interface and read on every get, so after a setter's command
			 /// runs, the getter shows whatever the command left in the DOM.
			 /// </summary>
			 IInfoRO m_info;
			public domGeneralWrapper(IInfoRO a_info)
			{
				m_info = a_info;
			}

			[DisplayName("Format Version"), Comparable]
			public string FormatVersion		{	get { return m_info.FormatVersion; }	}

			/// <summary>
			/// Writable fields never assign to m_info; each setter issues its own Info command
			/// through this wrapper's Modifier.
			/// </summary>
			[DisplayName("Customer Name"), Comparable, AllowMerge] 
			public string CustomerName		{	get { return m_info.CustomerName; }		set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoCustomerName, value); }	}

			[DisplayName("Controller Manufacturer"), Comparable, AllowMerge] 
			public string ControllerManufacturer	{	get { return m_info.ControllerManufacturer; }	set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoControllerManufacturer, value); }	}

			[DisplayName("Controller Series"), Comparable, AllowMerge] 
			public string ControllerSeries	{	get { return m_info.ControllerSeries; }	set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoControllerSeries, value); }	}

			[DisplayName("Machine Tool Manufacturer"), Comparable, AllowMerge] 
			public string MachineToolManufacturer { get { return m_info.MachineToolManufacturer; } set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoMachineToolManufacturer, value); } }

			[DisplayName("Machine Tool Model"), Comparable, AllowMerge] 
			public string MachineToolModel	{	get { return m_info.MachineToolModel; } set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoMachineToolModel, value); } }

			/// <summary>
			/// This field and the other date and provenance fields below have no setter, so they
			/// cannot be assigned through this wrapper.
			/// </summary>
			[DisplayName("Created Date"), Comparable]
			public DateTime CreatedDate		{	get { return m_info.CreatedDate; }	}

			[DisplayName("Source Url"), Comparable] 
			public string SourceUrl			{	get { return m_info.SourceUrl; }	}

			[DisplayName("Modification Status"), Comparable]
			public bool ModificationStatus	{	get { return m_info.ModificationStatus; }	}

			[DisplayName("Created By"), Comparable]
			public string CreatedBy			{	get { return m_info.CreatedBy; }	}

			[DisplayName("Last Modified Date"), Comparable]
			public DateTime LastModifiedDate	{	get { return m_info.LastModifiedDate; }	}

			[DisplayName("Last Modified By"), Comparable]
			public string LastModifiedBy	{	get { return m_info.LastModifiedBy; }	}

			[DisplayName("Last Modified In"), Comparable]
			public string LastModifiedIn	{	get { return m_info.LastModifiedIn; }	}

			[DisplayName("Special Notes"), Comparable, AllowMerge] 
			public string SpecialNotes		{	get { return m_info.SpecialNotes; }		set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoSpecialNotes, value); }	}

			[DisplayName("Common Notes"), Comparable, AllowMerge] 
			public string CommonNotes		{	get { return m_info.CommonNotes; }		set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.InfoCommonNotes, value); }	}
		}

		public class domRevisionListWrapper : domWrapperBase
		{
			domWrapperList<domRevisionWrapper> m_revisionList;
			public domRevisionListWrapper(domRevisionList a_revisionHistory)
			{
				// Built once: the revisions present at construction are wrapped in order, so
				// revisions added to the DOM later do not appear here, although each wrapper still
				// reads its own revision live. An empty history gives an empty list.
				m_revisionList = new domWrapperList<domRevisionWrapper>();
				foreach (domRevision revision in a_revisionHistory)
					m_revisionList.Add(new domRevisionWrapper(revision));
			}

			[DisplayName("Revision History"), Comparable]
			public domWrapperList<domRevisionWrapper> RevisionList { get { return m_revisionList; } }
		}
	}

	/// <summary>
	/// A read-only view of one revision: it has no setters, so it gives no way to change a
	/// revision.
	/// </summary>
	public class domRevisionWrapper : domWrapperBase
	{
		IRevisionRO m_revision;
		public domRevisionWrapper(IRevisionRO a_revision)
		{
			m_revision = a_revision;
		}

		[DisplayName("Action"), Comparable]
		public eRevisionAction Action		{ get { return m_revision.Action; } }

		/// <summary>
		/// This is the only property in this class tagged ListElementIdentifier, so two revisions
		/// with the same Date carry the same identifier value.
		/// </summary>
		[DisplayName("Date"), ListElementIdentifier, Comparable]
		public DateTime Date		{ get { return m_revision.Date; } }

		[DisplayName("Author"), Comparable]
		public string Author		{ get { return m_revision.Author; } }

		[DisplayName("Application"), Comparable]
		public string Application	{ get { return m_revision.Application; } }

		[DisplayName("Version"), Comparable]
		public string Version		{ get { return m_revision.Version; } }

		/// <summary>
		/// Exposed as Filename, while the interface member it reads is FileName.
		/// </summary>
		[DisplayName("Filename"), Comparable]
		public string Filename		{ get { return m_revision.FileName; } }

		[DisplayName("Notes"), Comparable]
		public string Notes			{ get { return m_revision.Notes; } }
	}
}
