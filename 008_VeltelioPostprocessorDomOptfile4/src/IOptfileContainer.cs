/*
 * Gives read-only access to a domOptfile and an IApplication.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IOptfileContainer
	{
		domOptfile Optfile { get; }
		IApplication Application { get; }
	}
}
