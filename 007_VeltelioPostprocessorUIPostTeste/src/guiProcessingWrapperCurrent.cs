/*
 * Runs processing in this process by driving prcProcessorTestingAppWrapper and relaying each of
 * its five events (progress, message, error, completion, partial completion) to the
 * guiProcessingHelper set through Parent. Initialize must run before Process or Dispose, and
 * Parent must be set before any event fires or a start failure is reported.
 */
using System;
using Veltelio.Postprocessor.Main.Processor;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public class guiProcessingWrapperCurrent : IProcessingWrapper
	{
		private prcProcessorTestingAppWrapper m_processor;
		private guiProcessingHelper m_parent;

		public guiProcessingHelper Parent{
			set{
				this.m_parent = value;
			}
		}

		public void Initialize(string a_sLibraryPath)
		{
			// Each Initialize creates a new processor and subscribes these handlers to it.
			this.m_processor = new prcProcessorTestingAppWrapper();
			this.m_processor.OnCompleted += m_processor_OnCompleted;
			this.m_processor.OnError += m_processor_OnError;
			this.m_processor.OnMessage += m_processor_OnMessage;
			this.m_processor.OnProgress += m_processor_OnProgress;
			this.m_processor.OnCompletedPartial += m_processor_OnCompletedPartial;
			this.m_processor.Async = true;
			this.m_processor.FailOnV48Optfiles = false;
		}

		public void Process(string a_sOptfilePath, object a_oOptfileObject, string a_sSourcePath, string a_sOutputPath)
		{
			this.m_processor.OptionFile = a_sOptfilePath;
			this.m_processor.SourceFile = a_sSourcePath;
			this.m_processor.OutputFile = a_sOutputPath;
			
			// A failure thrown while starting the run reaches the parent as OnError with error
			// code 0 and stage 0.
			try
			{
				this.m_processor.Process(null);
			}
			catch (Exception e)
			{
				this.m_parent.OnError(0, e.Message, 0);
			}
		}

		void m_processor_OnProgress(int a_iStep, int a_iTotal, int a_iStage)
		{
			this.m_parent.OnProgress(a_iStep, a_iTotal, a_iStage);
		}

		public void m_processor_OnMessage(int a_iErrorCode, string a_sDescription)
		{
			this.m_parent.OnMessage(a_iErrorCode, a_sDescription);
		}

		public void m_processor_OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
		{
			this.m_parent.OnError(a_iErrorCode, a_sDescription, a_iStage);
		}

		public void m_processor_OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
		{
			this.m_parent.OnCompleted(a_iStep, a_iTotal, a_iStage, a_iErrorCode);
		}

		private void m_processor_OnCompletedPartial(string a_sFileName)
		{
			this.m_parent.OnCompletedPartial(a_sFileName);
		}

		public void Dispose()
		{
			this.m_processor.Dispose();
		}
	}
}
