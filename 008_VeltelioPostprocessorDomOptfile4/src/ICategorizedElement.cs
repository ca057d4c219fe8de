/*
 * An identified element with a read-only Category typed as object.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface ICategorizedElement : IIdentified
	{
		object Category { get; }
	}
}
