/*
 * Callbacks a UI receives from processing: two write-only flags, progress, sequence completion,
 * log text and pass/fail counts.
 */
namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public interface IProcessCustomer
	{
		bool IsProcessorReady{ set; }
		bool OnProcessorWorks{ set; }
		
		void OnProgress(int a_iStep, int a_iTotal, int a_iStage);
		
		void OnCompleteSequence();
		
		void WriteLog(string a_sMsg);

		void SetStatus(int a_step, int a_passed, int a_failed, int a_count);
	}
}
