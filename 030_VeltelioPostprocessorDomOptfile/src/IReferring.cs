/*
 * A settable reference, either untyped or typed by the generic parameter R.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public interface IReferring
    {
        object Reference { get; set; }
    }

    public interface IReferring<R>
    {
        R Reference { get; set; }
    }
}
