/*
 * Reads a zipped optfile whose main and machine entries are found by extension (.pmopt and .mtd,
 * in any letter case), while the info entry has a fixed name. All loading and the entry
 * dictionaries come from the base class.
 */
using System.IO;
using Ionic.Zip;
using System;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileDataProviderPmoptz1 : domOptfileDataProviderPmoptzBase {

		protected domOptfileDataProviderPmoptz1(ZipFile a_zip, Stream a_stream, string a_sFile) : base(a_zip, a_stream, a_sFile) {
		}

		protected domOptfileDataProviderPmoptz1(Stream a_stream, string a_sFile) : base(a_stream, a_sFile) {
		}

		public domOptfileDataProviderPmoptz1(string a_sFile) : base(a_sFile) {

		}

		#region abstract members implementation
		public override string MainName {
			get {
				return FindEntry(CriterionForMain);
			}
		}
		public override string MtdName {
			get {
				return FindEntry(CriterionForMtd);
			}
		}
		public override string InfoName {
			get {
				return "info.xml";
			}
		}
		#endregion

		bool CriterionForMain(string a_sName) {
			return Path.GetExtension(a_sName).ToLowerInvariant() == ".pmopt";
		}

		bool CriterionForMtd(string a_sName) {
			return Path.GetExtension(a_sName).ToLowerInvariant() == ".mtd";
		}

		/// <summary>
		/// Returns the first matching name in archive order and throws if none matches, so GetData
		/// or GetMtd fails rather than returning null.
		/// </summary>
		string FindEntry(Predicate<string> a_criterion) {
			foreach (string sName in m_zip.EntryFileNames) {
				if (a_criterion( sName ))
					return sName;
			}

			throw new Exception("Entry not found");
		}

		/// <summary>
		/// The clone shares the open archive. Marking it initialized stops EnsureInitializedState
		/// from running Initialize, so InitializeLists is called directly.
		/// </summary>
		public override IOptfileDataProvider Clone(string a_sBasePath) {
			var zip = new domOptfileDataProviderPmoptz1(m_zip, m_stream, m_sFile) {
				m_bInitialized = true,
				m_basePath = a_sBasePath
			};
			zip.InitializeLists();
			return zip;
		}
    }
}
