namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// Referring domBlock wrapper class.
    /// </summary>
    public class domBlockRefferingWrapper : domBlockWrapper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domBlockRefferingWrapper(domBlock a_obj)
            : base(a_obj)
        {
        }

        /// <summary>
        /// Gets the type of the block.
        /// </summary>
        protected eBlockType BlockType
        {
            get
            {
                // This protected member hides the public BlockType of the base class and always
                // returns the default enum value; code typed as this class sees that default,
                // while code typed as the base class still sees the block's real type.
                return default(eBlockType);
            }
        }
    }
}
