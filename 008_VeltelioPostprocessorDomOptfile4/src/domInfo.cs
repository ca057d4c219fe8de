/*
 * Holds the descriptive data of an Optfile: authorship, controller and machine tool names, notes,
 * creation and modification times and a list of revisions. Each setter stores its value and raises
 * a notification whose payload is the new value. The revision list is the only child object. Its
 * setter makes this element its Parent, Clone gives the copy its own list, and Accept walks it
 * between VisitStart and VisitEnd.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Optfile information. </summary>
public class domInfo: domElement<domOptfile,IOptfileVisitor>
{
        /// <summary>   Default constructor. </summary>
        public domInfo()
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                // A false result from VisitStart skips both the revisions and VisitEnd.
                if(a_visitor.VisitStart(this))
                {
                        // m_Revisions is set only by the Revisions setter; until a list is
                        // assigned it is null and this loop is skipped.
                        if(m_Revisions != null)
                                foreach(var revision in m_Revisions)
                                        revision.Accept(a_visitor);
                
                        a_visitor.VisitEnd(this);
                }
        }

        /// <summary>   Gets/sets the Author. </summary>
        ///
        /// <value>   The Author. </value>
        [ComparableAttribute]
        public string Author
        {
                get{return m_Author;}
                set
                {
                        m_Author = value;
                    // The payload is the new value itself rather than this element, as in every
                    // setter of this class.
                    Notify(CreateNotification(eAction.Author, value));
                }
        }

        [ComparableAttribute]
        public string Controller
        {
                get{return m_Controller;}
                set
                {
                        m_Controller = value;
                    Notify(CreateNotification(eAction.Controller, value));
                }
        }

        /// <summary>   Gets/sets the Controller Model. </summary>
        ///
        /// <value>   The Controller Model. </value>
        [ComparableAttribute]
        public string ControllerModel
        {
                get{return m_ControllerModel;}
                set
                {
                        m_ControllerModel = value;
                    Notify(CreateNotification(eAction.ControllerModel,value));
                }
        }

        /// <summary>   Gets/sets the date time when the Optfile was created. </summary>
        ///
        /// <value>   The date time. </value>
        [ComparableAttribute]
        public DateTime Created
        {
                get{ return m_Created; }
                set
                {
                    m_Created = value;
                    Notify(CreateNotification(eAction.Created, value));
                }
        }

        [ComparableAttribute]
        public string Customer
        {
                get{ return m_Customer; }
                set
                {
                        m_Customer = value;
                    Notify(CreateNotification(eAction.Customer, value));
                }
        }

        /// <summary>   Gets/sets the last modified date time of the Optfile. </summary>
        ///
        /// <value>   The last modified. </value>
        [ComparableAttribute]
        public DateTime LastModified
        {
                get{return m_LastModified;}
                set
                {
                        m_LastModified = value;
                    Notify(CreateNotification(eAction.LastModified, value));
                }
        }

        /// <summary>   Gets/sets the last user. </summary>
        ///
        /// <value>   The last user. </value>
        [ComparableAttribute]
        public string LastUser
        {
                get{return m_LastUser;}
                set
                {
                        m_LastUser = value;
                    Notify(CreateNotification(eAction.LastUser, value));
                }
        }

        [ComparableAttribute]
        public string MachineTool
        {
                get{return m_MachineTool;}
                set
                {
                        m_MachineTool = value;
                    Notify(CreateNotification(eAction.MachineTool, value));
                }
        }

        [ComparableAttribute]
        public string MachineToolModel
        {
                get{return m_MachineToolModel;}
                set
                {
                        m_MachineToolModel = value;
                    Notify(CreateNotification(eAction.MachineToolModel, value));
                }
        }

        [ComparableAttribute]
        public string Notes
        {
                get{return m_Notes;}
                set
                {
                        m_Notes = value;
                    Notify(CreateNotification(eAction.Notes, value));
                }
        }

        [ComparableAttribute]
        public domRevisionList Revisions
        {
                get{return m_Revisions;}
                set
                {
                        // Assigning null makes the next line throw, so the list cannot be cleared
                        // through this setter; the new list is reparented before observers are
                        // notified.
                        m_Revisions = value;
                        m_Revisions.Parent = this;
                    Notify(CreateNotification(eAction.Revisions, value));
                }
        }

        [ComparableAttribute]
        public string SpecialNotes
        {
                get{return m_SpecialNotes;}
                set
                {
                        m_SpecialNotes = value;
                    Notify(CreateNotification(eAction.SpecialNotes, value));
                }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                // Clone<domInfo>() copies the element. A present revision list is then cloned and
                // set through Revisions, so the copy has its own list whose Parent is the copy,
                // and that assignment raises a Revisions notification on the copy.
                domInfo info = Clone<domInfo>();
                if(m_Revisions != null)
                        info.Revisions = m_Revisions.Clone() as domRevisionList;
                return info;
        }

        public override eContext Context
        {
                get { return eContext.Optfile; }
        }

        /// <summary>
        /// String fields start empty rather than null, so callers read an empty string until a
        /// value is assigned.
        /// </summary>
        private string  m_Author = string.Empty;
        private string  m_Controller = string.Empty;
        private string  m_ControllerModel = string.Empty;
        /// <summary>
        /// Defaults to the local clock time at which the object is constructed.
        /// </summary>
        private DateTime    m_Created = DateTime.Now;
        private string  m_Customer = string.Empty;
        /// <summary>
        /// Without an initializer this starts at DateTime.MinValue until it is set.
        /// </summary>
        private DateTime    m_LastModified;
        private string  m_LastUser = string.Empty;
        private string  m_MachineTool = string.Empty;
        private string  m_MachineToolModel = string.Empty;
        private string  m_Notes = string.Empty;
        /// <summary>
        /// Stays null until the Revisions setter runs; Clone and Accept both check for that.
        /// </summary>
        private domRevisionList m_Revisions;
        private string  m_SpecialNotes = string.Empty;
}
}
