namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// Visits the items of one line of a DuctPost block.
	/// </summary>
	public interface IExpressionVisitor
	{
		void VisitTextItem(domDPText a_text);
		void VisitWordItem(domDPWord a_word);
		void VisitKeyItem(domDPKey a_key);
		void VisitCodeItem(domDPCode a_code);
	}
}
