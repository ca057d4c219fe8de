/*
 * Enumerator over debug element controls whose selection position can be read or set and which can
 * wrap around.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using System.Collections;

    public interface IDebugControlIterator : IEnumerator
    {
        uicDebugSelectionPosition Position { get; set; }

        /// <summary>
        /// Hides the untyped IEnumerator.Current with a typed one.
        /// </summary>
        new IDebugElementControl Current { get; }

        bool WrapAround { get; set; }
    }
}
