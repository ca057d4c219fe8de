/*
 * Reads optfile archives with fixed entry names and resolves every lookup under a base path, so
 * one archive can hold nested satellite optfiles. InitializeLists builds the text, geometry and
 * satellite dictionaries from entries below that path, and each satellite becomes a clone that
 * shares the same open archive.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using System;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileDataProviderPmoptz2 : domOptfileDataProviderPmoptzBase {
		protected List<ZipEntry> m_entryList;

		public domOptfileDataProviderPmoptz2(ZipFile a_zip, Stream a_stream, string a_sFile)
			: base(a_zip, a_stream, a_sFile) {
		}

		public domOptfileDataProviderPmoptz2(Stream a_stream, string a_sFile) : base(a_stream, a_sFile) {
		}

		public domOptfileDataProviderPmoptz2(string a_sFile) : base(a_sFile) {

		}

		#region abstract members implementation
		public override string MainName {
			get {
				return "main.xml";
			}
		}
		public override string MtdName {
			get {
				return "machine.mtd";
			}
		}
		public override string InfoName {
			get {
				return "info.xml";
			}
		}
		#endregion

		protected override void InitializeLists() {
			m_entryList = m_zip.ToList();

			// With an empty base path, entries/text_Header.txt is keyed Header, and its text is
			// read only when first requested.
			var sTextBase = m_basePath + "entries/";
			m_textEntries = m_entryList
				.Where(e => !e.IsDirectory && e.FileName.StartsWith(sTextBase))
				.ToDictionary(
					e => s_reTextEntryName.Match(e.FileName).Groups["name"].Value,
					e => new uLazyWrapper<string>(() => ReadString(e))
				);

			// Keys are relative to the geometry folder, so geometry/part.dmt becomes part.dmt; its
			// stream is opened on first access.
			var sDmtBase = m_basePath + "geometry/";
			m_dmtEntries = m_entryList
				.Where(e => !e.IsDirectory && e.FileName.StartsWith(sDmtBase))
				.ToDictionary(
					e => e.FileName.Substring(sDmtBase.Length),
					e => new uLazyWrapper<Stream>(() => e.OpenReader())
				);

			// Only folder entries ending in .pmoptz/ qualify. For example, satellites/sub.pmoptz/
			// is keyed sub.pmoptz and cloned with that path as its base, and the clone repeats
			// this scan below its own path.
			var sSatellitesBase = m_basePath + "satellites/";
			m_satelliteProviders = m_entryList
				.Where(e => e.FileName.StartsWith(sSatellitesBase) && e.FileName.EndsWith(".pmoptz/"))
				.ToDictionary(
					e => e.FileName.Substring(sSatellitesBase.Length).TrimEnd('/'),
					e => this.Clone(e.FileName)
				);
		}

		public override IOptfileDataProvider Clone(string a_sBasePath) {
			var zip = new domOptfileDataProviderPmoptz2(m_zip, m_stream, m_sFile) {
				m_basePath = a_sBasePath,
				m_bInitialized = true
			};
			zip.InitializeLists();
			return zip;
		}
	}
}
