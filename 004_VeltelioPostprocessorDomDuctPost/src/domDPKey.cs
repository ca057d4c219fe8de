namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// A key of the DuctPost option file: a value written after the letter of its word, bound to a
	/// parameter of the target option file.
	/// </summary>
	public class domDPKey : domDPElement
	{
		public domDPKey(string a_name, domDPWord a_word, eValueType a_valueType)
			:
			base(a_name)
		{
			Word = a_word;
			ValueType = a_valueType;
			Blocks = new List<string>();
		}

		public domDPWord Word { get; set; }
		public eValueType ValueType { get; private set; }
		public domKeyAssociationData Association { get; set; }
		public List<string> Blocks { get; private set; }

		public override void Accept(IExpressionVisitor a_visitor)
		{
			a_visitor.VisitKeyItem(this);
		}

		public void Accept(IDPOptfileVisitor a_visitor)
		{
			a_visitor.VisitKey(this);
		}
	}
}
