namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// Binds a key to a parameter of the target option file and the commands it is checked against;
	/// Conflicted tells that another key claims the same parameter.
	/// </summary>
	public class domKeyAssociationData
	{
		public domParameterBase Parameter { get; set; }
		public string[] Commands { get; set; }
		public domKeyConflictSolver ConflictSolver { get; set; }
		public bool Conflicted { get; set; }
	}
}
