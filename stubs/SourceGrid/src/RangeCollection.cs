// Stand-in for SourceGrid's RangeCollection (vendored grid library, no registry serves it): a list of ranges.
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class RangeCollection : List<Range>
	{
		public RangeCollection()
		{
		}

		public RangeCollection(IEnumerable<Range> a_ranges)
			: base(a_ranges)
		{
		}
	}
}
