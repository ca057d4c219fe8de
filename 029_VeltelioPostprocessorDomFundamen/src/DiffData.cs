/*
 * Holds one input of a comparison as an integer array with its length, plus one modified flag per
 * element and two extra slots.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Represents one of the compared documents.
    /// </summary>
    public class DiffData
    {
        internal int    Length;
        internal int[]  data;
        internal bool[] modified;

        internal DiffData(int[] initData)
        {
            data     = initData;
            Length   = initData.Length;
            modified = new bool[Length + 2];
        }
    }
}
