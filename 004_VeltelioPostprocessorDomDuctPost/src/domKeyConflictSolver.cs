namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// Solves a key whose parameter is claimed by more than one key, on the block item made for it.
	/// </summary>
	public delegate void domKeyConflictSolver(domDPKey a_key, domBlockItemParameter a_item);
}
