namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// A word of the DuctPost option file: a name and the letter(s) written out for it.
	/// </summary>
	public class domDPWord : domDPElement
	{
		public domDPWord(string a_name, string a_letter)
			:
			base(a_name)
		{
			Letter = a_letter;
		}

		public string Letter { get; set; }

		public override void Accept(IExpressionVisitor a_visitor)
		{
			a_visitor.VisitWordItem(this);
		}

		public void Accept(IDPOptfileVisitor a_visitor)
		{
			a_visitor.VisitWord(this);
		}
	}
}
