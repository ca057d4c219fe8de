/*
 * Describes a mergeable element that can be copied or removed, and its side.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public interface IMergeHandler
    {
        bool IsMergeAvailable
        { get; }
        void CopyElement();
        void RemoveElement();
        bool IsLeft
        { get; }
    }
}
