namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// Solves a code that meets another code of its kind in one command; gives the command the rest
	/// of the line is written into.
	/// </summary>
	public delegate domCommandBase domCodeConflictSolver(domDPCode a_code, domCommandBase a_command);
}
