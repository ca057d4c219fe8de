using System.Collections.Generic;
using DiffPlex;
using DiffPlex.Model;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Character-level difference of two lines of text, computed by DiffPlex.
    /// </summary>
    public static class domTextComparer
    {
        /// <summary>
        /// Returns one item per changed block: StartA/StartB are character positions in a_textA/a_textB,
        /// deletedA/insertedB the number of characters removed from A and inserted from B; sorted by StartA.
        /// </summary>
        public static domTextDiffItem[] DiffText(string a_textA, string a_textB)
        {
            DiffResult result = Differ.Instance.CreateCharacterDiffs(a_textA, a_textB, false);

            List<domTextDiffItem> items = new List<domTextDiffItem>(result.DiffBlocks.Count);
            foreach (DiffBlock block in result.DiffBlocks)
            {
                domTextDiffItem item;
                item.StartA = block.DeleteStartA;
                item.StartB = block.InsertStartB;
                item.deletedA = block.DeleteCountA;
                item.insertedB = block.InsertCountB;
                items.Add(item);
            }

            return items.ToArray();
        }
    }
}
