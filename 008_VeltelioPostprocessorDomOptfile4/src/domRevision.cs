using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// DOM element representing one revision of an Output File.
    /// </summary>
    /// 
    public class domRevision : domArrayElement<domRevisionList, IOptfileVisitor>
    {
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domRevision.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Public Methods
        #region Public Properties

        /// <summary>
        /// A description of the changes made in this revision of the Output File.
        /// </summary>
        /// 
        [ComparableAttribute]
        public string Comments
        {
            get
            {
                return m_Comments;
            }
            set
            {
                m_Comments = value;
                // The Comments setter sends the eChanged_TableFile_Text action, not a
                // revision-specific one, so listeners keyed on revision actions will not see
                // comment edits.
                Notify(CreateNotification(eAction.Text, this));
            }
        }

        /// <summary>
        /// The date and time when this revision of the Output File was created.
        /// </summary>
        /// 
        [ListElementIdentifier]
        public DateTime Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                m_Date = value;
                // Date is the list identifier for revisions, so changing it on an element already
                // in a list changes how that list identifies it.
                Notify(CreateNotification(eAction.Date, this));
            }
        }

        /// <summary>
        /// The author of this revision of the Output File.
        /// </summary>
        /// 
        [ComparableAttribute]
        public string Author
        {
            get
            {
                return m_author;
            }
            set
            {
                m_author = value;
                Notify(CreateNotification(eAction.Author, this));
            }
        }

        /// <summary>
        /// Indicates if this domRevision represents the state immediately before file 
        /// was saved (true), or after save (false)
        /// </summary>
        /// 
        public bool IsCreatedBeforeClosing
        {
            get
            {
                return m_isCreatedBeforeClosing;
            }
            set
            {
                // This setter sends no notification, unlike the other properties, so listeners are
                // not told when this flag changes.
                m_isCreatedBeforeClosing = value;
            }
        }


        #endregion Public Properties
        #region Private Fields

        private string m_Comments = string.Empty;
        private DateTime m_Date;
        private string m_author;
        /// <summary>
        /// A new revision counts as created after save until this flag is set.
        /// </summary>
        private bool m_isCreatedBeforeClosing = false;

        #endregion Private Fields

        #region IDisposable Members


        /// <summary>
        /// Creates a new domRevision that is a copy of this one.
        /// </summary>
        /// <returns>A deep copy of this domRevision.</returns>
        public override object Clone()
        {
            // The base class does the copying; this override adds nothing beyond returning the
            // typed copy.
            domRevision clone = base.Clone<domRevision>();
            return clone;
        }

        /// <summary>
        /// Revisions and their list report the same context.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.Revision; }
        }


        #endregion IDisposable Members


    }
}
