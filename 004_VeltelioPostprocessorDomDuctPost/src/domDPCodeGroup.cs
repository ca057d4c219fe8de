namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	#endregion

	/// <summary>
	/// A modal code group (Motion Mode, Coolant Mode, ...): the codes whose group values are its
	/// states.
	/// </summary>
	public class domDPCodeGroup
	{
		public domDPCodeGroup(string a_name)
		{
			Name = a_name;
			Codes = new List<domDPCode>();
		}

		public string Name { get; private set; }
		public List<domDPCode> Codes { get; private set; }
	}
}
