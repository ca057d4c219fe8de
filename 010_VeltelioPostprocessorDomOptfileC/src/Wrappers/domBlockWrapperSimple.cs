namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using System.ComponentModel;

    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// domBlock wrapper class.
    /// </summary>
    public class domBlockWrapperSimple : domWrapperBase
    {
        /// <summary>
        /// Underlying object.
        /// </summary>
        private domBlock m_obj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domBlockWrapperSimple(domBlock a_obj)
        {
            // This wrapper has no base item list, so the block is kept only here and its items are
            // not exposed for comparison.
            m_obj = a_obj;
        }

        /// <summary>
        /// Gets or sets whether the block is disabled.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Disabled")]
        public bool Disabled
        {
            get
            {
                return m_obj.Disabled;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockDisabled,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the block type.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("BlockType")]
        public eBlockType BlockType
        {
            get
            {
                return m_obj.BlockType;
            }
            set
            {
                // The parent block list is passed along with the block, so the command has that
                // list at hand when it changes the type.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockType,
                    new object[] { m_obj, value, m_obj.Parent });
            }
        }
    }
}
