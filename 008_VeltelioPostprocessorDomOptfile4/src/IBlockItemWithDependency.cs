/*
 * A block item that also carries a settable eDependency value.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IBlockItemWithDependency : IBlockItem
	{
		eDependency Dependency { get; set; }
	}
}
