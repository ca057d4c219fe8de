/*
 * One entry in an optfile's revision list: the action, date, author, application, version, file
 * name and notes of a change, plus a ModifyPermission flag. Most properties are Comparable, and
 * each of their setters stores the value and then sends a notification whose payload is the
 * revision itself. Date also carries ListElementIdentifier. ModifyPermission is neither Comparable
 * nor notifying. domRevisionList.FillFileName writes FileName through its setter, so that path
 * notifies too.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Represents list element Revision of optfile
    /// </summary>
    public class domRevision : domArrayElement<domRevisionList, IOptfileVisitor>,
        IRevisionRO
    {
        /// <summary>
        /// Backing fields; their defaults fix the state of a revision before any setter runs.
        /// </summary>
        private eRevisionAction m_eAction;
        private bool m_bModifyPermission;
        /// <summary>
        /// DateTime.MinValue stands for a date not yet set.
        /// </summary>
        private DateTime m_Date = DateTime.MinValue;
        /// <summary>
        /// Strings start empty, so FillFileName's null-or-empty check is true for a new revision.
        /// </summary>
        private string m_sAuthor = String.Empty;
        private string m_sApplication = String.Empty;
        private string m_sVersion = String.Empty;
        private string m_sFilename = String.Empty;
        private string m_sNotes = String.Empty;
        #region implementing domElement
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Dispatches to the visitor's revision method; the list's Accept calls this for each
            // entry.
            a_visitor.VisitRevision(this);
        }
        #endregion
        /// <summary>
        /// Default constructor 
        /// </summary>
        public domRevision()
            : base()
        {
        }

        #region implementing IRevisionRO
        /// <summary>
        /// Revision edit action
        /// </summary>
        [Comparable]
        public eRevisionAction Action
        {
            get { return m_eAction; }
            // The payload is this revision, not the new value, unlike in domProtection.
            set { m_eAction = value; Notify(CreateNotification(eAction.Action, this)); }
        }

        /// <summary>
        /// Revision creation date
        /// </summary>
        [ListElementIdentifier]
        [Comparable]
        public DateTime Date
        {
            get { return m_Date; }
            // Date carries ListElementIdentifier as well as Comparable, the only property here
            // with both.
            set { m_Date = value; Notify(CreateNotification(eAction.Date, this)); }
        }

        /// <summary>
        /// Revision author
        /// </summary>
        [Comparable]
        public string Author
        {
            get { return m_sAuthor; }
            // Notifies on every assignment, even when the author is unchanged.
            set { m_sAuthor = value; Notify(CreateNotification(eAction.Author, this)); }
        }

        /// <summary>
        /// A revision Application
        /// </summary>
        [Comparable]
        public string Application
        {
            get { return m_sApplication; }
            set { m_sApplication = value; Notify(CreateNotification(eAction.Application, this)); }
        }

        /// <summary>
        /// A revision Version
        /// </summary>
        [Comparable]
        public string Version
        {
            get { return m_sVersion; }
            set { m_sVersion = value; Notify(CreateNotification(eAction.Version, this)); }
        }

        /// <summary>
        /// A revision FileName
        /// </summary>
        [Comparable]
        public string FileName
        {
            get { return m_sFilename; }
            // FillFileName in the owning list writes here, so filled-in names raise notifications.
            set { m_sFilename = value; Notify(CreateNotification(eAction.Filename, this)); }
        }

        /// <summary>
        /// A revision Notes
        /// </summary>
        [Comparable]
        public string Notes
        {
            get { return m_sNotes; }
            set { m_sNotes = value; Notify(CreateNotification(eAction.Notes, this)); }
        }

        /// <summary>
        /// A revision ModifyPermission
        /// </summary>
        public bool ModifyPermission
        {
            get { return m_bModifyPermission; }
            // A plain assignment with no notification, and not Comparable, so changes to this flag
            // are silent.
            set { m_bModifyPermission = value; }
        }
        #endregion
        #region implementing domElement<domRevision,IOptfileVisitor>
        public override object Clone()
        {
            // Clones through the generic helper for this type.
            return Clone<domRevision>();
        }
        #endregion

        #region  implementing domElement
        public override eContext Context
        {
            get { return eContext.Revision; }
        }
        #endregion
    }
}
