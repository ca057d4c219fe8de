/*
 * Extends the V62 wrapper with a selectable competitive processing mode and, on x64, rewrites the
 * native manifest: it strips the first dependency block and adds two comClass entries when their
 * class IDs are absent. Other platforms keep the manifest as copied.
 */
using System.IO;
using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public class guiProcessingWrapperV64 : guiProcessingWrapperV62
	{
		/// <summary>
		/// Defaults to PreviewCompetitiveInit; SetProcessingMode ignores any value other than the
		/// two competitive modes.
		/// </summary>
		private eExternalProcessorType m_eProcessingMode = eExternalProcessorType.PreviewCompetitiveInit;
		protected override eExternalProcessorType ProcessingMode {
			get { return this.m_eProcessingMode; }
		}

		public void SetProcessingMode(eExternalProcessorType a_eType)
		{
			if (a_eType == eExternalProcessorType.PreviewCompetitiveInit ||
			    a_eType == eExternalProcessorType.PreviewCompetitiveInitX64)
			this.m_eProcessingMode = a_eType;
		}
		
		protected override void CorrectNativeManifest(string a_sPath)
		{
			if (this.m_ePlatformName == ePlatformName.m_x64)
			{
				string s = File.ReadAllText(a_sPath);

				const string dependency = "<dependency>";
				const string dependencyEnd = "</dependency>";
				int iIndexFDS;
				int iIndexFDE;

				// Removal needs both tags found, start above index 0 and start before end; e.g.
				// start 40 and end 90 remove 90-40+13 = 63 characters, closing tag included.
				iIndexFDS = s.IndexOf(dependency);
				iIndexFDE = s.IndexOf(dependencyEnd);

				if (iIndexFDS > 0 && iIndexFDE > 0 && iIndexFDE > iIndexFDS)
					s = s.Remove(iIndexFDS, iIndexFDE-iIndexFDS + dependencyEnd.Length);
				
				// Checking for the class ID first keeps repeated runs from adding the entry twice;
				// the new element goes just before the existing typelib element.
				if (s.IndexOf("D81BB7DE-4BF0-4142-ADAC-5FC07E446EDF") < 0)
				{
					const string strCategory1 = "<typelib tlbid=\"{AD6CF5E4-7ED8-49DC-AE95-03663D56A391}\" version=\"1.0\" helpdir=\"\" flags=\"HASDISKIMAGE\"></typelib>";
					iIndexFDS = s.IndexOf(strCategory1);
					s = s.Insert(iIndexFDS,
					             "<comClass threadingModel=\"Free\" clsid=\"{D81BB7DE-4BF0-4142-ADAC-5FC07E446EDF}\" tlbid=\"{AD6CF5E4-7ED8-49DC-AE95-03663D56A391}\"></comClass>");
				}

				// Same pattern for the second class, inserted before an existing comClass element.
				if (s.IndexOf("6A274235-2FB7-4277-B00D-0E4660105F44") < 0)
				{
					const string strCategory2 = "<comClass threadingModel=\"Free\" clsid=\"{605FEDD1-804D-4900-BCC2-D78CF9C380D3}\" tlbid=\"{564C3E94-3091-49E5-8E88-7DC68211ADD8}\"></comClass>";
					iIndexFDS = s.IndexOf(strCategory2);
					s = s.Insert(iIndexFDS,
					             "<comClass threadingModel=\"Free\" clsid=\"{6A274235-2FB7-4277-B00D-0E4660105F44}\" tlbid=\"{564C3E94-3091-49E5-8E88-7DC68211ADD8}\"></comClass>");
				}

				File.WriteAllText(a_sPath, s);
			}
		}
	}
}
