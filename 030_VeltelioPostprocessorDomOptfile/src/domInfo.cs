/*
 * Holds the descriptive header of an optfile: its format version, customer, controller and
 * machine-tool identifiers, creation and last-modification stamps, notes and a revision list. Most
 * setters store the new value and then call Notify with an action tag naming the field. SourceUrl
 * and ModificationStatus are the exceptions and do not notify. Accept brackets a walk of the
 * revision list between VisitInfoStart and VisitInfoEnd. UpdateModifiedFields copies the newest
 * revision into the last-modified fields. The explicit IInfoRO members give a read-only view over
 * the same backing fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  ///   Represents a block that holds information regarding the source of the optfile.
  /// </summary>
  public class domInfo : domElement< domOptfile, IOptfileVisitor >, IInfoRO
  {
    #region Member data...

    private string m_formatVersion = string.Empty;

    private string m_customerName = string.Empty;

    private string m_controllerManufacturer = string.Empty;

    private string m_controllerSeries = string.Empty;

    private string m_machineToolManufacturer = string.Empty;

    private string m_machineToolModel = string.Empty;

    /// <summary>
    /// Stamped once per instance, when the instance is constructed: the local clock is read and
    /// converted to UTC, so the default is a UTC time rather than local time.
    /// </summary>
    private DateTime m_createdDate = TimeZone.CurrentTimeZone.ToUniversalTime( DateTime.Now );

    private string m_createdBy = string.Empty;

    /// <summary>
    /// Has no initializer, so it stays default(DateTime), which is DateTime.MinValue, until the
    /// setter or UpdateModifiedFields assigns it.
    /// </summary>
    private DateTime m_lastModifiedDate;

    private string m_lastModifiedBy = string.Empty;

    private string m_lastModifiedIn = string.Empty;

    private string m_lastModifiedInVersion = string.Empty;

    private string m_specialNotes = string.Empty; //Special function processor notes

    private string m_commonNotes = string.Empty; //Notes relevant to the full optfile

    /// <summary>
    /// Starts as null, and Accept, UpdateModifiedFields and Clone all dereference it, so
    /// RevisionList must be assigned before any of them is called.
    /// </summary>
    private domRevisionList m_revisionHistoryList; //List of modification history of optfile
    #endregion

    #region Constructor...

    public domInfo()
    {

    }

    #endregion

    //Being derivative of visitable, domInfo needs to support the Accept method that was defined in domOptfileVisitable
    public override void Accept( IOptfileVisitor a_visitor )
    {
      // When VisitInfoStart returns false, both the revision list and VisitInfoEnd are skipped, so
      // a visitor can prune this whole block.
      if( a_visitor.VisitInfoStart( this ) )
      {
        //Now visit the subelements of domInfo---all of which are visitable themselves...
        RevisionList.Accept( a_visitor );
        a_visitor.VisitInfoEnd( this );
      }
    }
    #region Public vars...

    [Comparable]
    public string FormatVersion
    {
      get { return m_formatVersion; }
      set
      {
        m_formatVersion = value;
        // The field is written before Notify runs, so any observer that reads the property back
        // sees the new value.
        Notify( CreateNotification( eAction.FormatVersion, value ) );
      }
    }

    [Comparable]
    public string CustomerName
    {
      get { return m_customerName; }
      set
      {
        m_customerName = value;
        Notify( CreateNotification( eAction.CustomerName, value ) );
      }
    }

    [Comparable]
    public string ControllerManufacturer
    {
      get { return m_controllerManufacturer; }
      set
      {
        m_controllerManufacturer = value;
        Notify( CreateNotification( eAction.ControllerManufacturer, value ) );
      }
    }

    [Comparable]
    public string ControllerSeries
    {
      get { return m_controllerSeries; }
      set
      {
        m_controllerSeries = value;
        Notify( CreateNotification( eAction.ControllerSeries, value ) );
      }
    }

    [Comparable]
    public string MachineToolManufacturer
    {
      get { return m_machineToolManufacturer; }
      set
      {
        m_machineToolManufacturer = value;
        Notify( CreateNotification( eAction.MachineToolManufacturer, value ) );
      }
    }

    [Comparable]
    public string MachineToolModel
    {
      get { return m_machineToolModel; }
      set
      {
        m_machineToolModel = value;
        Notify( CreateNotification( eAction.MachineToolModel, value ) );
      }
    }

    [Comparable]
    public DateTime CreatedDate
    {
      get { return m_createdDate; }
      set
      {
        m_createdDate = value;
        Notify( CreateNotification( eAction.CreatedDate, value ) );
      }
    }

    [Comparable]
    public string CreatedBy
    {
      get { return m_createdBy; }
      set
      {
        m_createdBy = value;
        Notify( CreateNotification( eAction.CreatedBy, value ) );
      }
    }

    [Comparable]
    public DateTime LastModifiedDate
    {
      get { return m_lastModifiedDate; }
      set
      {
        m_lastModifiedDate = value;
        Notify( CreateNotification( eAction.LastModifiedDate, value ) );
      }
    }

    [Comparable]
    public string LastModifiedBy
    {
      get { return m_lastModifiedBy; }
      set
      {
        m_lastModifiedBy = value;
        Notify( CreateNotification( eAction.LastModifiedBy, value ) );
      }
    }

    [Comparable]
    public string LastModifiedIn
    {
      get { return m_lastModifiedIn; }
      set
      {
        m_lastModifiedIn = value;
        Notify( CreateNotification( eAction.LastModifiedIn, value ) );
      }
    }

    [Comparable]
    public string LastModifiedInVersion
    {
      get { return m_lastModifiedInVersion; }
      set
      {
        m_lastModifiedInVersion = value;
        Notify( CreateNotification( eAction.LastModifiedInVersion, value ) );
      }
    }

    /// <summary>
    /// Takes every last-modified field from the final entry of the revision list; for example, with
    /// revisions A then B, the fields come from B. Each assignment goes through its setter, so four
    /// notifications are raised. With an empty list the fields are left untouched, but
    /// ModificationStatus is still set to true.
    /// </summary>
    public void UpdateModifiedFields()
    {
      if( m_revisionHistoryList.Any() )
      {
        LastModifiedDate = m_revisionHistoryList.Last().Date;
        LastModifiedBy = m_revisionHistoryList.Last().Author;
        LastModifiedIn = m_revisionHistoryList.Last().Application;
        LastModifiedInVersion = m_revisionHistoryList.Last().Version;
      }
      ModificationStatus = true;     
    }

    [Comparable]
    public string SpecialNotes
    {
      get { return m_specialNotes; }
      set
      {
        m_specialNotes = value;
        Notify( CreateNotification( eAction.SpecialNotes, value ) );
      }
    }
    [Comparable]
    public string CommonNotes
    {
      get { return m_commonNotes; }
      set
      {
        m_commonNotes = value;
        Notify( CreateNotification( eAction.CommonNotes, value ) );
      }
    }
    
    [Comparable]
    public domRevisionList RevisionList
    {
      get { return m_revisionHistoryList; }
      set 
      { 
        m_revisionHistoryList = value;
        // Re-parents the assigned list to this block. A null value throws here, before Notify is
        // reached.
        m_revisionHistoryList.Parent = this;
        Notify( CreateNotification( eAction.RevisionList, value ) );
      }
    }

    /// <summary>
    /// Defaults to null rather than string.Empty, unlike the other text fields.
    /// </summary>
    string m_sourceUrl;

    [Comparable]
    public string SourceUrl
    {
      get { return m_sourceUrl; }
      set
      {
        // Unlike the other setters, this one raises no notification.
        m_sourceUrl = value;
      }
    }


    /// <summary>
    /// Starts as true and changes without notification; UpdateModifiedFields sets it back to true.
    /// </summary>
    private bool m_modificationStatus = true; //Contexts (during processing) should update domInfo.

    [Comparable]
    public bool ModificationStatus
    {
      get { return m_modificationStatus; }
      set { m_modificationStatus = value; }
    }
    #endregion

    #region Public virtual functions...

    public override object Clone()
    {
      domInfo info = base.Clone< domInfo >();
      // The clone's list is replaced with a clone of this list through the RevisionList setter,
      // which points the new list's Parent at the copy and raises a RevisionList notification on
      // the copy.
      info.RevisionList = m_revisionHistoryList.Clone() as domRevisionList;

      return info;     
    }

    #endregion

    public override eContext Context
    {
      get { return eContext.Info; }
    }

    #region IInfoRO implementation...

    /// <summary>
    /// These explicit members return the backing fields directly, so holders of IInfoRO can read
    /// every value but have no setter to call.
    /// </summary>
    string IInfoRO.FormatVersion
    {
      get{ return m_formatVersion; }
    }

    string IInfoRO.CustomerName
    {
      get{ return m_customerName; }
    }

    string IInfoRO.ControllerManufacturer
    {
      get{ return m_controllerManufacturer; }
    }

    string IInfoRO.ControllerSeries
    {
      get{ return m_controllerSeries; }
    }

    string IInfoRO.MachineToolManufacturer
    {
      get{ return m_machineToolManufacturer; }
    }

    string IInfoRO.MachineToolModel
    {
      get{ return m_machineToolModel; }
    }

    DateTime IInfoRO.CreatedDate
    {
      get{ return m_createdDate; }
    }

    string IInfoRO.CreatedBy
    {
      get{ return m_createdBy; }
    }

    DateTime IInfoRO.LastModifiedDate
    {
      get{ return m_lastModifiedDate; }
    }

    string IInfoRO.LastModifiedBy
    {
      get{ return m_lastModifiedBy; }
    }

    string IInfoRO.LastModifiedIn
    {
      get { return m_lastModifiedIn; }
    }

    string IInfoRO.LastModifiedInVersion
    {
      get { return m_lastModifiedInVersion; }
    }

    string IInfoRO.SpecialNotes
    {
      get{ return m_specialNotes; }
    }

    string IInfoRO.CommonNotes
    {
      get { return m_commonNotes; }
    }
    IRevisionListRO IInfoRO.RevisionList
    {
      get{ return m_revisionHistoryList; }
    }

    string IInfoRO.SourceUrl
    {
      get { return m_sourceUrl; }
    }

    bool IInfoRO.ModificationStatus
    {
      get{ return m_modificationStatus; }
    }
    #endregion
  }
}
