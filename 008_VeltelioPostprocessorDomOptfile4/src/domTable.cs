using System;
using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// Description of class domTable.
	/// </summary>
	/// 
	public class domTable : domNamedElement<IOptfileVisitor>, IEquatable<domTable>
	{
		#region Public Constructors

		public domTable( string a_sId, string a_sName )
			: base( a_sId, a_sName )
		{
		}

		#endregion Public Constructors

		#region Public Methods

		/// <summary>
		/// Notifies an IOptfileVisitor that this class is visiting a domTable.
		/// </summary>
		/// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
		/// 
		public override void Accept( IOptfileVisitor a_visitor )
		{
			// Only the columns are visited under a table, and they are skipped when VisitStart
			// returns false.
			if ( a_visitor.VisitStart( this ) )
			{
				m_Columns.Accept( a_visitor );
				a_visitor.VisitEnd( this );
			}
		}

		#endregion Public Methods
		#region Public Properties

		/// <summary>
		/// A domColumnList containing the columns in the table.
		/// </summary>
		/// 
		[ComparableAttribute]
		public domColumnList Columns
		{
			get
			{
				return m_Columns;
			}
			set
			{
				m_Columns = value;
				// The column list is reparented to this table before the notification is sent.
				// Assigning null throws after the field has been set.
				m_Columns.Parent = this;
				Notify( CreateNotification( eAction.Columns, this ) );
			}
		}

		/// <summary>
		/// A String which indicates the end of a comment.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string CommentEnd
		{
			get
			{
				return m_CommentEnd;
			}
			set
			{
				m_CommentEnd = value;
				Notify( CreateNotification( eAction.CommentEnd, this ) );
			}
		}

		/// <summary>
		/// A String which indicates the start of a comment.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string CommentStart
		{
			get
			{
				return m_CommentStart;
			}
			set
			{
				m_CommentStart = value;
				Notify( CreateNotification( eAction.CommentStart, this ) );
			}
		}

		/// <summary>
		/// A reference to a table which tells the configuration to filter out
		/// relevant parameters by.
		/// </summary>
		/// 
		[ComparableAttribute]
		public domTable ConfigurationReference
		{
			get
			{
				return m_ConfigurationReference;
			}
			set
			{
				// This is a reference to another table, and Clone and Assign do not copy it
				// deeply.
				m_ConfigurationReference = value;
				Notify( CreateNotification( eAction.ConfigurationReference, this ) );
			}
		}

		/// <summary>
		/// A description of what the Table represents.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
				Notify( CreateNotification( eAction.Description, this ) );
			}
		}

		/// <summary>
		/// The text to output at the head of the Table when outputting a
		/// listing. For example, "HEADING:. This is generally only used when
		/// OutputHeading is true.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string Heading
		{
			get
			{
				return m_Heading;
			}
			set
			{
				m_Heading = value;
				Notify( CreateNotification( eAction.Heading, this ) );
			}
		}

		/// <summary>
		/// A String which is used between columns when outputting this domTable.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string HorizontalSeparator
		{
			get
			{
				return m_HorizontalSeparator;
			}
			set
			{
				m_HorizontalSeparator = value;
				Notify( CreateNotification( eAction.HorizontalSeparator, this ) );
			}
		}

		/// <summary>
		/// True if the table was entered by the user, false if it is an existing
		/// table in the system tables list.
		/// </summary>
		/// 
		public bool IsUser
		{
			get
			{
				// IsUser always returns true.
				return true;
			}
		}

		/// <summary>
		/// True if the table should always output the heading.
		/// </summary>
		/// 
		[ComparableAttribute]
		public bool OutputHeading
		{
			get
			{
				return m_OutputHeading;
			}
			set
			{
				m_OutputHeading = value;
				Notify( CreateNotification( eAction.OutputHeading, this ) );
			}
		}

		/// <summary>
		/// A String to output to indicate the total.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string TotalString
		{
			get
			{
				return m_TotalString;
			}
			set
			{
				m_TotalString = value;
				Notify( CreateNotification( eAction.TotalString, this ) );
			}
		}

        /// <summary>
        /// The type of data in and the structure of this domTable.@see eTableType
        /// </summary>
        /// 
        public eTableType Type
        {
            // Type has no Comparable attribute, unlike the other settings, but Equals still
            // compares it.
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
                Notify(CreateNotification(eAction.Type, this));
            }
        }

		/// <summary>
		/// A String which is used between rows when outputting this domTable.
		/// </summary>
		/// 
		[ComparableAttribute]
		public string VerticalSeparator
		{
			get
			{
				return m_VerticalSeparator;
			}
			set
			{
				m_VerticalSeparator = value;
				Notify( CreateNotification( eAction.VerticalSeparator, this ) );
			}
		}

		/// <summary>
		/// True if the table should always be output as a comment.
		/// </summary>
		/// 
		[ComparableAttribute]
		public bool ViewAsComment
		{
			get
			{
				return m_ViewAsComment;
			}
			set
			{
				m_ViewAsComment = value;
				Notify( CreateNotification( eAction.ViewAsComment, this ) );
			}
		}

		#endregion Public Properties

		#region Private Fields

		private domColumnList m_Columns;
		private string m_CommentEnd = string.Empty;
		private string m_CommentStart = string.Empty;
		private domTable m_ConfigurationReference;
		private string m_Description = string.Empty;
		private string m_Heading = string.Empty;
		private string m_HorizontalSeparator = string.Empty;
		/// <summary>
		/// New tables output the heading and are shown as comments by default.
		/// </summary>
		private bool m_OutputHeading = true;
		private string m_TotalString = string.Empty;
		private eTableType m_Type;
		private string m_VerticalSeparator = string.Empty;
		private bool m_ViewAsComment = true;

		#endregion Private Fields

		#region IDisposable Members

		/// <summary>
		/// The id and name are not compared. A null argument throws, and null string fields on this
		/// table throw as well.
		/// </summary>
		public bool Equals( domTable a_other )
		{
			if ( m_CommentEnd.Equals( a_other.m_CommentEnd ) == false )
			{
				return false;
			}
			if ( m_CommentStart.Equals( a_other.m_CommentStart ) == false )
			{
				return false;
			}
			// When both references are null, they count as equal. Otherwise the referenced tables
			// are compared recursively with this Equals.
			if ( m_ConfigurationReference == null )
			{
				if ( a_other.m_ConfigurationReference != null )
				{
					return false;
				}
			}
			else if ( a_other.m_ConfigurationReference == null || m_ConfigurationReference.Equals( a_other.m_ConfigurationReference ) == false )
			{
				return false;
			}
			if ( m_Description.Equals( a_other.m_Description ) == false )
			{
				return false;
			}
			if ( m_Heading.Equals( a_other.m_Heading ) == false )
			{
				return false;
			}
			if ( m_HorizontalSeparator.Equals( a_other.m_HorizontalSeparator ) == false )
			{
				return false;
			}
			if ( m_OutputHeading.Equals( a_other.m_OutputHeading ) == false )
			{
				return false;
			}
			if ( m_TotalString.Equals( a_other.m_TotalString ) == false )
			{
				return false;
			}
			if ( m_Type.Equals( a_other.m_Type ) == false )
			{
				return false;
			}
			if ( m_VerticalSeparator.Equals( a_other.m_VerticalSeparator ) == false )
			{
				return false;
			}
			if ( m_ViewAsComment.Equals( a_other.m_ViewAsComment ) == false )
			{
				return false;
			}
			// The columns are compared last, after all the cheaper field checks.
			return m_Columns.Equals( a_other.m_Columns );
		}

		/// <summary>
		/// Creates a new <c>domTable</c> that is a copy of this one.
		/// @test A copy of the <c>domTable</c> can be created.
		/// </summary>
		/// <returns>A deep copy of this <c>domTable</c>.</returns>
		///
		public override object Clone()
		{
			domTable clone = base.Clone<domTable>();
			// The columns are cloned so the copy gets its own list parented to it.
			// ConfigurationReference stays shared with the original.
			clone.Columns = m_Columns.Clone() as domColumnList;
			return clone;
		}

		public override eContext Context
		{
			get { return eContext.Table; }
		}

		#endregion IDisposable Members

		#region Additional Members

		public void Assign( domTable a_other )
		{
			// Columns is assigned by reference, so a_other's list is reparented to this table.
			// Each assignment in this method sends its own notification.
			Columns = a_other.Columns;
			CommentEnd = a_other.CommentEnd;
			CommentStart = a_other.CommentStart;
			ConfigurationReference = a_other.ConfigurationReference;
			Description = a_other.Description;
			Heading = a_other.Heading;
			HorizontalSeparator = a_other.HorizontalSeparator;
			OutputHeading = a_other.OutputHeading;
			TotalString = a_other.TotalString;
			Type = a_other.Type;
			VerticalSeparator = a_other.VerticalSeparator;
			ViewAsComment = a_other.ViewAsComment;
		}

		#endregion Additional Members
		#region Other Stuff

		/// <summary>
		/// Every name is accepted here, so this override never rejects a name.
		/// </summary>
		public override void CheckName( string a_sName )
		{
			return;
		}

		#endregion Other Stuff
	}
}
