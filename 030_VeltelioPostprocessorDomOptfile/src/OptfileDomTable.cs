/*
 * Describes a named output table: its columns plus the comment markers, separators, heading, total
 * string, type and display flags. Each setter reports through Notify, and most of them skip the
 * notification when the value is unchanged. Clone and Assign copy the column list instead of
 * sharing it, while Assign keeps ConfigurationReference pointing at the same other table. The
 * factory creates tables with a fresh column list from the block list factory unless one is given.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domTable : domNamedElement<IOptfileVisitor>, IEquatable<domTable>, ITableRO
	{
		#region Constructors

		public domTable (string a_sId, string a_sName) : base (a_sId, a_sName)
		{
		}

		#endregion // Constructors

		public override void Accept (IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitTableStart (this))
			{
				// Columns are visited only when VisitTableStart returns true, through the block
				// list visitor interface the visitor must also implement.
				m_Columns.Accept ((IOptfileVisitorOfBlockList) a_visitor);
				a_visitor.VisitTableEnd (this);
			}
		}

		#region Properties

		[Comparable]
		public domColumnList Columns
		{
			get { return m_Columns; }
			set
			{
				m_Columns = value; 
				// The table owns the column list by setting its Parent. Columns and
				// ConfigurationReference notify even when the value is unchanged.
				m_Columns.Parent = this;
				Notify (CreateNotification (eAction.Columns, this));
			}
		}

		[Comparable]
		public string CommentEnd
		{
			get { return m_CommentEnd; }
			set
			{
				if (m_CommentEnd == value)
					return;
				m_CommentEnd = value;
				Notify (CreateNotification (eAction.CommentEnd, this));
			}
		}

		public bool IsCustomCommentEnd
		{
			// "\0" means no custom marker. It is also the field's starting value, so a new table
			// has none; null also counts as not custom.
			get { return m_CommentEnd != null && m_CommentEnd != "\0"; }
		}

		[Comparable]
		public string CommentStart
		{
			get { return m_CommentStart; }
			set
			{
				if (m_CommentStart == value)
					return;
				m_CommentStart = value;
				Notify (CreateNotification (eAction.CommentStart, this));
			}
		}

		public bool IsCustomCommentStart
		{
			// Same rule as IsCustomCommentEnd.
			get { return m_CommentStart != null && m_CommentStart != "\0"; }
		}

		[Comparable]
		public domTable ConfigurationReference
		{
			get { return m_ConfigurationReference; }
			set
			{
				m_ConfigurationReference = value;
				Notify (CreateNotification (eAction.ConfigurationReference, this));
			}
		}

		/// <summary>
		/// The read-only interface exposes the same referenced table.
		/// </summary>
		ITableRO ITableRO.ConfigurationReference { get { return m_ConfigurationReference as ITableRO; } }
		
		[Comparable]
		public string Description
		{
			get { return m_Description; }
			set
			{
				if (m_Description == value)
				{
					return;
				}
				m_Description = value;
				Notify (CreateNotification (eAction.Description, this));
			}
		}

		[Comparable]
		public string Heading
		{
			get { return m_Heading; }
			set
			{
				if (m_Heading == value)
					return;
				m_Heading = value;
				Notify (CreateNotification (eAction.Heading, this));
			}
		}

		[Comparable]
		public string HorizontalSeparator
		{
			get { return m_HorizontalSeparator; }
			set
			{
				if (m_HorizontalSeparator == value)
					return;
				m_HorizontalSeparator = value;
				Notify (CreateNotification (eAction.HorizontalSeparator, this));
			}
		}

		public bool IsUser
		{
			get { return true; }
		}

		[Comparable]
		public bool OutputHeading
		{
			get { return m_OutputHeading; }
			set
			{
				if (m_OutputHeading == value)
					return;
				m_OutputHeading = value;
				Notify (CreateNotification (eAction.OutputHeading, this));
			}
		}

		[Comparable]
		public string TotalString
		{
			get { return m_TotalString; }
			set
			{
				if (m_TotalString == value)
					return;
				m_TotalString = value;
				Notify (CreateNotification (eAction.TotalString, this));
			}
		}

		/// <summary>
		/// Type has no [Comparable] attribute, though Equals still compares it.
		/// </summary>
		public eTableType Type
		{
			get { return m_Type; }
			set
			{
				if (m_Type == value)
					return;
				m_Type = value;
				Notify (CreateNotification (eAction.Type, this));
			}
		}

		[Comparable]
		public string VerticalSeparator
		{
			get { return m_VerticalSeparator; }
			set
			{
				if (m_VerticalSeparator == value)
					return;
				m_VerticalSeparator = value;
				Notify (CreateNotification (eAction.VerticalSeparator, this));
			}
		}

		[Comparable]
		public bool ViewAsComment
		{
			get { return m_ViewAsComment; }
			set
			{
				if (m_ViewAsComment == value)
					return;
				m_ViewAsComment = value;
				Notify (CreateNotification (eAction.ViewAsComment, this));
			}
		}

		#endregion // Properties

		#region IEquatable<domTable> Interface

		public bool Equals (domTable a_other)
		{
			// Compares every setting in turn, then the columns. The referenced table goes through
			// its own Equals, and a null reference equals only a null reference.
			if (!m_CommentEnd.Equals (a_other.m_CommentEnd))
				return false;
			if (!m_CommentStart.Equals (a_other.m_CommentStart))
				return false;
			if (m_ConfigurationReference == null)
			{
				if (a_other.m_ConfigurationReference != null)
					return false;
			}
			else if (a_other.m_ConfigurationReference == null || !m_ConfigurationReference.Equals (a_other.m_ConfigurationReference))
				return false;
			if (!m_Description.Equals (a_other.m_Description))
				return false;
			if (!m_Heading.Equals(a_other.m_Heading))
				return false;
			if (!m_HorizontalSeparator.Equals (a_other.m_HorizontalSeparator))
				return false;
			if (!m_OutputHeading.Equals(a_other.m_OutputHeading))
				return false;
			if (!m_TotalString.Equals (a_other.m_TotalString))
				return false;
			if (!m_Type.Equals (a_other.m_Type))
				return false;
			if (!m_VerticalSeparator.Equals (a_other.m_VerticalSeparator))
				return false;
			if (!m_ViewAsComment.Equals (a_other.m_ViewAsComment))
				return false;
			return m_Columns.Equals (a_other.m_Columns);
		}

		public override object Clone ()
		{
			domTable clone = base.Clone<domTable> ();
			// The column list is replaced with its clone, so the copy owns its own columns.
			clone.Columns = m_Columns.Clone () as domColumnList;
			return clone;
		}

		#endregion // IEquatable<domTable> Interface

		#region Overrides

		public override eContext Context
		{
			get { return eContext.Table; }
		}

		#endregion

		public void Assign (domTable a_other)
		{
			// Columns are cloned, while the configuration reference is shared. Each setter raises
			// its own notification, and the string, flag and type setters stay quiet when the
			// value already matches.
			this.Columns = a_other.Columns.Clone () as domColumnList;
			this.Columns.Parent = this;
			this.CommentEnd = a_other.CommentEnd;
			this.CommentStart = a_other.CommentStart;
			this.ConfigurationReference = a_other.ConfigurationReference;
			this.Description = a_other.Description;
			this.Heading = a_other.Heading;
			this.HorizontalSeparator = a_other.HorizontalSeparator;
			this.OutputHeading = a_other.OutputHeading;
			this.TotalString = a_other.TotalString;
			this.Type = a_other.Type;
			this.VerticalSeparator = a_other.VerticalSeparator;
			this.ViewAsComment = a_other.ViewAsComment;
		}

		#region Member Data

		private domTable		m_ConfigurationReference;
		private eTableType		m_Type;
		private domColumnList	m_Columns = new domColumnList();
		/// <summary>
		/// "\0" is the value that IsCustomCommentStart and IsCustomCommentEnd treat as not set.
		/// </summary>
		private string			m_CommentEnd = "\0";
		private string			m_CommentStart = "\0";
		private string			m_Description = string.Empty;
		private string			m_Heading = string.Empty;
		private string			m_HorizontalSeparator = "-";
		private bool			m_OutputHeading = true;
		private string			m_TotalString = string.Empty;
		private string			m_VerticalSeparator = "|";
		private bool			m_ViewAsComment = true;

		#endregion // Member Data
	}

	public class domTableFactory : domFactoryWithPrototypeList<domTableFactory, domTableList>
	{
		public domTable CreateTable (string a_sId, string a_sName, eTableType a_tableType)
		{
			// Uses an empty column list from the block list factory singleton.
			return CreateTable (a_sId, a_sName, a_tableType, domFactory<domBlockListFactory>.Instance.CreateColumnList ());
		}

		public domTable CreateTable (string a_sId, string a_sName, eTableType a_tableType, domColumnList a_itemList)
		{
			var table = new domTable (a_sId, a_sName);
			// Columns is set before Type, so listeners see the two changes in that order.
			table.Columns = a_itemList;
			table.Type = a_tableType;
			return table;
		}
	}
}
