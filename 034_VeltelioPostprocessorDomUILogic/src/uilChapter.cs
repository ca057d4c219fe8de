namespace Veltelio.Postprocessor.Dom.UILogic
{
	/// <summary>
	/// Holds one chapter's HTML; Output is built up by appending, and RowsCount starts at zero.
	/// </summary>
	public class uilChapter
   {
		public int RowsCount; // number of table rows
		public string Output;
		public uilChapter()
		{
         RowsCount = 0;		
		}
   }
}
