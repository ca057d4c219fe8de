namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// A block of the DuctPost option file: its NC lines (each a list of items) and the command of the
	/// target option file it is written into.
	/// </summary>
	public class domDPBlock
	{
		public domDPBlock(string a_name, domRetriever<domCommandBase> a_command)
		{
			Name = a_name;
			Command = a_command;
			Lines = new List<List<domDPElement>>();
		}

		public string Name { get; private set; }

		/// <summary>
		/// Gives the bound command; null when the block is bound to nothing.
		/// </summary>
		public domRetriever<domCommandBase> Command { get; private set; }

		public List<List<domDPElement>> Lines { get; private set; }

		public void Accept(IDPOptfileVisitor a_visitor)
		{
			a_visitor.VisitBlock(this);
		}
	}
}
