namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using System.ComponentModel;

    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// domBlock wrapper class.
    /// </summary>
    public class domBlockWrapper : domBlockItemListWrapper
    {
        /// <summary>
        /// Underlying object.
        /// </summary>
        private domBlock m_obj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domBlockWrapper(domBlock a_obj)
            : base(a_obj)
        {
            // The base class keeps its own reference typed for the item list; this typed copy is
            // needed for the block-only members below.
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
                // Disabling uses the block list command, so the change is undoable together with
                // other block list edits.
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
                // As in the simple wrapper, the parent block list is passed along with the block.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockType,
                    new object[] { m_obj, value, m_obj.Parent });
            }
        }
    }
}
