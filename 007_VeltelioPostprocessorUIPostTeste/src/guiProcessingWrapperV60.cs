/*
 * Runs post-processing in a separate connector process reached over .NET Remoting IPC. Initialize
 * copies the library and connector files into a temp folder, exposes a conPostTester whose
 * callbacks land here, opens an IPC channel named with the connection GUID and starts the
 * connector executable with that GUID. Once conPostTester's OnLoad callback fires, this side
 * connects to the connector's own endpoint and initializes it; Process then runs each option file
 * on its own thread. Results flow through the PostTester_ callbacks into the Actions given to
 * AppendActions, and the V62 and V64 subclasses change only the processing mode and manifest
 * patching.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.InteropServices;
using System.Threading;

using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	/// <summary>
	/// Implements ISponsor to keep the remoted conPostTester's lease alive; m_timer and the ping
	/// cycle come from conRemotingPinger.
	/// </summary>
	public class guiProcessingWrapperV60 : conRemotingPinger, IProcessingWrapper, ISponsor
	{
		private Process m_prc;
		private IpcChannel m_channel;
		private conConnectorMethods m_connector;
		private string m_sLibraryPath;
		protected string m_sConnectorPath;
		private conPostTester m_postTester;
		protected string m_sConnectionGuid;

		/// <summary>
		/// Consumer callbacks; each stays null until AppendActions and is null-checked before every
		/// invoke, so unset ones are skipped.
		/// </summary>
		private Action<int, int, int, int> OnCompleted;
		private Action<int, string, int> OnError;
		private Action<int, string> OnMessage;
		private Action<int, int, int> OnProgress;
		private Action OnReady;

		/// <summary>
		/// Replaces all five callbacks at once; passing null for one disables it.
		/// </summary>
		public void AppendActions(Action<int, int, int, int> a_onCompleted,
		                          Action<int, string, int> a_onError,
		                          Action<int, string> a_onMessage,
		                          Action<int, int, int> a_onProgress,
		                          Action a_onReady)
		{
			this.OnCompleted = a_onCompleted;
			this.OnError = a_onError;
			this.OnMessage = a_onMessage;
			this.OnProgress = a_onProgress;
			this.OnReady = a_onReady;
		}

		/// <summary>
		/// Sent to the connector's Initialize in PostTester_OnLoad; subclasses override it to
		/// choose another mode.
		/// </summary>
		protected virtual eExternalProcessorType ProcessingMode{
			get{ return eExternalProcessorType.PreviewInit; }
		}

		/// <summary>
		/// Volatile because the launcher thread started in Initialize reads it.
		/// </summary>
		protected volatile bool m_bUsePreviewWindow;
		protected ePlatformName m_ePlatformName;

		public void RemoveIfExists(string a_sPath)
		{
			if (File.Exists(a_sPath))
				File.Delete(a_sPath);
		}

		/// <summary>
		/// Deleting first lets File.Copy, which refuses an existing target, replace the file.
		/// </summary>
		public void CopyOverride(string a_sSource, string a_sDest)
		{
			RemoveIfExists(a_sDest);
			File.Copy(a_sSource, a_sDest);
		}

		/// <summary>
		/// Uses the second-to-last segment of the library path (split at backslashes and at the
		/// system's separator) as the temp subfolder
		/// name, e.g. "C:\\libs\\v60\\" gives segments ending "v60","" and so folder "v60". A path
		/// with fewer than two segments throws.
		/// </summary>
		public virtual string PrepareTempFolder(string a_sLibraryPath)
		{
			string[] s = a_sLibraryPath.Split(new char[]{'\\', Path.DirectorySeparatorChar});
			string sTmp = Path.Combine(Path.GetTempPath(), "Veltelio");
			sTmp = Path.Combine(sTmp, s[s.Length-2]);
			Directory.CreateDirectory(sTmp);

			// Copies only top-level files, replacing earlier copies, so a re-run picks up changed
			// libraries.
			foreach(string f in Directory.GetFiles(a_sLibraryPath))
			{
				string n = Path.GetFileName(f);
				string d = Path.Combine(sTmp, n);
				CopyOverride(f, d);
			}

			#region копирование сборки-поддержки
			string sName = "Connector.dll";
			// m_sConnectorPath first points at Connector.dll and is repointed to the platform's
			// executable; for any other platform value it keeps pointing at the DLL.
			this.m_sConnectorPath = Path.Combine(sTmp, sName);
			this.CopyOverride(Path.Combine(Environment.CurrentDirectory, sName),
			                 this.m_sConnectorPath);
			if (this.m_ePlatformName == ePlatformName.m_x64)
			{
				sName = "Connector64.exe";
				this.m_sConnectorPath = Path.Combine(sTmp, sName);
				this.CopyOverride(Path.Combine(Environment.CurrentDirectory, sName),
				                 this.m_sConnectorPath);
			}else
			if (this.m_ePlatformName == ePlatformName.m_x86)
			{
				sName = "Connector32.exe";
				this.m_sConnectorPath = Path.Combine(sTmp, sName);
				this.CopyOverride(Path.Combine(Environment.CurrentDirectory, sName),
				                 this.m_sConnectorPath);
			}
			#endregion
			
			// The manifest is patched in the temp copy, leaving the source library folder
			// untouched.
			this.CorrectNativeManifest(Path.Combine(sTmp, "Processor.Native.manifest"));

			return sTmp;
		}

		/// <summary>
		/// Only x86 is patched: every quoted "msil" in the manifest becomes "x86"; other platforms
		/// leave the file as is.
		/// </summary>
		protected virtual void CorrectNativeManifest(string a_sPath)
		{
			if (this.m_ePlatformName == ePlatformName.m_x86)
			{
				string s = File.ReadAllText(a_sPath);
				s = s.Replace("\"msil\"", "\"x86\"");
				File.WriteAllText(a_sPath, s);
			}
		}

		/// <summary>
		/// ConnectionGuid, PlatformName and UsePreviewWindow are read here or on the launcher
		/// thread, so set them first; m_sLibraryPath then holds the temp folder, not the argument.
		/// </summary>
		public virtual void  Initialize(string a_sLibraryPath)
		{
			this.m_sLibraryPath = this.PrepareTempFolder(a_sLibraryPath);
			this.m_postTester = new conPostTester{
				IsReady = this.PostTester_IsReady,
				OnCompleted = this.PostTester_OnCompleted,
				OnError = this.PostTester_OnError,
				OnMessage = this.PostTester_OnMessage,
				OnProgress = this.PostTester_OnProgress,
				OnClose = this.PostTester_OnClose,
				OnLoad = this.PostTester_OnLoad
			};
			((ILease) this.m_postTester.InitializeLifetimeService()).Register(this);

			// The lease registered above names this object as sponsor; the instance is published
			// through a static, so a later Initialize on another wrapper replaces it.
			conPostTesterProxy.PostTester = (IPostTesterWrapper) this.m_postTester;

			// The channel name ends with the connection GUID, which the connector also receives as
			// -guid, so both sides build matching endpoint names.
			m_channel = new IpcChannel("Veltelio.PostTester"+this.m_sConnectionGuid);
			ChannelServices.RegisterChannel(m_channel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(conPostTesterMethods),
			                                                   "conPostTesterMethods.rem",
			                                                   WellKnownObjectMode.Singleton);

			// The connector starts on its own thread and Initialize does not wait for it; e.g.
			// GUID "abc" with the preview window gives arguments "-guid abc -window".
			Thread th = new Thread(
				new ThreadStart(()=>{
	                 	ProcessStartInfo psi = new ProcessStartInfo(this.m_sConnectorPath);
	                 	psi.Arguments = string.Format("-guid {0}", this.m_sConnectionGuid);
				 		if (this.m_bUsePreviewWindow)
				 			psi.Arguments += " -window";
	                 	this.m_prc = System.Diagnostics.Process.Start(psi);
			}));
			th.Priority = ThreadPriority.Highest;
			th.Start();
		}

		public string ConnectionGuid{
			set{
				this.m_sConnectionGuid = value;
			}
		}
		
		public bool UsePreviewWindow
		{
			set{
				this.m_bUsePreviewWindow = value;
			}
		}
		
		public ePlatformName PlatformName
		{
			get{ return this.m_ePlatformName; }
			set{ this.m_ePlatformName = value; }
		}

		/// <summary>
		/// Connects to the connector endpoint built from the same GUID and initializes it with the
		/// temp folder; m_connector stays null until this runs, and Process and the timer rely on
		/// it.
		/// </summary>
		protected void PostTester_OnLoad()
		{
			this.m_connector = (conConnectorMethods) Activator.GetObject(typeof(conConnectorMethods),
			                                                             "ipc://Veltelio.Connector"+
			                                                             this.m_sConnectionGuid+
			                                                             "/conConnectorMethods.rem");
			this.m_connector.Initialize(this.m_sLibraryPath, this.ProcessingMode);
		}

		protected void PostTester_OnClose()
		{}

		/// <summary>
		/// Raises OnReady and answers true whatever path is passed.
		/// </summary>
		protected bool PostTester_IsReady(string a_sLibraryPath)
		{
			if (this.OnReady != null)
				this.OnReady.Invoke();

			return true;
		}

		protected void PostTester_OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
		{
			if (this.OnCompleted != null)
				this.OnCompleted.Invoke(a_iStep, a_iTotal, a_iStage, a_iErrorCode);
		}

		protected void PostTester_OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
		{
			if (this.OnError != null)
				this.OnError.Invoke(a_iErrorCode, a_sDescription, a_iStage);
		}

		protected void PostTester_OnMessage(int a_iErrorCode, string a_sDescription)
		{
			if (this.OnMessage != null)
				this.OnMessage.Invoke(a_iErrorCode, a_sDescription);
		}

		protected void PostTester_OnProgress(int a_iStep, int a_iTotal, int a_iStage)
		{
			if (this.OnProgress != null)
				this.OnProgress.Invoke(a_iStep, a_iTotal, a_iStage);
		}

		/// <summary>
		/// Each call starts its own thread and returns at once; any exception, including one from a
		/// still-null m_connector, is reported through OnError with its HRESULT and stage 0.
		/// </summary>
		public void Process(string a_sOptfilePath, object a_oOptfileObject, string a_sSourcePath, string a_sOutputPath)
		{
			Thread th = new Thread(
				new ThreadStart(()=>{
					try {
					 	this.m_connector.ProcessOptfile(a_sOptfilePath, a_sSourcePath, a_sOutputPath);
					}catch (Exception ex) {
						this.PostTester_OnError(Marshal.GetHRForException(ex), ex.Message, 0);
					}
				}));
			th.Start();
		}

		/// <summary>
		/// Each step is wrapped separately so a failed Destroy still lets Close run; Close releases
		/// this side's process handle without terminating the process.
		/// </summary>
		public void Dispose()
		{
			try {
				this.m_connector.Destroy();
			}catch {}

			try {
				this.m_prc.Close();
			}catch {}
		}

		/// <summary>
		/// Each tick checks the local conPostTester, pings the connector, then restarts m_timer for
		/// the next interval.
		/// </summary>
		protected override void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			  //проверка доступности хоста
			  this.m_postTester.FireOnMessage(0, string.Empty);
			  //пингование
			  this.m_connector.Ping();

			  this.m_timer.Start();
		}

		#region ISponsor implementation

		/// <summary>
		/// Each time the lease manager asks, the lease is extended by 50 hours.
		/// </summary>
		public TimeSpan Renewal(ILease lease)
		{
			return new TimeSpan(50, 0, 0);
		}

		#endregion
	}
	
	/// <summary>
	/// Uses a fixed test folder two levels above the current directory instead of copying
	/// a_sLibraryPath, always picks Connector32.exe and patches that folder's manifest in place.
	/// </summary>
	public class guiProcesssingWrapperV60ForUt : guiProcessingWrapperV60
	{
		public override string PrepareTempFolder(string a_sLibraryPath)
		{
			string sPath = Path.Combine(Environment.CurrentDirectory,
			                                 @"..\..\test\UnitTests\Data\Input\PostTester\ExternalProcessor");
			string sRoot = Path.Combine(Environment.CurrentDirectory,
			                            @"..\..\test\UnitTests\Connector.dll");
			string sP = Path.Combine(Environment.CurrentDirectory,
			                         @"..\..\test\UnitTests\Connector32.exe");
			this.CopyOverride(sRoot, Path.Combine(sPath, "Connector.dll"));
			this.m_sConnectorPath = Path.Combine(sPath , "Connector32.exe");
			this.CopyOverride(sP, this.m_sConnectorPath);
			this.CorrectNativeManifest(Path.Combine(sPath, "Processor.Native.manifest"));

			return sPath;
		}
	}
}
