namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	#endregion

	/// <summary>
	/// A named entry of a DuctPost option file (word, code or key) or a literal text; each can stand
	/// as an item of a block line.
	/// </summary>
	public abstract class domDPElement
	{
		#region Constructors
		protected domDPElement(string a_name)
		{
			Name = a_name;
			Synonyms = new List<string>();
		}
		#endregion

		#region Public properties
		public string Name { get; private set; }

		/// <summary>
		/// Other names the entry is found under (a shortened name, for example).
		/// </summary>
		public List<string> Synonyms { get; private set; }
		#endregion

		#region Public methods
		public bool IsNamed(string a_name)
		{
			return Name == a_name || Synonyms.Contains(a_name);
		}

		/// <summary>
		/// Visits the entry as an item of a block line.
		/// </summary>
		public abstract void Accept(IExpressionVisitor a_visitor);
		#endregion
	}
}
