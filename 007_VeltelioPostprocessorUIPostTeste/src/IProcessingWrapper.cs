/*
 * Common contract for processing backends: Initialize with a library path, then Process files,
 * then Dispose.
 */
using System;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public interface IProcessingWrapper : IDisposable
	{
		void Initialize(string a_sLibraryPath);
		void Process(string a_sOptfilePath, object a_oOptfileObject, string a_sSourcePath, string a_sOutputPath);
	}
}
