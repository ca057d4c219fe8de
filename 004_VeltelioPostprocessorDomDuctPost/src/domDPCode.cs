namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	#endregion

	/// <summary>
	/// A code of the DuctPost option file: its number, the word and value it writes (G1 with 0 gives
	/// "G0"), the value it gives its code group, the commands it is bound to and the blocks that
	/// carry it.
	/// </summary>
	public class domDPCode : domDPElement
	{
		public domDPCode(string a_name, int a_number)
			:
			base(a_name)
		{
			Number = a_number;
			Blocks = new List<string>();
		}

		public int Number { get; private set; }
		public domDPCodeGroup Group { get; set; }
		public string GroupValue { get; set; }
		public domDPWord Word { get; set; }
		public int? WordValue { get; set; }
		public domCodeAssociationData Association { get; set; }
		public List<string> Blocks { get; private set; }

		/// <summary>
		/// What the code writes: the word's letter and the value, or null for a code without word.
		/// </summary>
		public string Output
		{
			get { return (null == Word) ? null : Word.Letter + WordValue; }
		}

		public override void Accept(IExpressionVisitor a_visitor)
		{
			a_visitor.VisitCodeItem(this);
		}

		public void Accept(IDPOptfileVisitor a_visitor)
		{
			a_visitor.VisitCode(this);
		}
	}
}
