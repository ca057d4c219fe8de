/*
 * A generic settable Reference typed by R instead of object.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IReferring<R>
	{
		R Reference { get; set; }
	}
}
