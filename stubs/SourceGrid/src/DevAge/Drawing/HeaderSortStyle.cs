// Stand-in for DevAge.Drawing.HeaderSortStyle (companion library of the vendored SourceGrid): the sort mark a
// column header shows.
namespace DevAge.Drawing
{
	public enum HeaderSortStyle
	{
		None,
		Ascending,
		Descending
	}
}
