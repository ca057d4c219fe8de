namespace Veltelio.Postprocessor.Dom.Application
{
    using System.Collections;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// Represent application machine controller unstructure range object.
    /// </summary>
    public class domMCUnstructureRange : domMCUnstructureBase
    {
        #region fields

        protected domBlockItemRange m_range;

        #endregion

        #region construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="domMCUnstructureRange" /> class.
        /// </summary>
        /// <param name="a_id"> id for this element. </param>
        public domMCUnstructureRange(string a_id)
            : base(a_id)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Sets parameters.
        /// </summary>
        public override IList Parameters
        {
            set
            {
                // Parameters must hold the range first, then the block aggregator to modify.
                m_range = (domBlockItemRange)value[0];
                // A second item that is not a block aggregator leaves the modified items null.
                m_itemsModifying = value[1] as IBlockAggregator;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Modifies this object.
        /// </summary>
        protected override void Modify()
        {
            // Items are visited from the end of the range back, so unstructuring one item does not
            // shift the positions of items still to be visited.
            foreach (IBlockItem blockItem in m_itemsNew.GetItemsInRangeReversely(m_range))
            {
                // Only structure items are flattened; other items in the range stay as they are.
                if (blockItem is domBlockItemStructure)
                {
                    this.UnstructureBlockItem(blockItem as domBlockItemStructure);
                }
            }
        }
        #endregion
    }
}
