/*
 * Base for debug-model elements that own child items. It stores a name, id, fold flag, position
 * and block index for derived classes to fill in, and derives its nesting Level and its textual
 * Value from its surroundings. FirstParentCommand follows the inherited ParentElement links
 * recursively to the topmost element and returns it only if that root is a dbgCommand.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
	using System;
	using System.Collections.Generic;

    using Veltelio.Postprocessor.Dom.Fundamental;

    public abstract class dbgParentElementBase : dbgChild, IDebugBlockItem, IDebugElement, IAcceptor< IDebugModelVisitor >, IValuate
    {
        #region Attribute

        protected string m_name = string.Empty;
        protected string m_id = string.Empty;

        private bool m_folded = false;
        protected int m_position = 0;

        protected int m_blockIndex = 0;

        #endregion

        #region Properties

        public abstract IEnumerable<IDebugElement> Items
        {
            get;
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        public int TextLineNumber
        {
            get;
            protected set;
        }

        public bool Folded
        {
            get { return m_folded; }
            set { m_folded = value; }
        }

        public string Id
        {
            get { return m_id; }
        }

        public int Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public int BlockIndex
        {
            get { return m_blockIndex; }
        }

        #endregion

        #region IDebugBlockItem

        /// <summary>
        /// One level deeper than the owning command, so under a command at Level 2 this returns 3;
        /// ParentCommand must be set for this to work.
        /// </summary>
        public virtual int Level
        {
            get { return ParentCommand.Level + 1; }
        }

        #endregion

        #region IDebugItemValue

        /// <summary>
        /// Defaults to ToString(), so a subclass that overrides ToString changes this value too.
        /// </summary>
        public virtual string Value
        {
            get { return ToString(); }
        }
        #endregion

        #region Constructor

        protected dbgParentElementBase()
        {
        }

        #endregion


        #region Property

        public dbgCommand FirstParentCommand
        {
            get
            {
                // The as-cast yields null when the root of the parent chain is not a dbgCommand.
                return GetFirstParent( ParentElement ) as dbgCommand;
            }
        }
        #endregion


        #region Private Method

        /// <summary>
        /// Recurses until it reaches an element without a ParentElement. For a chain A -&gt; B
        /// -&gt; C, where C is topmost, a call with A returns C, and the recursion depth equals the
        /// nesting depth.
        /// </summary>
        private dbgParentElementBase GetFirstParent( dbgParentElementBase a_item )
        {
            if ( a_item.ParentElement != null )
            {
                return GetFirstParent( a_item.ParentElement );
            }
            else
            {
                return a_item;
            }
        }
        #endregion


    }
}
