/*
 * Adds comment settings to the general configuration, plus two block items that mark where a
 * comment starts and where it ends.
 */
#region

using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3041 : domOptfileReader3039
    {
        #region Methods

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);
            XmlElement commentNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-comments");

            // The three flags are true only for the exact text "true". The start and end tokens
            // are kept as written, and are empty when absent.
            m_optfile.General.CommentsEnabled = (commentNode.GetAttribute("enable") == "true");
            m_optfile.General.CommentsStart = commentNode.GetAttribute("startToken");
            m_optfile.General.CommentsEnd = commentNode.GetAttribute("endToken");
            m_optfile.General.CommentsEnableMultiLine = (commentNode.GetAttribute("enableMultiLine") == "true");
            m_optfile.General.CommentsUppercase = (commentNode.GetAttribute("uppercase") == "true");
        }

        public override domBlockItemBase LoadBlockItem(XmlElement a_node)
        {
            domBlockItemBase result = base.LoadBlockItem(a_node);

            // Comment markers are tried only for nodes the inherited LoadBlockItem returned null
            // for, so a name the base already handles is never taken over here.
            if (result == null)
            {
                if (a_node.Name == "pmp:cmd-item-comment-start")
                {
                    // The marker items take nothing from the node's attributes; only the element
                    // name decides which one is made.
                    result = domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart();
                }
                else if (a_node.Name == "pmp:cmd-item-comment-end")
                {
                    result = domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd();
                }
            }

            return (result);
        }

        #endregion
    }
}
