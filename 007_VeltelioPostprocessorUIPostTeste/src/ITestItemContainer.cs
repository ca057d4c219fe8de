/*
 * Implemented by whatever holds guiTestItem entries, to update one item's status.
 */
namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public interface ITestItemContainer
	{
		void UpdateItemStatus(guiTestItem a_item);
	}
}
