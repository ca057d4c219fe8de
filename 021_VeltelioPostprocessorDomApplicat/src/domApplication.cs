/*
 * Models the standalone application: it owns the current session and registers named modification
 * commands that create, load, save, import, export and rename sessions, option files, CLDATA files
 * and outputs, and that start or stop post-processing. The constructor registers the session field
 * commands, and the override of InitialiseModificationCommandPrototypesEx registers the rest on
 * ModificationManager. Each command is a lambda that reads Session or m_session when it runs, so
 * it acts on whichever session is current. Processing commands turn CLDATA or output objects into
 * domPPJob sequences through the two CreateJobList overloads and pass them to a lazily created
 * domProcessController. String arguments for some commands become file objects through the
 * IParserProviderSession parsers, which match short names against the session's lists, and static
 * properties keep user preferences in a shared settings store.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
	using System.IO;
	using System.Linq;
	using System.Xml;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;

	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.Optfile;
	using Veltelio.Postprocessor.Dom.Session;
	using Veltelio.Postprocessor.Main.Processor;	
	using Veltelio.Postprocessor.Dom.Kinematics;
	using Veltelio.Postprocessor.Dom.DuctPostImporter;

	using Strings = Veltelio.Postprocessor.CommonResources.Properties.Strings;

	/// <summary>
	/// standalone application model
	/// </summary>
	public class domApplication : domApplicationBase, IParserProviderSession, IParserProviderOptfile
	{
		#region protected section
		/// <summary>
		/// Exposes the inherited m_optfileReader under its concrete universal reader type, hiding
		/// the base property. The optfile load, reload, satellite load and probing merge commands
		/// all read through this reader.
		/// </summary>
		new public Veltelio.Postprocessor.Dom.Optfile.domOptfileReaderUniversal OptfileReader
		{
			get {return m_optfileReader;}
		}
		#endregion

		#region membership
		/// <summary>
		/// Parses session XML documents. It is created in the constructor with the application's
		/// notification manager and used by the session load, reload and load folder commands.
		/// </summary>
		Veltelio.Postprocessor.Dom.Session.domSessionReaderUniversal m_sessionReader;
        /// <summary>
        /// Static, so every domApplication instance shares one settings store, which the preference
        /// properties near the end of the class read and save.
        /// </summary>
        private static Veltelio.Postprocessor.Utilities.uAssemblySettings s_settings = new Veltelio.Postprocessor.Utilities.uAssemblySettings();
        /// <summary>
        /// Backing field of Session. Many commands use it directly, so a session must be assigned
        /// before they run.
        /// </summary>
        private Veltelio.Postprocessor.Dom.Session.domSession m_session;

		/// <summary>
		/// stores information of currently entered user
		/// </summary>
		static private string m_usersLoginName;
		
		/// <summary>
		/// modification manager
		/// </summary>
        public override domModificationManager ModificationManager { get { return m_modificationManager; } }
        /// <summary>
        /// Created once per instance. The constructor gives it the notification manager before any
        /// command prototype is added.
        /// </summary>
        private readonly domModificationManager m_modificationManager = new domModificationManager();

		/// <summary>
		/// Kept so that a prompter set before the process controller exists is still handed over
		/// when ProcessController creates the controller.
		/// </summary>
		protected IApplicationPrompter m_prompter;

		/// <summary>
		/// Stays null until ProcessController is first read, for example by a processing command.
		/// </summary>
		private domProcessController m_processController;
		#endregion

		/// <summary>
		/// constructor
		/// </summary>
		public domApplication() : base()
		{
			// Done before any prototype is registered, so the manager already reports through the
			// application's notifier when commands are added.
			ModificationManager.NotificationManager = NotificationManager;

			// session reader
			m_sessionReader = new domSessionReaderUniversal(NotificationManager);

			// modification command prototypes
			InitialiseModificationCommandPrototypesSession();
			// The login name is static, so each new instance overwrites it with the current
			// environment user.
			UsersLoginName = System.Environment.UserName;

			// session reader handling
			m_sessionReader.OnWarning += (a_sMessage) =>
				{
					Notify(eAction.eAddNotification, Strings.sSessionReader + a_sMessage);
				};
		}
		#region protected domApplicationBase overridings
		/// <summary>
		/// obtains the optfile to be saved
		/// </summary>
		/// <param name="a_parameters">
		/// if there are no additional parameters, the active session optfile will be returned
		/// second parameter: explicitely sets the optfile to be saved
		/// </param>
		/// <returns>optfile object to be saved</returns>
		protected override domOptfile GetOptfileForSaveCommand(IList a_parameters)
		{
			// Exactly two parameters select the second one as the optfile, and a value that is not
			// a domOptfile yields null. Any other count, including one, falls back to the main
			// optfile rather than to an active satellite.
			if (2 == a_parameters.Count)
			{
				return a_parameters[1] as domOptfile;
			}
			else
			{
				return Session.OptfileMain;
			}
		}

		/// <summary>
		/// initialisation of modification commands prototypes extended
		/// </summary>
		protected override void InitialiseModificationCommandPrototypesEx()
		{
            // The base prototypes go in first, because the compound command at the end of this
            // method looks up "axis init value" and "axis home" by name while it is being
            // registered.
            base.InitialiseModificationCommandPrototypesEx();

			// Static, so every option file reader used afterwards sees the current user.
			domOptfileReaderBase.User = User;

            ModificationManager.Prototypes.Add(new domMCRetractPlungeFeedrateEx("retract plunge feedrate ex"));

            ModificationManager.Prototypes.Add(new domMCRetractFeedrateEx("retract feedrate ex"));

            ModificationManager.Prototypes.Add(new domMCMultiaxisToleranceEx("multiaxis tolerance ex"));

            ModificationManager.Prototypes.Add(new domMCWithdrawalDistanceEx("retract use automatic withdrawal distance"));

            // The parser array turns the command's string arguments into CLDATA objects through
            // ParserOfCldataFile, so parameters[0] arrives as an enumerable of
            // domCldataFileObject. Folders among them expand to their files in CreateJobList.
            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application process", (parameters) =>
                {
                    ProcessController.ProcessSequence(CreateJobList(parameters[0] as IEnumerable<domCldataFileObject>,
                        ePostProcessingMode.ForValidation));
                },
                new System.Converter<IEnumerator<string>, object>[] { ((IParserProviderSession)this).ParserOfCldataFile }));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application convert to cxm", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
                    ProcessController.ProcessSequence(CreateJobList(parameters[0] as IEnumerable<domCldataFileObject>,
                        ePostProcessingMode.ForConverting));
                },
                new System.Converter<IEnumerator<string>, object>[] { ((IParserProviderSession)this).ParserOfCldataFile }));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application process as debug", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
                    ProcessController.ProcessSequence(CreateJobList(parameters[0] as IEnumerable<domCldataFileObject>,
                        ePostProcessingMode.ForDebugViewing));
                },
                new System.Converter<IEnumerator<string>, object>[] { ((IParserProviderSession)this).ParserOfCldataFile }));
                
            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application process all as debug", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
					// An explicit domCldataFileList as the only parameter limits processing to
					// that list. With any other argument, the whole session CLDATA list is used.
					domCldataFileList files = null;
					if (1 == parameters.Count)
					{
						files = parameters[0] as domCldataFileList;
					}
					if (null == files) files = m_session.CldataFiles;
					ProcessController.ProcessSequence(CreateJobList(files.Files,
                        ePostProcessingMode.ForDebugViewing));
                },
                null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application process all", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
					// Takes its parameters the same way as the debug variant above, but the jobs
					// validate instead of producing debug output.
					domCldataFileList files = null;
					if (1 == parameters.Count)
					{
						files = parameters[0] as domCldataFileList;
					}
					if (null == files) files = m_session.CldataFiles;
					ProcessController.ProcessSequence(CreateJobList(files.Files,
						ePostProcessingMode.ForValidation));
                },
                null));

            // Reading ProcessController creates a controller if none exists yet, so stopping
            // always has an object to act on.
            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application stop processing", (parameters) =>
                {
                    ProcessController.Terminate();
                },
                null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session new", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));

					// The new session's optfile first gets a creation revision. The session then
					// becomes current through the Session setter, which parents and announces it.
					// The dirty flag is reset last, so the fresh session counts as unmodified.
					domSession session = domFactory<domSessionFactory>.Instance.CreateSession("New Session");
					AppendFirstRevisionToOptfile(session.Optfile);
					Session = session;
					session.Optfile.IsDirty = false;

					Notify(eAction.Message, Strings.sSessionCreated);
                    ModificationManager.Clear();
                },
                null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session load", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
                    // Read access to the session file path is checked before any parsing starts.
                    CheckFileAccess(parameters[0].ToString(), false);

                    XmlDocument document = new XmlDocument();
                    // With no resolver, XmlDocument does not fetch external DTDs or entities while
                    // loading.
                    document.XmlResolver = null;
                    document.Load(parameters[0].ToString());
                    Session = m_sessionReader.Load(document);

					Notify(eAction.Message, string.Format(Strings.sSessionLoaded, Session.Name));
					// These messages inspect the loaded session's option file, so they must follow
					// the Session assignment.
					if (Session.Optfile.Parameters.ContainsName("Tool Length Dummy"))
					{
						Notify(eAction.Message, Strings.s97289001);
					}
					if (null != Session.Optfile && Session.Optfile.InV48CompatibilityMode)
					{
						Notify(eAction.Message, string.Format(Strings.sOptFileLoaded, Session.Optfile.Name, Session.Optfile.InV48CompatibilityMode ? Strings.s71764001 : string.Empty));
					}

                    Notify(domNotifier.CreateNotification(eContext.Session, eAction.Load));
                    ModificationManager.Clear();
                },
                null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session reload", (parameters) =>
                {
                    // Reloads from the current session's own file. Unlike session load, it sends
                    // no invalidate or load notifications.
                    CheckFileAccess(Session.File.FullName, false);

					XmlDocument document = new XmlDocument();
					document.XmlResolver = null;
					document.Load(Session.File.FullName);
					Session = m_sessionReader.Load(document);

                    ModificationManager.Clear();
                },
                null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session rename", (parameters) =>
                {
                    // parameters[0] is ignored, and only the new name in parameters[1] is used.
                    // Only the FileInfo changes, not the file on disk.
                    string newName = parameters[1].ToString();

                    Session.File = new FileInfo(newName);
                },
                null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile rename", (parameters) =>
			{
				string newName = parameters[1].ToString();

				// Changes only the main optfile's file reference. An active satellite keeps its
				// own.
				Session.OptfileMain.File = new FileInfo(newName);
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata rename", (parameters) =>
			{
				string newName = parameters[1].ToString();
				// The old name finds the CLDATA file anywhere in the session tree through
				// FindFile, and the new name becomes its FileInfo.
				string oldName = parameters[0].ToString();

				Session.CldataFiles.FindFile(oldName).File = new FileInfo(newName);
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("output rename", (parameters) =>
			{
				string newName = parameters[1].ToString();
				string oldName = parameters[0].ToString();

				// A main output carries a debug companion whose name is the main name plus
				// .dppdbg. For example, renaming out.nc to part.nc moves out.nc.dppdbg to
				// part.nc.dppdbg on disk, deletes any file already there, and updates the
				// companion's entry.
				if (!Session.OutputFiles[oldName].IsDebug)
				{
					string debugName = oldName + ".dppdbg";
					string newDebugName = newName + ".dppdbg";
					if (m_session.OutputFiles.ContainsKey(debugName))
					{
						if (File.Exists(newDebugName)) File.Delete(newDebugName);
						File.Move(debugName, newDebugName);
						Session.OutputFiles[debugName].File = new FileInfo(newDebugName);
					}
					// The main output's entry gets the new FileInfo. The main file itself is not
					// moved by this command.
					Session.OutputFiles[oldName].File = new FileInfo(newName);
				}
				else
				{
					// For a debug output, dropping the last extension from the new name gives the
					// matching main name; for example, C:\out\a.nc.dppdbg yields C:\out\a.nc. If
					// no such main output is listed, the old debug entry is removed.
					string mainName = Path.Combine(Path.GetDirectoryName(newName), Path.GetFileNameWithoutExtension(newName));
					if (!m_session.OutputFiles.ContainsKey(mainName)) m_session.OutputFiles.Remove(oldName);
				}
							
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session load folder", (parameters) =>
				{
					Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
					CheckFileAccess(parameters[0].ToString(), false);

					XmlDocument document = new XmlDocument();
					document.XmlResolver = null;
					DirectoryInfo info = new DirectoryInfo(parameters[0].ToString());
					
					// The session file is expected inside the folder under the folder's own name,
					// so D:\jobs\part1 leads to D:\jobs\part1\part1.pmp. When that file is
					// missing, nothing is loaded and no message is sent.
					string name = Path.Combine(info.FullName, info.Name + ".pmp");
					if (File.Exists(name))
					{
						document.Load(name);
						Session = m_sessionReader.Load(document);

						Notify(eAction.Message, string.Format(Strings.sSessionFolderLoaded, Session.Name));
						if (Session.Optfile.Parameters.ContainsName("Tool Length Dummy"))
						{
							Notify(eAction.Message, Strings.s97289001);
						}
						if (null != Session.Optfile && Session.Optfile.InV48CompatibilityMode)
						{
							Notify(eAction.Message, string.Format(Strings.sOptFileLoaded,
								Session.Optfile.Name, Session.Optfile.InV48CompatibilityMode ? Strings.s71764001 : string.Empty));
						}

						Notify(domNotifier.CreateNotification(eContext.Session, eAction.Load));
						ModificationManager.Clear();
					}
				},
				null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("session save", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));

					// With a path argument, the session is saved there, after first taking its
					// type from parameters[1] when that is given. With no arguments, it is saved
					// to its current file.
					if (0 < parameters.Count)
					{
						if (2 == parameters.Count)
						{
							Session.Type = (eSessionType)parameters[1];
						}
						// A session saved together with its files needs a target folder, so
						// parameters[0] names a folder that is created when absent.
						if (eSessionType.eSessionAndFiles == Session.Type && !Directory.Exists(parameters[0].ToString()))
						{
							Directory.CreateDirectory(parameters[0].ToString());
						}
						CheckFileAccess(parameters[0].ToString(), true);
						Session.Save(parameters[0].ToString());
					}
					else
					{
						CheckFileAccess(Session.File.FullName, true);
						Session.Save();
					}
                },
                null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile new", (parameters) =>
			{
				ModificationManager.Clear();
				Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));

				// The new optfile replaces the session's active optfile and is created for the
				// current user. As with a new session, it gets a creation revision and its dirty
				// flag is then reset.
				Session.Optfile = domFactory<domOptfileFactory>.Instance.CreateOptfile(User);
				AppendFirstRevisionToOptfile(Session.Optfile);
				Session.Optfile.IsDirty = false;
				Notify(eAction.Message, Strings.sOptFileCreated);
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile activate", (parameters) =>
			{
				// Any argument that is not a domOptfile is ignored without a message.
				if (null != parameters[0] && parameters[0] is domOptfile)
				{
					Session.ActivateOptfile(parameters[0] as domOptfile);
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile load", (parameters) =>
			{
				Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
				ModificationManager.Clear();

				CheckFileAccess(parameters[0].ToString(), false);
				// The loaded file replaces the session's active optfile. The messages that follow
				// read this new optfile.
				Session.Optfile = m_optfileReader.Load(parameters[0].ToString());

				Notify(eAction.Message, string.Format(Strings.sOptFileLoaded, Session.Optfile.Name, Session.Optfile.InV48CompatibilityMode ? Strings.s71764001 : string.Empty));
				Notify(domNotifier.CreateNotification(eContext.Optfile, eAction.Load));
			},
			null));

			// The satellite list is supplied through a delegate rather than read here, so
			// m_session is read when the delegate is called, not when the command is registered.
			ModificationManager.Prototypes.Add(new domMCAddElement<domOptfileSatellite>("optfile satellite add", delegate()
            {
				return m_session.OptfileMain.OptfileSatellites;
			}));

			// Reversible command: the first lambda loads the satellite and adds it to the main
			// optfile, and the second lambda undoes that.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("optfile satellite load", (parameters) =>
			{
				CheckFileAccess(parameters[0].ToString(), false);
				domOptfileSatellite optfileSatellite = m_optfileReader.LoadSatellite(parameters[0].ToString());
				Session.OptfileMain.OptfileSatellites.Add(optfileSatellite);

				if (optfileSatellite.Parameters.ContainsName("Tool Length Dummy"))
				{
					Notify(eAction.Message, Strings.s97289001);
				}

				Notify(eAction.Message, string.Format(Strings.sOptFileLoaded, optfileSatellite.Name,
					Session.Optfile.InV48CompatibilityMode ? Strings.s71764001 : string.Empty));
				Notify(domNotifier.CreateNotification(eContext.OptfileSatellite, eAction.Load));
			},
			(parameters) =>
			{
				// Undo looks the satellite up by the file name of the loaded path. It removes the
				// satellite only when its key equals that name.
				string id = Path.GetFileName(parameters[0].ToString());

				if (Session.OptfileMain.OptfileSatellites.ContainsKey(id))
				{
					Session.OptfileMain.OptfileSatellites.Remove(id);
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("optfile satellite delete", (parameters) =>
			{
				// parameters[0] holds the satellites to delete. Each one still present in the main
				// optfile's list is removed by id.
				foreach (domOptfileSatellite optfile in parameters[0] as IEnumerable)
				{
					if (Session.OptfileMain.OptfileSatellites.ContainsKey(optfile.Id))
					{
						// A satellite that is active is swapped for the main optfile before
						// removal, so the session never keeps a removed optfile active.
						if (optfile == Session.Optfile)
						{
							Session.ActivateOptfile(Session.OptfileMain);
						}
						Session.OptfileMain.OptfileSatellites.Remove(optfile.Id);
					}
				}
			},
			(parameters) =>
			{
				// Undo re-adds only the satellites missing from the list, so repeating it does not
				// duplicate entries.
				foreach (domOptfileSatellite optfile in parameters[0] as IEnumerable)
				{
					if (!Session.OptfileMain.OptfileSatellites.ContainsKey(optfile.Id))
					{
						Session.OptfileMain.OptfileSatellites.Add(optfile);
					}
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("optfile satellite rename", (parameters) =>
			{
				// parameters[1] is the new name and parameters[2] the old one used by undo. The id
				// and the display name always change together.
				domOptfileSatellite optfile = parameters[0] as domOptfileSatellite;
				if (null != optfile)
				{
					optfile.SetId(parameters[1].ToString());
					optfile.Name = parameters[1].ToString();
				}
			},
			(parameters) =>
			{
				domOptfileSatellite optfile = parameters[0] as domOptfileSatellite;
				if (null != optfile)
				{
					optfile.SetId(parameters[2].ToString());
					optfile.Name = parameters[2].ToString();
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile import", (parameters) =>
			{
				Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
				CheckFileAccess(parameters[0].ToString(), false);

				// The importer gets the notification manager and the current user, like the other
				// readers.
				domDuctPostReader reader = new domDuctPostReader(NotificationManager);
				reader.User = User;

				domOptfile optfile = reader.Load(parameters[0].ToString());

				// check complextiy of imported optfile
				domOptfileComplexityAssessor assessor = new domOptfileComplexityAssessor();
				// The assessor visits the imported optfile and gathers its weight, its count of
				// exceeded limits and whether a critical limit was hit.
				optfile.Accept(assessor);

				bool canNotBeImported = false;
				// Import is refused on a critical limit, on more than two exceeded limits, or on a
				// weight above 200. For example, weight 150 with three exceeded limits is refused,
				// while weight 150 with two is accepted.
				if (assessor.CriticalLimitExceeded || assessor.NumberOfExceededLimits > 2 || assessor.OptfileWeight > 200)
				{
					canNotBeImported = true;
				}

				// When parameters[1] is true (preview mode), an over-complex optfile is only
				// reported as a warning showing its weight, limit count and critical flag, and is
				// then accepted.
				if ((bool)parameters[1])
				{
					if (canNotBeImported)
					{
						Notify(eAction.eAddNotification, string.Format(Strings.sDuctPostComplexityWarning4PreviewMode, (int)assessor.OptfileWeight, assessor.NumberOfExceededLimits, assessor.CriticalLimitExceeded.ToString().ToLower()));
						canNotBeImported = false;
					}
				}

				if (canNotBeImported)
				{
					// A refused import leaves the session's optfile unchanged and does not clear
					// the modification manager.
					m_modificationManager.Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
					Notify(eAction.Exception, Strings.sDuctPostCanNotBeImported);
					return;
				}

				Session.Optfile = optfile;

				Notify(eAction.Message, string.Format(Strings.sOptFileImported, Session.Optfile.Name));
				
				ModificationManager.Clear();
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile import plain text", (parameters) =>
			{
				Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));

				domPTImporterData ptImportData = new domPTImporterData();

				try
				{
					string parserReport;
                    // The parser returns non-fatal messages through parserReport. Any exception
                    // raised while reading or parsing is caught below and reported as an exception
                    // notification.
                    ptImportData.ParseOptfile(File.ReadAllText(parameters[0].ToString()), out parserReport);

                    Session.Optfile = ptImportData.Optfile;
                    // The imported optfile gets a file name beside the source with a pmoptz
                    // extension, so C:\p\mill.txt becomes C:\p\mill.pmoptz. Nothing is written to
                    // disk here.
                    Session.Optfile.File = new FileInfo(Path.ChangeExtension(parameters[0].ToString(), "pmoptz"));

					// First message possible from the P parser (e.g. optfile name in the top comment)
					if (!string.IsNullOrEmpty(parserReport))
					{	// Optfile imported but there are still some messages to report back
						Notify(eAction.Exception, string.Format(Strings.sImportPTError, "\n", parserReport));
					}
				}
				catch (System.Exception e)
				{	// Complete failure
					Notify(eAction.Exception, e.Message);
				}

				Notify(eAction.Message, string.Format(Strings.sPlainTextImported, parameters[0].ToString()));

				ModificationManager.Clear();
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile reload", (parameters) =>
			{
				// Reads the main optfile's own file and passes the result to ReloadOptfile instead
				// of assigning Optfile.
				CheckFileAccess(Session.OptfileMain.File.FullName, false);

				Session.ReloadOptfile(m_optfileReader.Load(Session.OptfileMain.File.FullName));

				ModificationManager.Clear();
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile save", (parameters) =>
			{
				// The saved message is sent only when OptfileSave reports success.
				if (OptfileSave(parameters))
				{
					Notify(eAction.Message, string.Format(Strings.sOptFileSaved, Session.OptfileMain.Name));
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile export", (parameters) =>
			{
				Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));

				// The parameters are the target path, the optfile to export, and an integer index
				// that chooses the writer from domOptfileExportWriterList.
				string fullName = parameters[0].ToString();
				domOptfile optfile = parameters[1] as domOptfile;
				CheckFileAccess(fullName, true);

                // A read-only target ends the command without writing anything or sending a
                // message.
                if (IsOptFileReadOnly(fullName))
                {
                    return;
                }

				IOptfileWriter writer = domOptfileExportWriterList.GetInstance((int)parameters[2]);
				writer.Notifier = NotificationManager;

				// Only writers derived from domOptfileExportWriterBase add a revision. Its notes
				// hold the writer version, the application version and the target file name, and
				// its date is stored in UTC.
				if (writer is domOptfileExportWriterBase)
				{
					domRevision revision = new domRevision();
					revision.Date = System.TimeZone.CurrentTimeZone.ToUniversalTime(System.DateTime.Now);
					revision.Author = User;
					revision.Notes = string.Format(Strings.s97215002, writer.StringVersion);
					revision.Notes += System.Environment.NewLine + Strings.sApplication + Strings.sColonSeparator + domApplicationVersion.FullyQualifiedVersionString;
					revision.Notes += System.Environment.NewLine + Strings.sFileName + Strings.sColonSeparator + System.IO.Path.GetFileName(fullName);
					optfile.Info.RevisionList.Add(revision);
				}

				optfile.Export(fullName, writer);

				Notify(eAction.Message, string.Format(Strings.sOptFileExported, fullName));
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile preset export", (parameters) =>
			   {
				   Notify(eContext.None, eAction.eInvalidate);
				   string fullName = parameters[0].ToString();
				   // parameters[1] is cast to the serialize option enum. The active optfile is
				   // serialized, which is not necessarily the main one.
				   domOptfilePresetConverter.eSerializeOption serializeOptions = (domOptfilePresetConverter.eSerializeOption)parameters[1];
				   CheckFileAccess(fullName, true);
				   File.WriteAllText(fullName, domOptfilePresetConverter.Serialize(Optfile, serializeOptions));
				   Notify(eAction.Message, string.Format(Strings.s97768024, fullName));
			   },
			   null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("optfile preset import", (parameters) =>
				{
					Notify(eContext.None, eAction.eInvalidate);
					string fullName = parameters[0].ToString();

					CheckFileAccess(fullName, false);

					// Deserialize writes into the active optfile in place. The Refresh
					// notification then lets listeners redisplay it.
					domOptfilePresetConverter.Deserialize(File.ReadAllText(fullName), Optfile, fullName);
					Optfile.Notify(eAction.Refresh);

					Notify(eAction.Message, string.Format(Strings.s97768025, fullName));
				},
				null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("probing optfile merge", (parameters) =>
			{
                Notify(eContext.None, eAction.eInvalidate);
				CheckFileAccess(parameters[0].ToString(), false);
				// The optfile loaded from parameters[0] is merged into the main optfile. The
				// callback applies the clipboard to the main optfile through the ClipboardPaste
				// command, so that step runs as an ordinary modification command.
				domProbingOptfileMerger merger = new domProbingOptfileMerger(
						m_optfileReader.Load(parameters[0].ToString()),
						Session.OptfileMain, NotificationManager,
                    (clipboard)
                        =>
                    {
                        // copy main to clipboard
                        domModificationManagerEx.ExecuteCommand(ModificationManager,
                            eModificationCommand.ClipboardPaste, new object[2] { Session.OptfileMain, clipboard });
                    });
				
				merger.Merge();
			},
			null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata add", (parameters) =>
			{
				// Two call shapes are accepted. In the first, parameters[0] is a list of paths,
				// followed by an optional root folder, parent list and index. In the second, the
				// parameters themselves are the paths and there is no root folder.
				string rootFolder = null;
				IList list = parameters[0] as IList;
				if (null == list)
				{
					list = parameters;
				}
				else
				{
					rootFolder = parameters[1] as string;
				}
                if (null == rootFolder) rootFolder = string.Empty;

				foreach (string text in list)
				{
                    // Only paths recognised as source files are added. All others are skipped
                    // without a message.
                    if (prcProcessorForReadyOptfile.IsSourceFile(text))
                    {
                        domCldataFileList parent = null;
                        // The parent defaults to the session's top CLDATA list, and the index
                        // defaults to that list's current count, which is its end.
                        if (2 < parameters.Count)
                        {
                            parent = parameters[2] as domCldataFileList;
                        }
                        if (null == parent)
                        {
                            parent = m_session.CldataFiles;
                        }

                        int index = parent.Count;
                        if (3 < parameters.Count)
                        {
                            index = (int)parameters[3];
                        }

                        // With a root folder, the file's directories below the root are rebuilt as
                        // CLDATA folders. For example, root C:\jobs and file C:\jobs\a\b\x.cl give
                        // a and b: folder a is created in the parent if missing, then b inside a,
                        // and the file lands in b.
                        if (!string.IsNullOrEmpty(rootFolder))
                        {
                            foreach (string pathFolder in Path.GetDirectoryName(text).Substring(rootFolder.Length).Split(new char[] { '\\', '/' }, System.StringSplitOptions.RemoveEmptyEntries))
                            {
                                if (!parent.ContainsKey(pathFolder))
                                {
                                    domModificationManagerEx.ExecuteCommand(ModificationManager,
                                        eModificationCommand.CldataCreateFolder, parent, pathFolder);
                                }
                                parent = (parent[pathFolder] as domCldataFolder).CldataFiles;
                            }
                        }

                        // A path already present in the target list is not added a second time.
                        if (!parent.ContainsKey(text))
                        {
                            parent.Add(domFactory<domSessionFactory>.Instance.CreateCldataFile(text, index));
                        }
                    }
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata add folder", (parameters) =>
			{
				domCldataFileList list = null;
				if (2 == parameters.Count)
				{
					list = parameters[1] as domCldataFileList;
				}
				if (null == list) list = m_session.CldataFiles;

				// Every file below the folder, at any depth, goes to the cldata add command with
				// the folder as its root. The folder structure is therefore rebuilt inside the
				// chosen list, starting at its end.
				domModificationManagerEx.ExecuteCommand(ModificationManager, eModificationCommand.CldataAdd,
					Directory.GetFiles(parameters[0] as string, "*.*", SearchOption.AllDirectories), parameters[0], list, list.Count);
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata move to folder", (parameters) =>
			{
				IEnumerable<domCldataFileObject> source = parameters[0] as IEnumerable<domCldataFileObject>;
				domCldataFileList target = parameters[1] as domCldataFileList;

				// Without an index, the items are appended. The index advances once per moved
				// item, so the moved items keep their relative order.
				int index = target.Count;
				if (3 <= parameters.Count)
				{
					index = (int)parameters[2];
				}

				foreach (domCldataFileObject fileObj in source)
				{
					// The target's own parent folder is skipped, so a folder is never moved into
					// its own list.
					if (fileObj != target.Parent)
					{
						// An item moved within the same list from before the insert point lowers
						// that point by one, because the item is removed first. For example,
						// moving the item at 1 to index 3 sets its Index to 2.
						if (fileObj.Parent == target && fileObj.Index < index)
						{
                            index--;
						}

                        if (fileObj.Parent != target && target.ContainsKey(fileObj.Id))
                        {
                            continue;
                        }

                        // An item from another list whose id the target already holds stays in
                        // its old parent (skipped above), and the index does not advance.
                        fileObj.Parent.Remove(fileObj.Id);
                        fileObj.Index = index;
                        target.Add(fileObj);
                        index++;
					}
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata folder rename", (parameters) =>
			{
				domCldataFolder folder = parameters[0] as domCldataFolder;
				if (null != folder)
				{
					folder.Name = parameters[1].ToString();
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata create folder", (parameters) =>
			{
				domCldataFileList list = parameters[0] as domCldataFileList;
				if (null == list)
				{
					list = m_session.CldataFiles;
				}

				string name = parameters[1].ToString();
				if (string.IsNullOrEmpty(name))
				{
					// An empty name is replaced by a unique default built from the list's default
					// name and checked against its existing names.
					name = domNameCheckerGeneral.CorrectName(string.Empty, false, list.ContainsName, list.DefaultName);
				}

				list.Add(domFactory<domSessionFactory>.Instance.CreateCldataFolder(name, list.Count));
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata remove folder", (parameters) =>
			{
				domCldataFolder folder = parameters[0] as domCldataFolder;
				if (null != folder)
				{
					// The folder is removed by id from its own parent list, wherever that list
					// sits in the tree.
					folder.Parent.Remove(folder.Id);
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata unload", (parameters) =>
			{
                // Accepts the names either as a list in parameters[0] or as the parameters
                // themselves. Each name is searched for across the session tree, and unknown names
                // are ignored.
                if (0 == parameters.Count) return;
                IList list = parameters[0] as IList;
                if (null == list) list = parameters;

				foreach (string name in list)
				{
                    domCldataFile file = m_session.CldataFiles.FindFile(name);

                    if (null != file)
                    {
                        file.Parent.Remove(file.Id);
                    }
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("cldata unload all", (parameters) =>
			{
                // ToArray takes a snapshot first, because each Remove changes the list being
                // walked.
                foreach (domCldataFile fileObj in (parameters[0] as domCldataFileList).Files.ToArray())
                {
                    fileObj.Parent.Remove(fileObj.Id);
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("output delete", (parameters) =>
			{
				// Each parameter is an output file name, and names not in the session are skipped.
				// Deleting a main output also deletes its .dppdbg companion, both from the list
				// and from disk.
				foreach (string fileName in parameters)
				{
					if (m_session.OutputFiles.ContainsKey(fileName))
					{
						domOutputFileBase file = m_session.OutputFiles[fileName];
						if (!file.IsDebug)
						{
							string debugName = fileName + ".dppdbg";
							if (m_session.OutputFiles.ContainsKey(debugName))
							{
								file.Parent.Remove(debugName);
								File.Delete(debugName);
							}
						}
						file.Parent.Remove(fileName);
						File.Delete(fileName);
					}
				}
			},
			null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("output delete all", (parameters) =>
			{
				// The holder defaults to the session. Files are deleted from disk while their keys
				// are still listed, and only then is the list cleared.
				ICldataFileListHolder holder = null;
				if (1 == parameters.Count)
				{
					holder = parameters[0] as ICldataFileListHolder;
				}
				if (null == holder)
				{
					holder = m_session;
				}

				foreach (string fileName in holder.OutputFiles.Keys)
				{
					File.Delete(fileName);
				}
				holder.OutputFiles.Clear();
			},
			null));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application reprocess", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
                    // ParserOfOutputFile turns the string arguments into output objects, and the
                    // output overload of CreateJobList builds one job per distinct source.
                    ProcessController.ProcessSequence(CreateJobList(parameters[0] as IEnumerable<domOutputFileBase>));
                },
                new System.Converter<IEnumerator<string>, object>[] { ((IParserProviderSession)this).ParserOfOutputFile }));

            ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("application reprocess all", (parameters) =>
                {
                    Notify(domNotifier.CreateNotification(eContext.None, eAction.eInvalidate));
                    // Uses every output in the session, with the same debug-companion handling as
                    // the single-output command.
                    ProcessController.ProcessSequence(CreateJobList(Session.OutputFiles.Values));
                },
                null));

			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("output re-process on source modification", (parameters) =>
			{
				foreach (domOutputFileBase output in parameters[0] as IEnumerable<domOutputFileBase>)
				{
					// parameters[1] is unboxed as a bool and applied to every output in
					// parameters[0].
					output.ReProcessOnSourceModification = (bool)parameters[1];
				}

			},
			null));

			// compound commands		
			ModificationManager.Prototypes.Add(new domMCCompoundUniversal("axis init and home value",
				delegate(domMCCompoundUniversal mc, IList parameters)
				{
					// Both enclosed commands get the same axis and the value in parameters[1], so
					// the axis init value and its home value are set together.
					IAxis axis = parameters[0] as IAxis;
					
					mc.SetEnclosedCommandParams(mc.McSequence[0], axis, parameters[1]);
					mc.SetEnclosedCommandParams(mc.McSequence[1], axis, parameters[1]);
				},				
				ModificationManager.Prototypes["axis init value"],
				ModificationManager.Prototypes["axis home"]));
		}
		#endregion

		#region public section
		public IEnumerable<domPPJob> CreateJobList(IEnumerable<domOutputFileBase> outputFiles)
        {
			List<domPPJob> jobList = new List<domPPJob>();
            // The job optfile comes from the first output only, and a satellite is replaced by its
            // parent main optfile. If that optfile is null, each job uses its own output's
            // optfile. Because this is an iterator, an empty input throws from First when
            // enumeration starts, not when the method is called.
            domOptfile oMain = outputFiles.First().OptionFile;
            if (null != oMain) oMain = oMain.IsSatellite ? (oMain.Parent) as domOptfile : oMain;
            
            // An output whose .dppdbg companion is also in the input is dropped in favour of the
            // companion. For example, a.nc with a.nc.dppdbg gives one debug-viewing job, while
            // a.nc alone gives a validation job.
            foreach (domOutputFileBase output in outputFiles.Where(
                            o => null == outputFiles.FirstOrDefault(file => file.Name == o.Name + ".dppdbg")))
            {
                // The job's source is the output's grandparent object, and the job mode follows
                // the output's debug flag.
                domPPJob job = new domPPJob(oMain == null ? output.OptionFile : oMain,
                                        output.Parent.Parent, output.IsDebug ? ePostProcessingMode.ForDebugViewing : ePostProcessingMode.ForValidation);

				// Jobs that are equal under domPPJob's equality are yielded once. The list only
				// records jobs already returned.
				if (!jobList.Contains(job))
				{
					yield return job;
					jobList.Add(job);
				}
            }
        }

        /// <summary>
        /// Every job uses the session's active option file, which may be a satellite, unlike the
        /// output overload that always resolves to the main one. A folder stands for the CLDATA
        /// files in it.
        /// </summary>
        public IEnumerable<domPPJob> CreateJobList(IEnumerable<domCldataFileObject> cldataFiles, ePostProcessingMode mode)
        {
            // Objects that are not folders are cast to domCldataFile, so the input may hold only
            // folders and CLDATA files.
            foreach (domCldataFile cldataFile in cldataFiles.SelectMany(o => o is domCldataFolder ? ((domCldataFolder)o).CldataFiles.Files : new[] { (domCldataFile)o }))
            {
                yield return new domPPJob(m_session.Optfile, cldataFile, mode);
            }
        }

		/// <summary>
		/// accessor to session option
		/// </summary>
		/// <param name="a_option">option key</param>
		/// <returns>option value</returns>
		public object GetOption(string a_option)
		{
			return null;
		}
		#endregion		

		public override domSession Session
		{
			get
			{
				return m_session;
			}
			set
			{
				// A new session is parented to this application and given the shared notification
				// manager before the Session notification goes out, so handlers see it fully
				// connected.
				m_session = value;
				m_session.Parent = this;
                m_session.NotificationManager = NotificationManager;
                INotification notif = CreateNotification(eAction.Session, this);
				NotificationManager.Notify(notif);
			}
		}

		
		public override domOptfile Optfile
		{
			get
			{
				// Reads and writes the session's active optfile, so a session must already be set.
				return m_session.Optfile;
			}
			set
			{
				m_session.Optfile = value;
			}
		}

        private IEnumerable<domCldataFileObject> GetCldataFilesFromStrings(IEnumerator<string> strings)
        {
            List<domCldataFileObject> list = new List<domCldataFileObject>();
            // The enumerator must already point at its first item, because Current is read before
            // MoveNext. Each call therefore uses at least one string.
            do
            {
                // Each string is first widened to a full path when it matches a known file name,
                // and is then resolved against the session's CLDATA list.
                list.Add(ParserOfElement<domCldataFileObject>(Session.CldataFiles, GetFullCldataName(strings.Current)));
            }
            while (strings.MoveNext());
            return list;
        }

        private string GetFullCldataName(string name)
        {
            // Rooted paths pass through unchanged. A relative name is compared, ignoring case,
            // with the names of the session's CLDATA files; on a match, the file's full path is
            // returned, otherwise the name is returned as given.
            if (!Path.IsPathRooted(name))
            {
                foreach (domCldataFile file in Session.CldataFiles.Values)
                {
                    if (file.Name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        return file.File.FullName;
                    }
                }
            }
            return name;
        }

        object IParserProviderSession.ParserOfCldataFile(IEnumerator<string> strings)
        {
            return GetCldataFilesFromStrings(strings);
        }

        private IEnumerable<domOutputFileBase> GetOutputFilesFromStrings(IEnumerator<string> strings)
        {
            List<domOutputFileBase> list = new List<domOutputFileBase>();
            do
            {
                // Works like the CLDATA variant, but resolves against the session's outputs and
                // has the same rule that the enumerator must already point at its first item.
                list.Add(ParserOfElement<domOutputFileBase>(Session.OutputFiles, GetFullOutputName(strings.Current)));
            }
            while (strings.MoveNext());
            return list;
        }

        private string GetFullOutputName(string name)
        {
            // A relative output name matching a listed output, ignoring case, becomes that
            // output's full path, and anything else is returned unchanged.
            if (!Path.IsPathRooted(name))
            {
                foreach (domOutputFileBase file in Session.OutputFiles.Values)
                {
                    if (file.Name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        return file.File.FullName;
                    }
                }
            }
            return name;
        }

        object IParserProviderSession.ParserOfOutputFile(IEnumerator<string> strings)
        {
            return GetOutputFilesFromStrings(strings);
        }
        #region Properties
        /// <summary>
        /// sets application prompter object, that shows prompts and reacts on its answers
        /// </summary>
        public IApplicationPrompter Prompter
        {
            set
            {
                m_prompter = value;
                // An existing controller is updated at once. Otherwise ProcessController hands the
                // stored prompter over when it creates the controller.
                if (null != m_processController)
                {
                    m_processController.Prompter = value;
                }
            }
        }

		/// <summary>
		/// read-only access to process controller
		/// </summary>
		public domProcessController ProcessController
		{
			get
			{
				// Created on first use with the application's notification manager, so code that
				// never processes never creates a controller.
				if (null == m_processController)
				{
					m_processController = new domProcessController();
					m_processController.NotificationManager = NotificationManager;
					if (null != m_prompter)
					{
						m_processController.Prompter = m_prompter;
					}
				}
				return m_processController;
			}
		}

		/// <summary>
		/// allows to terminate process controller
		/// </summary>
		public void TerminateProcessController()
		{
			// Does nothing when no controller has been created, whereas reading ProcessController
			// would create one.
			if (null != m_processController)
			{
				m_processController.Terminate();
			}			
		}

        #endregion

        #region Technical methods
        public void AppendFirstRevisionToOptfile(domOptfile optfile)
		{
			// Records the optfile as created by the current user with the application's full
			// version string and version, using a UTC date. The new session and optfile new
			// commands call this before resetting the dirty flag.
			domRevision revision = new domRevision();
			revision.Action = eRevisionAction.Created;
			revision.Date = System.TimeZone.CurrentTimeZone.ToUniversalTime(System.DateTime.Now);
			revision.Author = User;
			revision.Application = domApplicationVersion.FullyQualifiedVersionString;
			revision.Version = domApplicationVersion.Version;
			revision.Notes = Strings.s97215000;
			optfile.Info.RevisionList.Add(revision);
		}

        #endregion

		static public string UsersLoginName
		{
			get { return m_usersLoginName; }
			set
			{
				m_usersLoginName = value;
			}
		}
        #region Application properties

		public static bool BackupOptionFilesOnSave
		{
            get
            {
                // A missing key is filled with its default, true, in memory only. The store is
                // saved only by the setter.
                if (null == s_settings.Config["BackupOptionFiles"])
                {
                    s_settings.Config["BackupOptionFiles"] = true;
                }
                return System.Convert.ToBoolean(s_settings.Config["BackupOptionFiles"]);
            }
            set
            {
                s_settings.Config["BackupOptionFiles"] = value;
                s_settings.Save();
            }
		}

        public static int WarningLevel
        {
            get
            {
                // The default is 4. The stored value is read back by parsing its string form, so a
                // boxed int and a stored string both work.
                if (null == s_settings.Config["WarningLevel"])
                {
                    s_settings.Config["WarningLevel"] = 4;
                }
                return int.Parse(s_settings.Config["WarningLevel"].ToString());
            }
            set
            {
                s_settings.Config["WarningLevel"] = value;
                s_settings.Save();
            }
        }

        public static bool PromptOnOverwriteOutputFiles
        {
            get
            {
                // Defaults to true when unset. As with the other preferences, the default is not
                // saved by the getter.
                if (null == s_settings.Config["PromptOnOverwriteOutputFiles"])
                {
                    s_settings.Config["PromptOnOverwriteOutputFiles"] = true;
                }
                return System.Convert.ToBoolean(s_settings.Config["PromptOnOverwriteOutputFiles"]);
            }
            set
            {
                s_settings.Config["PromptOnOverwriteOutputFiles"] = value;
                s_settings.Save();
            }
        }

        public static bool OutputCldataRecordInfo
        {
            get
            {
                // Defaults to false when unset, unlike the other flags here.
                if (null == s_settings.Config["OutputCldataRecordInfo"])
                {
                    s_settings.Config["OutputCldataRecordInfo"] = false;
                }
                return System.Convert.ToBoolean(s_settings.Config["OutputCldataRecordInfo"]);
            }
            set
            {
                s_settings.Config["OutputCldataRecordInfo"] = value;
                s_settings.Save();
            }
        }

		public static bool PromptOnRemoveDeadFunctionLinks
		{
			get
			{
				// Defaults to true when unset, and the getter does not save that default.
				if (null == s_settings.Config["PromptOnRemoveDeadFunctionLinks"])
				{
					s_settings.Config["PromptOnRemoveDeadFunctionLinks"] = true;
				}
				return System.Convert.ToBoolean(s_settings.Config["PromptOnRemoveDeadFunctionLinks"]);
			}
			set
			{
				s_settings.Config["PromptOnRemoveDeadFunctionLinks"] = value;
				s_settings.Save();
			}
		}
        #endregion

        public static string ApplicationDirectory
        {
            get
            {
                // Folder of the assembly containing this code, taken from the local path of its
                // CodeBase URI.
                return Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            }
        }

        public static string ApplicationPath
        {
            get
            {
                // Path of the process's entry assembly, with URI escapes such as %20 decoded back
                // to their characters.
                return System.Uri.UnescapeDataString(
                    new System.Uri(
                        Assembly.GetEntryAssembly().CodeBase
                    ).LocalPath
                );
            }
        }

        public override IEnumerable<IFileInfo> Files
        {
            get 
            {
                // Without a session the sequence is empty. Otherwise the session's files are
                // passed through lazily.
                if (null != Session)
                {
                    foreach (IFileInfo info in Session.Files)
                    {
                        yield return info;
                    }
                }
            }
        }

        private void InitialiseModificationCommandPrototypesSession()
        {
            // Each field command gets a getter and a setter that read Session only when run. They
            // can therefore be registered in the constructor before any session exists, and later
            // act on whichever session is current.
            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<string>("session output extension",
                () => Session.OutputExtension,
                (value) => Session.OutputExtension = value, false));
            
            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<string>("output folder",
                () => Session.OutputFolder,
                (value) => Session.OutputFolder = value, false));

            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<string>("session output name template",
                () => Session.OutputNameTemplate,
                (value) => Session.OutputNameTemplate = value, false));

            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<bool>("use optfile output name template",
                () => Session.UseOptfileOutputNameTemplate,
                (value) => Session.UseOptfileOutputNameTemplate = value, false));

            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<bool>("use cldata folder",
                () => Session.UseCldataFolder,
                (value) => Session.UseCldataFolder = value, false));

            ModificationManager.Prototypes.Add(domModificationManager.CreateForSimpleField<bool>("use optfile extension",
                () => Session.UseOptfileExtension,
                (value) => Session.UseOptfileExtension = value, false));
        }

	}
}
