/*
 * Base for zip-backed optfile providers: it opens the archive, loads the main, info and machine
 * XML entries under names that subclasses supply, and exposes lazily read text, geometry and
 * satellite entries as dictionaries. The dictionaries are filled on first access through
 * EnsureInitializedState, which runs Initialize and then InitializeLists once per instance. Clones
 * made for satellites share the archive and stream and differ only in m_basePath, which prefixes
 * entry lookups in EntryToXml.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;
using Ionic.Crc;
using Ionic.Zip;

namespace Veltelio.Postprocessor.Dom.Optfile {
	public abstract class domOptfileDataProviderPmoptzBase : IOptfileDataProvider, IKinematicsDataProvider {
		protected readonly string				m_sFile;
		protected Stream						m_stream;
		protected ZipFile						m_zip;
		protected bool							m_bInitialized;
		// abstract process of optfile files
		public abstract string MainName { get; }
		public abstract string MtdName { get; }
		public abstract string InfoName { get; }
		public abstract IOptfileDataProvider Clone(string a_sBasePath);
		/// <summary>
		/// Empty for the top-level optfile; for a clone it is the satellite's folder entry name.
		/// </summary>
		protected string					m_basePath = string.Empty;
		/// <summary>
		/// Captures the text between text_ and .txt, so text_Header.txt yields Header; that part
		/// may not contain a dot.
		/// </summary>
		static protected Regex				s_reTextEntryName = new Regex(@"text_(?<name>[^\.]+)\.txt", RegexOptions.CultureInvariant);
		static protected Regex				s_reHelpDocumentEntryName = new Regex(@"(?<name>[^\.]+)", RegexOptions.CultureInvariant);
		/// <summary>
		/// InitializeLists in this class does not fill the help, image or translation dictionaries.
		/// </summary>
		protected Dictionary<string, uLazyWrapper<string>>	m_textEntries = new Dictionary<string, uLazyWrapper<string>>();
		protected Dictionary<string, uLazyWrapper<string>>	m_helpDocumentEntries = new Dictionary<string, uLazyWrapper<string>>();
		protected Dictionary<string, uLazyWrapper<Image>>	m_helpImageEntries = new Dictionary<string, uLazyWrapper<Image>>();
		protected Dictionary<string, uLazyWrapper<string>>	m_Translations = new Dictionary<string, uLazyWrapper<string>>();
		protected Dictionary<string, uLazyWrapper<Stream>>	m_dmtEntries = new Dictionary<string, uLazyWrapper<Stream>>();
		protected Dictionary<string, IOptfileDataProvider>	m_satelliteProviders = new Dictionary<string, IOptfileDataProvider>();
		protected domOptfileDataProviderPmoptzBase(ZipFile a_zip, Stream a_stream, string a_sFile) {
			m_sFile = a_sFile;
			m_stream = a_stream;
			m_zip = a_zip;
			// FileName later returns this name.
			m_zip.Name = a_sFile;
		}

		protected domOptfileDataProviderPmoptzBase(Stream a_stream, string a_sFile) : this(ZipFile.Read(a_stream), a_stream, a_sFile) {
		}

		/// <summary>
		/// Opens the file and then the archive on that stream; both stay open until Dispose.
		/// </summary>
		public domOptfileDataProviderPmoptzBase(string a_sFile) : this(File.OpenRead(a_sFile), a_sFile) {
		}

		public string BasePath {
            get { return m_basePath; }
        }

		// Read File to XmlDocument
		private XmlDocument EntryToXml(string a_entryName) {
			EnsureInitializedState();
			// Returns null when no entry has the base-path-prefixed name, so GetData, GetInfo and
			// GetMtd can return null.
			var entry = m_zip[m_basePath + a_entryName];
			if (entry != null) {
				using (var stream = entry.OpenReader()) {
					using (var reader = new StreamReader(stream)) {
						var document = new XmlDocument();
						document.LoadXml(reader.ReadToEnd().NormalizeEOL());
						return document;
					}
				}
			}
			return null;
		}

		public virtual XmlDocument GetData() {
			return EntryToXml(MainName);
		}
		public virtual XmlDocument GetInfo() {
			return EntryToXml(InfoName);
		}
		public virtual XmlDocument GetMtd() {
			return EntryToXml(MtdName);
		}

		public string FileName { get { return m_zip.Name; } }

		// Dispose ZipFile and stream
		public void Dispose() {
			// Clones share this archive and stream, so disposing any provider in a satellite tree
			// closes them for all of them.
			m_zip.Dispose();
			m_stream.Dispose();
		}

		// Read File to String
		public string ReadString(string a_name) {
			return ReadString(m_zip[a_name]);
		}
		public string ReadString(ZipEntry a_entry) {
			using (var reader = new StreamReader(a_entry.OpenReader())) {
				return reader.ReadToEnd();
			}
		}

		// Read File to Byte
		public byte[] ReadBytes(ZipEntry a_entry) {
			using (var memoryStream = new MemoryStream()) {
				using (var entryStream = a_entry.OpenReader())
				{
					entryStream.CopyTo(memoryStream);
					return memoryStream.ToArray();
				}
			}
		}

		public byte[] ReadBytes(string a_name) {
			return ReadBytes(m_zip[a_name]);
		}

		/// <summary>
		/// The flag is set before Initialize and InitializeLists run, so a getter reached again
		/// during that work returns the current dictionaries instead of recursing.
		/// </summary>
		protected void EnsureInitializedState() {
			if (m_bInitialized)
				return;

			m_bInitialized = true;

			Initialize();

			InitializeLists();
		}

        // Virtual function for Initialize
		protected virtual void Initialize() {
		}

		#region Entries Getter
		public Dictionary<string, uLazyWrapper<string>> TextEntries {
			get {
				EnsureInitializedState();
				return m_textEntries;
			}
		}
		public Dictionary<string, uLazyWrapper<string>> HelpDocumentEntries {
			get {
				EnsureInitializedState();
				return m_helpDocumentEntries;
			}
		}
		public Dictionary<string, uLazyWrapper<Image>> HelpImageEntries {
			get {
				EnsureInitializedState();
				return m_helpImageEntries;
			}
		}
		public virtual Dictionary<string, uLazyWrapper<string>> Translations {
			get {
				EnsureInitializedState();
				return m_Translations;
			}
		}
		public Dictionary<string, uLazyWrapper<Stream>> DmtEntries {
			get {
				EnsureInitializedState();
				return m_dmtEntries;
			}
		}
		public Dictionary<string, IOptfileDataProvider> SatelliteProviders {
			get {
				EnsureInitializedState();
				return m_satelliteProviders;
			}
		}
		#endregion

		protected virtual void InitializeLists() {
			var entryList = m_zip.ToList();
			// Keyed by full entry name, whatever folder the .dmt file is in. ToDictionary throws
			// on a duplicate key here and in the other dictionaries.
			m_dmtEntries = entryList
				.Where(e => e.FileName.EndsWith(".dmt"))
				.ToDictionary(
					e => e.FileName,
					e => new uLazyWrapper<Stream>(() => e.OpenReader())
				);
			// Matches entries/ at the archive root regardless of m_basePath.
			m_textEntries = entryList
				.Where(e => e.FileName.StartsWith("entries/") && e.FileName.EndsWith(".txt"))
				.ToDictionary(
					e => s_reTextEntryName.Match(e.FileName).Groups["name"].Value,
					e => new uLazyWrapper<string>(() => ReadString(e))
				);
			// Satellites
			m_satelliteProviders = entryList
				.Where(e => e.FileName.EndsWith(".pmoptz/") && e.FileName.StartsWith(m_basePath) && e.FileName != m_basePath)
				.ToDictionary(
					e => Path.GetFileName(e.FileName.TrimEnd('/')),
					e => this.Clone(e.FileName)
				);
		}
	}
}
