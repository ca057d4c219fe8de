namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	/// <summary>
	/// Visits the entries of a DuctPost option file: words, codes and keys, then blocks.
	/// </summary>
	public interface IDPOptfileVisitor
	{
		void VisitWord(domDPWord a_word);
		void VisitCode(domDPCode a_code);
		void VisitKey(domDPKey a_key);
		void VisitBlock(domDPBlock a_block);
		void VisitOptfileEnd(domDuctPostOptFile a_optfile);
	}
}
