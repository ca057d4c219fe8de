namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// A literal text of a block line; its name is the text itself.
	/// </summary>
	public class domDPText : domDPElement
	{
		public domDPText(string a_text)
			:
			base(a_text)
		{
		}

		public override void Accept(IExpressionVisitor a_visitor)
		{
			a_visitor.VisitTextItem(this);
		}
	}
}
