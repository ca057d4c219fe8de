/*
 * Same as the V60 wrapper, but initializes the connector in PreviewInit2 mode and copies the
 * native manifest unpatched.
 */
using Veltelio.Postprocessor.Main.Connector;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public class guiProcessingWrapperV62 : guiProcessingWrapperV60
	{
		protected override eExternalProcessorType ProcessingMode {
			get { return eExternalProcessorType.PreviewInit2; }
		}
		
		protected override void CorrectNativeManifest(string a_sPath)
		{
		}
	}
}
