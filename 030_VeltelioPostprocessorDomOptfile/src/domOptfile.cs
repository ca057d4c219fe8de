/*
 * Models one postprocessor option file as the root of an element tree. It holds the sub-elements,
 * such as kinematics, parameters, commands and script, makes itself their Parent when each is
 * assigned, and exposes them through read-only interfaces. Changes reach Notify, which marks the
 * file dirty for most actions and forwards them to the notifier set by Activate. Replacing the
 * kinematics rebinds the axis parameters to the new axes. Save and Export write through an
 * IOptfileWriter and its composer and then clear the dirty flag. Accept walks the sub-elements in
 * a fixed order for a visitor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile 
{
	/// <summary>
	/// Also serves as its own IFileInfo entry in Files and as the IMachineInfo source, reading
	/// machine data through the kinematics.
	/// </summary>
	public class domOptfile : domElement<object, IOptfileVisitor>
        , IOptfileRO
        , IFileList
        , IFileInfo
        , IOptfileExternalInfo
        , IMachineInfo
        , IIdentifiedRO
    {

        /// <summary>
        /// Creates an empty optfile stamped with the running application version. Most sub-elements
        /// start null: only setting pages, string variables, translations and the debug tooltip
        /// list are created here. The others must be assigned through their setters before Accept,
        /// GetProperty or the axis helpers are used.
        /// </summary>
        public domOptfile()
        {
            // NB m_guid is not initialized here so that it is not added to the 
            // properties list. this is so that the m_guid member is not affected by undo/redo manager
            m_FileCreatorVersion = domApplicationVersion.Version;

            // Setting pages are created inline, so their Parent can be set here, and the
            // initialisation page is shown by default.
            SettingPages.Parent = this;
            SettingPages[eSettings.Initialisation].Displayed = true;

            m_StringVariableList.Parent = this;

            // Fills the debug tooltip list with the default parameter ids, replacing any list
            // already present.
            SetDefaultDebugTooltips();

            // Makes a new optfile start clean; the setter raises an IsDirty notification only when
            // the flag actually changes.
            IsDirty = false;

        }

        public string Guid { get { return m_guid; } set { m_guid = value; } }
        private string m_guid;


        /// <summary>
        /// Virtual so derived types can report themselves as satellites; a plain domOptfile reports
        /// false.
        /// </summary>
        public virtual bool IsSatellite { get { return false; } }

        /// <summary>
        /// Walks the visitor over each sub-element in a fixed order, but only when
        /// VisitOptfileStart returns true, and VisitOptfileEnd is called only in that case too.
        /// Kinematics is visited through IKinematicsWithAxesOrderVisitor, so the visitor must also
        /// implement that interface or the cast throws InvalidCastException.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitOptfileStart(this))
            {
                m_RunTimeEvents.Accept(a_visitor);
                m_Protection.Accept(a_visitor);
                m_Info.Accept(a_visitor);
                m_General.Accept(a_visitor);
                m_debugTooltipParameters.Accept(a_visitor);
                m_Kinematics.Accept((IKinematicsWithAxesOrderVisitor)a_visitor);
                m_CannedCycles.Accept(a_visitor);
                m_ACC.Accept(a_visitor);
                m_ArcsSplines.Accept(a_visitor);
                m_RetractReconfigure.Accept(a_visitor);
                m_Multiaxis.Accept(a_visitor);
                
                m_CharacterSubstitutionList.Accept(a_visitor);
                m_Script.Accept(a_visitor);
                m_FormatList.Accept(a_visitor);
                m_ParameterList.Accept(a_visitor);
                m_TableList.Accept(a_visitor);
                m_TextList.Accept(a_visitor);
                m_helpDocumentList.Accept(a_visitor);
                m_helpImageList.Accept(a_visitor);
                m_StructureList.Accept(a_visitor);
                m_CommandList.Accept(a_visitor);
                m_StringVariableList.Accept(a_visitor);
                m_Translations.Accept( a_visitor );

                a_visitor.VisitOptfileEnd(this);
            }
        }

        /// <summary>
        /// Rebinds every axis parameter from scratch against the current axis chain, in four
        /// stages. It clears all bindings, gives the first three rotary axes to the workplane
        /// parameter pairs, binds the remaining axes to MACH/WMACH pairs by name, then hands any
        /// still-unbound axis to a free parameter of matching kind. A single Parameters
        /// notification is sent at the end.
        /// </summary>
        public void AssignAxesToParameters()
        {
            // Suppresses Notify while the bindings change, so the whole batch ends in the one
            // notification below.
            m_notifyEnabled = false;

            // Clearing first means a parameter left unmatched by the later stages ends with no
            // axis rather than a stale one.
            foreach( domParameterAxis param in this.Parameters.Axes )
            {
                param.Axis = null;
            }

            // Counts rotary axes in chain order. Only positions 0, 1 and 2 are bound, to
            // AMACHF/WAMACHF, AMACHS/WAMACHS and AMACHT/WAMACHT; a fourth rotary axis is left for
            // the name matching below.
            int rotaryIndex = 0;

            List<domAxisBase> workplaneAxes = new List<domAxisBase>();
            foreach( domAxisBase axis in m_Kinematics.AxisChain.Where( o => o.Type == eAxisType.Rotary ))
            {
                switch( rotaryIndex )
                {
                    case 0:
                        ( Parameters[ "AMACHF" ] as domParameterAxis ).Axis = axis;
                        ( Parameters[ "WAMACHF" ] as domParameterAxis ).Axis = axis;
                        workplaneAxes.Add( axis );
                        break;
                    case 1:
                        ( Parameters[ "AMACHS" ] as domParameterAxis ).Axis = axis;
                        ( Parameters[ "WAMACHS" ] as domParameterAxis ).Axis = axis;
                        workplaneAxes.Add( axis );
                        break;
                    case 2:
                        ( Parameters[ "AMACHT" ] as domParameterAxis ).Axis = axis;
                        ( Parameters[ "WAMACHT" ] as domParameterAxis ).Axis = axis;
                        workplaneAxes.Add( axis );
                        break;
                    default:
                        break;
                }
                rotaryIndex++;
            }

            // Every axis not taken as a workplane axis, linear or rotary, is matched by name. An
            // axis named X binds MACHX and WMACHX, but only when both parameters exist; otherwise
            // it waits for the fallback stage.
            List<domAxisBase> unAssignedAxes = new List<domAxisBase>(); 
            foreach( domAxisBase axis in m_Kinematics.AxisChain )
            {
                if ( !workplaneAxes.Contains( axis ))
                {
                    if ( Parameters.ContainsKey( "MACH" + axis.Name )
                        && Parameters.ContainsKey( "WMACH" + axis.Name ))
                    {
                        ( Parameters[ "MACH" + axis.Name ] as domParameterAxis ).Axis = axis;
                        ( Parameters[ "WMACH" + axis.Name ] as domParameterAxis ).Axis = axis;
                    }
                    else
                    {
                        unAssignedAxes.Add(axis);
                    }
                }
            }

            // Fallback: each leftover axis takes the first parameter, in Find order, that is an
            // axis parameter of the same rotary or linear kind, not a workplane axis, and still
            // unbound. Its partner "W" + Id parameter gets the same axis. If no such parameter is
            // free, the axis stays unbound.
            foreach( domAxisBase axis in unAssignedAxes )
            {
                foreach( domParameterAxis parameter in Parameters.Find( delegate( domParameterBase a_parameter )
                {
                    return a_parameter is domParameterAxis
                        && ( a_parameter as domParameterAxis).IsRotary == ( axis.Type == eAxisType.Rotary )
                        && !( a_parameter as domParameterAxis ).IsWorkplaneAxis;
                } ))
                {
                    if ( parameter.Axis == null )
                    {
                        parameter.Axis = axis;
                        // We have to do this every loop because is this machine has a 5th and 7th axis, 
                        // we don't know which one is the workplane rotary yet on the first loop
                        ( Parameters[ "W" + parameter.Id ] as domParameterAxis ).Axis = axis;
                        // Stops after one parameter, so each leftover axis binds at most one pair.
                        break;
                    }
                }
            }

            m_notifyEnabled = true;
            // Sent once after notifications are re-enabled, so listeners see the finished
            // bindings.
            Notify( CreateNotification( eAction.Parameters, this ) );
        }

        /// <summary>
        /// Keeps existing bindings when the kinematics object is swapped: each bound axis parameter
        /// is rebound to the axis of the same name in the new chain, or left null if no axis has
        /// that name. Parameters that had no axis stay unbound. If names repeat, the last match in
        /// chain order wins, because the inner loop does not stop.
        /// </summary>
        protected void ReassignAxisParametersToNewKinematics()
        {
            m_notifyEnabled = false;
            foreach (domParameterAxis param in this.Parameters.Axes)
            {
                if (param.Axis != null)
                {
                    string sAxisName = param.Axis.Name;
                    param.Axis = null;
                    foreach (domAxisBase axis in this.Kinematics.AxisChain)
                    {
                        if (axis.Name.Equals(sAxisName))
                        {
                            param.Axis = axis;
                        }
                    }
                }
            }
            m_notifyEnabled = true;
            Notify( CreateNotification( eAction.Parameters, this ) );
        }

		/// <summary>
		/// Always saves with the .pmoptz extension, so a name ending in .xml is changed to .pmoptz,
		/// and records the result as File. That raises Rename when the path differs ignoring case.
		/// Writing uses the default domOptfileWriter, and the Save notification follows only if
		/// writing did not throw.
		/// </summary>
		public void Save( string a_fileName )
		{
			this.File = new System.IO.FileInfo( System.IO.Path.ChangeExtension( a_fileName, ".pmoptz" ) );
			this.SaveInternal(this.File.FullName, new domOptfileWriter());
			Notify( this.CreateNotification( eAction.Save, this ) );
		}

		/// <summary>
		/// Creates the target folder if needed, lets the writer fill a composer built for this
		/// optfile, then has the composer save to the same path; the composer is disposed even on
		/// failure. The dirty flag is cleared only after both steps succeed, and File is not
		/// changed here.
		/// </summary>
		public void SaveInternal( string a_fileName, IOptfileWriter a_writer)
		{
			string sOutputFolder = Path.GetDirectoryName( a_fileName );
			if ( !Directory.Exists( sOutputFolder ))
			{
				Directory.CreateDirectory( sOutputFolder );
			}

			using( IOptfileDataComposer composer = a_writer.CreateComposer( this ) )
			{
				a_writer.Write( this, a_fileName, composer );
				composer.Save( a_fileName );
			}
			IsDirty = false;	
		}

		/// <summary>
		/// Writes through any writer without touching File or the extension, then sends Export. The
		/// optfile is still marked clean, because SaveInternal clears the flag.
		/// </summary>
		public void Export( string a_fileName, IOptfileWriter a_writer)
		{
			SaveInternal( a_fileName, a_writer );
			Notify( this.CreateNotification(eAction.Export, this) );
		}

		/// <summary>
		/// Assigning a list makes this optfile its Parent before notifying; the satellites
		/// enumerated by Files come from here.
		/// </summary>
		public domOptfileSatelliteList OptfileSatellites
		{
            get { return m_optfileSatelliteList; }
            set 
            { 
                m_optfileSatelliteList = value; 
				m_optfileSatelliteList.Parent = this;
				Notify( CreateNotification( eAction.Add, this ) );
            }
		}

		/// <summary>
		/// Stores the notifier that Notify forwards to; the Activate notification it then sends is
		/// excluded from dirty marking.
		/// </summary>
		public void Activate( INotifier a_notifier )
		{
			m_NotificationManager = a_notifier;	
			Notify( this.CreateNotification(eAction.Activate, this) );
		}

		ICommandListRO IOptfileRO.Commands	{ get { return m_CommandList; } }

		/// <summary>
		/// Like the other sub-element setters, this adopts the new object by making this optfile
		/// its Parent, then raises an Add notification.
		/// </summary>
		[ComparableAttribute]
		public domCommandList Commands
		{
            get { return m_CommandList; }
            set
            {
                m_CommandList = value;
                m_CommandList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		[ComparableAttribute]
		public string FileCreatorVersion
		{
            get { return m_FileCreatorVersion;  }
            set
            {
                m_FileCreatorVersion = value;
                Notify(CreateNotification(eAction.FileCreatorVersion, this));
            }
		}

        /// <summary>
        /// True when the first two dot-separated parts of the creator version are at most 4 and at
        /// most 80. So "4.80.1" and "3.10" give true, while "4.90" and "5.0" give false. A version
        /// with fewer than two parts, including the empty default, gives false; a non-numeric part
        /// makes int.Parse throw.
        /// </summary>
        public bool InV48CompatibilityMode 
        { 
            get 
            { 
                string [] saVersion = FileCreatorVersion.Split( new char[] {'.'} );
                return (saVersion.Length >= 2 && int.Parse(saVersion[0]) <= 4 && int.Parse(saVersion[1]) <= 80);
            } 
        }

		/// <summary>
		/// Setting the same instance, or a path equal ignoring case, is ignored and raises no
		/// Rename; any other change, including to or from null, raises Rename.
		/// </summary>
		public System.IO.FileInfo File
		{
            get { return m_file; }
            set
            {
                if (ReferenceEquals(m_file, value)) return;
                if (m_file != null && value != null && (String.Compare(m_file.FullName, value.FullName, true) == 0)) return;

                m_file = value;
                Notify(CreateNotification(eAction.Rename, this));
            }
			
		}
        private System.IO.FileInfo m_file;

		[ComparableAttribute]
		public domFormatList Formats
		{
            get { return m_FormatList; }
				set
			{ 
                m_FormatList = value;
				m_FormatList.Parent = this;
				Notify( CreateNotification( eAction.Add, this ) );}
		}

		[ComparableAttribute]
		public domInfo Info
		{
            get { return m_Info; }
            set
            {
                m_Info = value;
                m_Info.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		IInfoRO IOptfileRO.Info { get { return m_Info; } }

		public bool IsNone { get {return m_IsNone;}	}

        /// <summary>
        /// Returns "New" while the optfile has no file, otherwise the file name without its
        /// extension, so "mill.pmoptz" gives "mill". The setter ignores the value, so the name
        /// always follows File.
        /// </summary>
        public virtual string Name 
        { 
            get 
            {
                if ( File == null )
                {
                    return "New";
                }
                return Path.GetFileNameWithoutExtension(File.Name); 
            } 
            
            set
            {
            }
        }

        /// <summary>
        /// Unlike Activate, this raises an Add notification after storing the notifier.
        /// </summary>
        public virtual INotifier NotificationManager
        {
            get { return m_NotificationManager; }
            set
            {
                m_NotificationManager = value;
                Notify(this.CreateNotification(eAction.Add, this));
            }
        }

		[ComparableAttribute]
		public domParameterList Parameters
		{
            get { return m_ParameterList; }
            set
            {
                m_ParameterList = value;
                m_ParameterList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		IParameterListRO IOptfileRO.Parameters { get { return m_ParameterList; } } 

		[ComparableAttribute]
		public domProtection Protection
		{
            get { return m_Protection; }
            set
            {
                m_Protection = value;
                m_Protection.Parent = this;
                Notify(CreateNotification(eAction.SetProtection, this));
            }
			
		}

		
		[ComparableAttribute]
		public domRunTimeEventList RunTimeEvents
		{
            get { return m_RunTimeEvents; }
            set
            {
                m_RunTimeEvents = value;
                m_RunTimeEvents.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		[ComparableAttribute]
		public domScript Script
		{
            get { return m_Script; }
            set
            {
                m_Script = value;
                m_Script.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		[ComparableAttribute]
		public domStructureList Structures
		{
            get { return m_StructureList; }
            set
            {
                m_StructureList = value;
                m_StructureList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		[ComparableAttribute]
		public domTableList Tables
		{
            get {return  m_TableList; }
            set
            {
                m_TableList = value;
                m_TableList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
			
		}

		[ComparableAttribute]
		public domTextList Texts
		{
            get { return m_TextList; }
            set
            {
                m_TextList = value;
                m_TextList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

        [ComparableAttribute]
        public domHelpDocumentList HelpDocuments
        {
            get  { return m_helpDocumentList; }
            set
            {
                m_helpDocumentList = value;
                m_helpDocumentList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }

        }

        [ComparableAttribute]
        public domHelpImageList HelpImages
        {
            get { return m_helpImageList; }
            set
            {
                m_helpImageList = value;
                m_helpImageList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }

        }

		[ComparableAttribute]
		public domCharacterSubstitutionList CharacterSubstitutions
		{
            get { return m_CharacterSubstitutionList; }
            set
            {
                m_CharacterSubstitutionList = value;
                m_CharacterSubstitutionList.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		ICharacterSubstitutionListRO IOptfileRO.CharacterSubstitutions { get { return m_CharacterSubstitutionList; } } 

		[ComparableAttribute]
		public domGeneral General
		{
            get { return m_General; }
            set
            {
                m_General = value;
                m_General.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		IGeneralRO IOptfileRO.General { get { return m_General; } } 

        /// <summary>
        /// Unlike most sub-element setters, assigning translations sets the Parent but raises no
        /// notification, so it does not mark the file dirty.
        /// </summary>
        public domTranslationList Translations
        {
            get { return m_Translations; }
            set
            {
                m_Translations = value;
                m_Translations.Parent = this;
            }
        }
		
		[ComparableAttribute]
		public domMultiaxis Multiaxis
		{
            get { return m_Multiaxis; }
            set
            {
                m_Multiaxis = value;
                m_Multiaxis.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		IMultiaxisRO IOptfileRO.Multiaxis { get { return m_Multiaxis; } }

		[ComparableAttribute]
		public domRetractReconfigure RetractReconfigure
		{
            get { return m_RetractReconfigure; }
            set
            {
                m_RetractReconfigure = value;
                m_RetractReconfigure.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		IRetractReconfigureRO IOptfileRO.RetractReconfigure { get { return m_RetractReconfigure; } }

		/// <summary>
		/// Reassigning the same instance does nothing. Otherwise the new kinematics is adopted, and
		/// existing axis parameters are rebound to its axes by name before the two Kinematics
		/// notifications are raised.
		/// </summary>
		[ComparableAttribute]
		public domKinematics Kinematics
		{
            get { return m_Kinematics; }
            set
            {
                if ( m_Kinematics == value )
                {
                    return;
                }

                m_Kinematics = value;
                m_Kinematics.Parent = this;

                ReassignAxisParametersToNewKinematics();

                Notify(CreateNotification(eAction.Kinematics, this));
                Notify(eAction.Kinematics, this);
            }
		}

        /// <summary>
        /// Unlike the Kinematics setter, this first rebinds all axis parameters by position and
        /// name through AssignAxesToParameters. It then runs the name-based rebinding over that
        /// result.
        /// </summary>
        public void SetPreDefinedKinematics( domKinematics a_obj )
        {
            if ( m_Kinematics == a_obj )
            {
                return;
            }

            m_Kinematics = a_obj;
            m_Kinematics.Parent = this;

            this.AssignAxesToParameters();
            this.ReassignAxisParametersToNewKinematics();
            Notify(CreateNotification(eAction.Kinematics, this));
            Notify(eAction.Kinematics, this);
        }

		IKinematicsRO IOptfileRO.Kinematics	{ get { return m_Kinematics; } }

		[ComparableAttribute]
		public domAcc ACC
		{
            get { return m_ACC; }
            set
            {
                m_ACC = value;
                m_ACC.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		IAccRO IOptfileRO.ACC { get { return m_ACC; } }

		[ComparableAttribute]
		public domArcsSplines ArcsSplines
		{
            get { return m_ArcsSplines; }
            set
            {
                m_ArcsSplines = value;
                m_ArcsSplines.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		IArcsSplinesRO IOptfileRO.ArcsSplines { get { return m_ArcsSplines; } }

        IDebugTooltipListRO IOptfileRO.DebugTooltipParameters { get { return m_debugTooltipParameters; } }

        [ComparableAttribute]
        public domCannedCycles CannedCycles
		{
            get { return m_CannedCycles; }
            set
            {
                m_CannedCycles = value;
                m_CannedCycles.Parent = this;
                Notify(CreateNotification(eAction.Add, this));
            }
		}

		ICannedCyclesRO IOptfileRO.CannedCycles { get { return m_CannedCycles; } }

        /// <summary>
        /// Raises IsDirty only on a real change. Notify itself writes the backing field directly
        /// for most other actions, which raises no IsDirty notification.
        /// </summary>
        public bool IsDirty
        {
            get { return m_bIsDirty; }
            set
            {
                if (m_bIsDirty != value)
                {
                    m_bIsDirty = value;
                    this.Notify(this.CreateNotification(eAction.IsDirty, this));
                }
            }
        }


        /// <summary>
        /// Central path for all change notifications from this optfile and its children, and
        /// everything is dropped while m_notifyEnabled is false. Kinematics actions are replaced by
        /// a fresh notification from this optfile and passed to the base implementation. They are
        /// not marked dirty or forwarded here.
        /// </summary>
        public override void Notify( INotification a_notification )
        {
            if ( !m_notifyEnabled )
            {
                return;
            }

            if ( a_notification.Action == eAction.Kinematics )
            {
                base.Notify( CreateNotification( eAction.Kinematics, this ));
                return;
            }

            // Any action outside this list marks the file dirty. View, lifecycle and persistence
            // actions such as Refresh, Save, Undo and IsDirty do not, nor does an Add in the
            // Optfile context. The field is set directly, so no further IsDirty notification is
            // raised.
            if ( 
                a_notification.Action != eAction.Refresh
                && a_notification.Action != eAction.Activate
                && a_notification.Action != eAction.Deactivate
                && a_notification.Action != eAction.Insert
                && a_notification.Action != eAction.Move
                && a_notification.Action != eAction.VisibilityChange
                && a_notification.Action != eAction.FileCreatorVersion
                && a_notification.Action != eAction.Save
                && a_notification.Action != eAction.Undo
                && a_notification.Action != eAction.IsDirty
                && !(a_notification.Action == eAction.Add && a_notification.Context == eContext.Optfile) // SettingPages -> Displayed is modified as a "Add".
                )
            {
                m_bIsDirty = true;
            }

            // Forwards the original notification to the notifier set by Activate or
            // NotificationManager, whether or not it marked the file dirty.
            domNotifier.NotifyAddressee(m_NotificationManager, a_notification);

        }

        public override eContext Context { get { return eContext.Optfile; } }

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

		public eAccessToXml AppropriateXmlAccess
		{
			get
			{
				return domOptfileAnalyzer.GetAppropriateXmlAccess( this );
			}
		}

		/// <summary>
		/// Lazily yields this optfile first and then each satellite, so OptfileSatellites must be
		/// assigned before enumerating past the first item.
		/// </summary>
		public IEnumerable<IFileInfo> Files
		{
			get
			{
				yield return this;
				foreach ( domOptfile satellite in this.OptfileSatellites.Values )
				{
					yield return satellite;
				}
			}
		}

		public eFileType FileType { get { return eFileType.Optfile; } }

		/// <summary>
		/// Maps a numeric cycle id to its canned cycle type and returns whether that type is
		/// supported; for example, 5 checks TAPPING. Ids outside 1 to 35 return false.
		/// </summary>
		public bool IsCycleSupported( int a_id )
		{
			switch (a_id)
			{
				case 1: return CannedCycles.Supported[eCycleType.SINGLE_PECKING] ;
				case 2 : return CannedCycles.Supported[eCycleType.DEEP_DRILL];
				case 3 : return CannedCycles.Supported[eCycleType.DEEP_DRILL_2] ;
				case 4 : return CannedCycles.Supported[eCycleType.BREAK_CHIP] ;
				case 5 : return CannedCycles.Supported[eCycleType.TAPPING];
				case 6 : return CannedCycles.Supported[eCycleType.RIGID_TAPPING] ;
				case 7 : return CannedCycles.Supported[eCycleType.HELICAL] ;
				case 8 : return CannedCycles.Supported[eCycleType.REVERSE_HELICAL] ;
				case 9 : return CannedCycles.Supported[eCycleType.REAM] ;
				case 10 : return CannedCycles.Supported[eCycleType.COUNTER_BORE] ;
				case 11 : return CannedCycles.Supported[eCycleType.BORE_3] ;
				case 12 : return CannedCycles.Supported[eCycleType.BORE_4] ;
				case 13 : return CannedCycles.Supported[eCycleType.BORE_5] ;
				case 14 : return CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE] ;
				case 15 : return CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW] ;
				case 16 : return CannedCycles.Supported[eCycleType.PROFILE] ;
				case 17 : return CannedCycles.Supported[eCycleType.PROFILE_CW] ;
				case 18 : return CannedCycles.Supported[eCycleType.FINE_BORING] ;
				case 19 : return CannedCycles.Supported[eCycleType.CYCLE_1] ;
				case 20 : return CannedCycles.Supported[eCycleType.CYCLE_2] ;
				case 21 : return CannedCycles.Supported[eCycleType.CYCLE_3] ;
				case 22 : return CannedCycles.Supported[eCycleType.CYCLE_4] ;
				case 23 : return CannedCycles.Supported[eCycleType.CYCLE_5] ;
				case 24 : return CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] ;
				case 25 : return CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] ;
				case 26 : return CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] ;
				case 27 : return CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] ;
				case 28 : return CannedCycles.Supported[eCycleType.TAPPING_CCW] ;
				case 29 : return CannedCycles.Supported[eCycleType.RIGID_TAPPING_CCW] ;
				case 30 : return CannedCycles.Supported[eCycleType.EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL] ;
				case 31 : return CannedCycles.Supported[eCycleType.EXTERNAL_THREAD_MILL_LEFT_CLIMB] ;
				case 32 : return CannedCycles.Supported[eCycleType.EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL] ;
				case 33 : return CannedCycles.Supported[eCycleType.EXTERNAL_THREAD_MILL_RIGHT_CLIMB] ;
				case 34 : return CannedCycles.Supported[eCycleType.TURNING_FACE_STOCK_REMOVAL_CYCLE] ;
				case 35 : return CannedCycles.Supported[eCycleType.TURNING_SIDE_STOCK_REMOVAL_CYCLE] ;
				default: return false;
			}
		}
		
		/// <summary>
		/// Concatenates rotary axis names with no separator, table axes before head axes. A rotary
		/// table axis C and a head axis B give "CB"; with no rotary axes the result is empty.
		/// </summary>
		protected string GetRotaryAxesNames()
		{
			string sRotaryAxes = string.Empty;

			IEnumerable<domAxisBase> rotaryTableAxes = m_Kinematics.Table.Axes.Where( o => o.Type == eAxisType.Rotary );

			foreach( domAxisBase axis in  rotaryTableAxes)
			{
				sRotaryAxes += axis.Name;
			}

			IEnumerable<domAxisBase> rotaryHeadAxes = m_Kinematics.Head.Axes.Where( o => o.Type == eAxisType.Rotary );

			foreach( domAxisBase axis in  rotaryHeadAxes)
			{
				sRotaryAxes += axis.Name;
			}

			return sRotaryAxes;
		}

		/// <summary>
		/// Lists, in axis chain order, the principal direction each rotary axis is collinear with,
		/// joined by commas; an axis matching none is dropped. For example, rotary axes along
		/// (0,0,1), then (1,0,0), then a tilted one give "Z,X".
		/// </summary>
		protected string GetRotaryAxisOrtNames()
		{
			Point3D ortX = new Point3D( 1, 0, 0 );
			Point3D ortY = new Point3D( 0, 1, 0 );
			Point3D ortZ = new Point3D( 0, 0, 1 );

			IEnumerable<string> foo = 
			from o in m_Kinematics.AxisChain.Where( o => o.Type == eAxisType.Rotary )
			select  o.Direction.IsCollinear( ortX ) ? "X"
				: o.Direction.IsCollinear( ortY ) ? "Y"
				: o.Direction.IsCollinear( ortZ ) ? "Z"
				: String.Empty;

			return string.Join( ",", from o in foo where !String.IsNullOrEmpty( o ) select o );
		}

		/// <summary>
		/// Returns one summary value by id, mostly read straight from a sub-element and boxed.
		/// Derived values are computed on each call, and an unrecognised id returns null.
		/// </summary>
		public Object GetProperty( ePropertyId a_id )
		{
			switch( a_id )
			{
				case ePropertyId.UnitsLinear: return m_General.UnitsLinear;
				case ePropertyId.Author : return m_Info.CreatedBy;
				case ePropertyId.Controller :  return m_Info.ControllerManufacturer;
				case ePropertyId.ControllerModel :  return m_Info.ControllerSeries;
				case ePropertyId.MachineTool:   return m_Info.MachineToolManufacturer;
				case ePropertyId.MachineToolModel :   return m_Info.MachineToolModel;
				case ePropertyId.Notes:  return m_Info.CommonNotes;
				case ePropertyId.QuadrantSplit:  return m_ArcsSplines.QuadrantSplit;
				case ePropertyId.FeedrateMaxCutting:  return m_General.FeedrateMaxCutting;
				case ePropertyId.SpindleSpeedMax: 	return m_General.SpindleSpeedMax;
				case ePropertyId.FeedrateMin: return m_General.FeedrateMin;
				case ePropertyId.OutputFileExtension: return m_General.OutputFileExtension;
				case ePropertyId.MtdType: return m_Kinematics.MtdType;
				// Counts rotary axes across the whole chain, table and head alike.
				case ePropertyId.RotaryAxisCount: return m_Kinematics.AxisChain.Count<IAxis>(o => o.Type == eAxisType.Rotary);
				case ePropertyId.RotaryAxesNames: return GetRotaryAxesNames();
				case ePropertyId.RotaryAxisOrtNames:  return GetRotaryAxisOrtNames();
				case ePropertyId.JoinUpBeforeToolChange: return m_General.JoinUpBeforeToolChange;
				case ePropertyId.JoinUpAfterToolChange: return m_General.JoinUpAfterToolChange;
				case ePropertyId.JoinUpNoToolChange: return m_General.JoinUpNoToolChange;
				case ePropertyId.ResetAxes: return m_Multiaxis.ResetAxes;
				case ePropertyId.TurningSupport: return m_General.TurningSupport;
                case ePropertyId.LastModifiedIn: return m_Info.LastModifiedInVersion;
                case ePropertyId.ParametricFeedRate: return ParametricFeedRate();

				default: return null;
			}
		}

		/// <summary>
		/// Chooses the lookup for a message token: "b" selects the command list, and every other
		/// type the parameter list.
		/// </summary>
		protected IDictionary GetElementMap( string a_sElement )
		{
			return ( a_sElement == "b" ) ? m_CommandList : m_ParameterList as IDictionary;
		}

		/// <summary>
		/// Replaces each %pr(id)% token with the Name of the parameter with that id, and each
		/// %br(id)% with the Name of that command. So "Check %pr(FRT)%" shows the FRT parameter's
		/// name. A token whose id is not in its list becomes an empty string, and text outside
		/// tokens is kept.
		/// </summary>
		public string FormatMessage(string a_sMessage)
		{
			return s_reElementName.Replace( a_sMessage, m_ea => 
				(GetElementMap( m_ea.Groups["type"].Value ).Contains( m_ea.Groups["id"].Value)) ?
				( GetElementMap( m_ea.Groups["type"].Value )[m_ea.Groups["id"].Value] as INamed).Name
				: string.Empty ); 
		}

		/// <summary>
		/// Token pattern shared by all instances: type p or b followed by r, then an id made only
		/// of ASCII letters and digits, so ids with other characters are left unreplaced.
		/// </summary>
		private static Regex s_reElementName = new Regex( @"%(?<type>p|b)r\((?<id>[a-zA-Z0-9]+)\)%", RegexOptions.CultureInvariant );
		
		[ComparableAttribute]
		public domDebugTooltipList DebugTooltipParameters
		{
			get{return m_debugTooltipParameters;}
			set
			{
				m_debugTooltipParameters = value;
				m_debugTooltipParameters.Parent = this;
			}
		}

		/// <summary>
		/// Discards any current tooltip list and builds a new one, parented to this optfile,
		/// holding the default parameter ids in this order. No notification is raised.
		/// </summary>
		public void SetDefaultDebugTooltips()
		{
			this.m_debugTooltipParameters = new domDebugTooltipList(); 
			this.m_debugTooltipParameters.Parent = this;
			this.m_debugTooltipParameters.AddRange( new String[] {
				"TA", 
				"CO",
				"CU",
				"FM", 
				"F", 
				"FRT", 
				"MACHA", 
				"MACHB", 
				"MACHC", 
				"MM", 
				"MK", 
				"XP",
				"SE", 
				"S", 
				"TC", 
				"TS", 
				"TN", 
				"IT", 
				"JT", 
				"KT", 
				"TAM", 
				"TP", 
				"MW",
				"X",
				"Y",
				"Z",
				"AMACHF",
				"AMACHS",
				"AMACHT"
			} );
		}

		/// <summary>
		/// Created inline and never replaced, so the constructor can parent it and open the
		/// initialisation page.
		/// </summary>
		public domSettingPageList SettingPages { get { return m_settingPages; } }
        [ComparableAttribute]
        public domStringVariableList StringVariableList { get { return m_StringVariableList; } set { m_StringVariableList = value; } }

        [ComparableAttribute]
        public virtual bool MergeOutputWithParent { get { return false; } set { } }

        IStringVariableListRO IOptfileRO.StringVariableList { get { return m_StringVariableList; } }

		/// <summary>
		/// Identity key: the full file path in lower case, so paths differing only in case match.
		/// Without a file it is Name, so all unsaved optfiles share the same Id unless Name is
		/// overridden.
		/// </summary>
		public virtual string Id
		{
            get
            {
                if ( File == null )
                {
                    return this.Name;
                }
                return File.FullName.ToLowerInvariant();
            }
        }

        /// <summary>
        /// The machine definition and geometry lookups read through to the current kinematics.
        /// </summary>
        string IMachineInfo.Definition { get { return m_Kinematics.MtdData; } }
        object IMachineInfo.GetGeometryElement( string a_path ) { return m_Kinematics.GetGeometryElement( a_path ); }

		/// <summary>
		/// Reports whether lead-in or lead-out feed rates are in use. It is true if the LEAD_IN or
		/// LEAD_OUT state of the FRT parameter group has a non-empty value. Otherwise it is true if
		/// the commands or script compare GetParam of the feed rate type to "LEAD_IN" or
		/// "LEAD_OUT". It expects an FRT parameter with a group value.
		/// </summary>
		private bool ParametricFeedRate()
		{
            if (( m_ParameterList["FRT"].ParameterValue as domParameterValueGroup ).States["LEAD_IN"].Value != ""
                || (m_ParameterList["FRT"].ParameterValue as domParameterValueGroup).States["LEAD_OUT"].Value != "")
            {
                return true;
            }

            // Verbose-mode pattern, so whitespace and # comments inside it are ignored. It matches
            // a call such as GetParam("%pr(FRT)%") == "LEAD_IN", with or without an extra argument
            // and with one or more = signs.
            Regex reGetParam = new Regex( @"(?x)   # Ignore whitespace and allow comments. Also use a raw string to be more readable.
            GetParam\(  # Start of function
            ""%pr*\((FRT|Feed\sRate\sType)\)%""   # Matches both Feed Rate Type versions.
            (|,.+)   # Deals with optional argument we don't care about.
            \)    # Close function.
            \s*=+\s*   # Matches some number of ='s in order to deal with both VB and JScript.
            ""LEAD_(IN|OUT)""   # matches both LEAD_IN and LEAD_OUT
         ");

            // Searches the commands and the script together; any match means the feed rate type is
            // tested in code.
            if (!domRegexFinder.Instance.Find(new object[] { Commands, Script }, reGetParam).IsEmpty)
            {
                return true;
            }

            return false;
		}

        private domDebugTooltipList m_debugTooltipParameters;

        /// <summary>
        /// Empty until the constructor stamps the running application version.
        /// </summary>
        protected string m_FileCreatorVersion = string.Empty;

        private domOptfileSatelliteList m_optfileSatelliteList;

        protected domCommandList m_CommandList;
		protected domFormatList m_FormatList;
		protected domInfo m_Info;
		protected bool m_IsNone;

        /// <summary>
        /// Target of every forwarded notification; Activate and the NotificationManager setter
        /// replace it.
        /// </summary>
        protected INotifier m_NotificationManager;

		protected domParameterList m_ParameterList;
		protected domProtection m_Protection;
		protected domRunTimeEventList m_RunTimeEvents;
		protected domScript m_Script;
		protected domStructureList m_StructureList;
		protected domTableList m_TableList;
		protected domTextList m_TextList;
        protected domHelpDocumentList m_helpDocumentList;
        protected domHelpImageList m_helpImageList;
		protected domCharacterSubstitutionList m_CharacterSubstitutionList;
		protected domGeneral m_General;
		protected domMultiaxis m_Multiaxis;
		protected domRetractReconfigure m_RetractReconfigure;
		protected domKinematics m_Kinematics;
		protected domAcc m_ACC;
		protected domArcsSplines m_ArcsSplines;
		protected domCannedCycles m_CannedCycles;

        protected domTranslationList m_Translations =  new domTranslationList();

        /// <summary>
        /// Backing field of IsDirty, which Notify also writes directly.
        /// </summary>
        protected bool m_bIsDirty;
        /// <summary>
        /// Cleared only inside the axis rebinding methods, to batch their changes into one
        /// notification.
        /// </summary>
        private bool m_notifyEnabled = true;

        private domSettingPageList m_settingPages = new domSettingPageList();
        private domStringVariableList m_StringVariableList = new domStringVariableList();
    }
}
