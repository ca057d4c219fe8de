/*
 * Test outcomes; Failed is first, so an unset value means Failed.
 */
namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public enum eTestResult
	{
		Failed,
		Initialized,
		Succeded,
		Skipped
	}
}
