using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Node of a check-box explorer: one setting S, titled by its localised description and
    /// ticked when created. Its item I pairs the setting with the node's checked state.
    /// </summary>
    public abstract class guiChbTreeNodeBase<S, I> : TreeNode
    {
        #region Fields

        private S m_setting;

        #endregion
        #region Ctor

        protected guiChbTreeNodeBase(S a_setting)
        {
            m_setting = a_setting;
            Text = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(S), a_setting);
            Checked = true;
        }

        #endregion
        #region Properties

        public S Setting
        {
            get { return m_setting; }
        }

        #endregion
        #region Methods

        public guiChbTreeNodeBase<S, I> AddChild(guiChbTreeNodeBase<S, I> a_child)
        {
            Nodes.Add(a_child);
            return a_child;
        }

        public abstract guiChbTreeNodeBase<S, I> AddLeafChild(S a_setting);

        protected abstract I CreateItem(S a_setting, bool a_checked);

        /// <summary>
        /// Puts the item of this node and of every node below it into the contents.
        /// </summary>
        internal void FillContents(Dictionary<S, I> a_contents)
        {
            a_contents[m_setting] = CreateItem(m_setting, Checked);
            foreach (TreeNode node in Nodes)
            {
                guiChbTreeNodeBase<S, I> child = node as guiChbTreeNodeBase<S, I>;
                if (child != null)
                {
                    child.FillContents(a_contents);
                }
            }
        }

        #endregion
    }
}
