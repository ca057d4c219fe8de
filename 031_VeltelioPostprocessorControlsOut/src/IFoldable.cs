/*
 * Marks an element whose folded state can be read and changed.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    public interface IFoldable
    {
        bool Folded { get; set; }
    }
}
