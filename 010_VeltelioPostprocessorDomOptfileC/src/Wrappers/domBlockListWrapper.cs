
/*
 * Wraps a block list so that indexing returns a new block wrapper around the block at that
 * position.
 */
namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	using Dom = Veltelio.Postprocessor.Dom.Optfile;

	public class domBlockListWrapper : domWrapperBase
	{
		private Veltelio.Postprocessor.Dom.Optfile.domBlockList m_obj;

		public domBlockListWrapper(Veltelio.Postprocessor.Dom.Optfile.domBlockList a_obj)
		{
			m_obj = a_obj;
		}

		public domBlockWrapper this[int i]
		{
			get { return new domBlockWrapper(m_obj[i]); }
		}
	}
}
