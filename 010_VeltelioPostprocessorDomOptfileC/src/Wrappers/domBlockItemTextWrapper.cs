namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using System.Linq;
    using System.ComponentModel;

    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// domBlockItemText wrapper class.
    /// </summary>
    public class domBlockItemTextWrapper : domBlockItemBaseWrapper, ILinkable
    {
        /// <summary>
        /// Underlying object.
        /// </summary>
        private domBlockItemText m_obj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domBlockItemTextWrapper(domBlockItemText a_obj)
            : base(a_obj)
        {
            m_obj = a_obj;
        }

        /// <summary>
        /// Gets the links.
        /// </summary>
        [Comparable]
        [DisplayName("Links")]
        public domWrapperList<domLinkWrapper> Links
        {
            get
            {
                // Each read builds a new list of fresh wrappers over the current links, so two
                // reads never return the same instance and later link edits show up on the next
                // read.
                return new domWrapperList<domLinkWrapper>(
                    m_obj.Links.Values.Select<domLink, domLinkWrapper>(
                    o => { return new domLinkWrapper(o); }));
            }
        }

        /// <summary>
        /// Gets or sets the dependency in the file.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Dependency")]
        public eDependency Dependency
        {
            get
            {
                return m_obj.Dependency;
            }
            set
            {
                // The setter only queues an undoable command through the modifier; the underlying
                // block item changes when that command runs, not here.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemDependency,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets whether to output to tape.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Output to Tape")]
        public eOutputToTape OutputToTape
        {
            get
            {
                return m_obj.OutputToTape;
            }

            set
            {
                // Routed through the modification manager so the change can be undone; writing
                // m_obj directly would bypass undo.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemOutputToTape,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Text")]
        public string Text
        {
            get
            {
                return m_obj.Text;
            }

            set
            {
                // The text goes through its own command, so undoing a merged text restores only
                // the text and leaves the other properties untouched.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemText,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets whether to translate the text using the language strings.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Translate")]
        public bool Translate
        {
            get
            {
                return m_obj.Translate;
            }
            set
            {
                // Translate is merged as a separate command from Text, so the two can differ
                // between files and be merged one at a time.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemTranslate,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the position type.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Position Type")]
        public eBlockItemPosition PositionType
        {
            get
            {
                return m_obj.PositionType;
            }
            set
            {
                // Position type and position value are set by separate commands, so merging one
                // does not carry the other along.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemPositionType,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the position value.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Position Value")]
        public int PositionValue
        {
            get
            {
                return m_obj.PositionValue;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.BlockItemPositionValue,
                    new object[] { m_obj, value });
            }
        }

        #region ILinkable Members

        /// <summary>
        /// Gets the list of links to block list children; setting is not supported.
        /// </summary>
        domLinkList ILinkable.Links
        {
            get
            {
                // The live link list is returned here, not a wrapper copy, because link copying
                // looks up and adds entries in it directly.
                return m_obj.Links;
            }
            set
            {
                // Links are only changed through edit commands on the list, so replacing the whole
                // list is refused.
                throw new System.NotSupportedException();
            }
        }

        #endregion
    }
}
