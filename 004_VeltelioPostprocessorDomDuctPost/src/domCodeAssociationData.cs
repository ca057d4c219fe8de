namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// Binds a code to the commands of the target option file it is checked against, and the
	/// solver for a second code of its kind in one of them.
	/// </summary>
	public class domCodeAssociationData
	{
		public string[] Commands { get; set; }
		public domCodeConflictSolver ConflictSolver { get; set; }
	}
}
