/*
 * Exposes a single string value for an object.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    public interface IValuate
    {
        string Value { get; }
    }
}
