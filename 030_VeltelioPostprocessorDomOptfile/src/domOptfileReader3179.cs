/*
 * Adds a translate flag to text block items and rereads the translation target from config-format.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3179 : domOptfileReader3176
    {
        #region Constructors/Destructor

        public domOptfileReader3179(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override domBlockItemBase LoadBlockItemText(XmlElement a_node)
        {
            // A null result, or a base item that is not domBlockItemText, yields null.
            if (!(base.LoadBlockItemText(a_node) is domBlockItemText v_textItem))
            {
                return null;
            }

            // A missing or non-boolean value throws FormatException, which is ignored so Translate
            // keeps its earlier value.
            try
            {
                v_textItem.Translate = Convert.ToBoolean(a_node.GetAttribute("translate"));
            }
            catch (FormatException)
            {
            }

            return v_textItem;
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            // Runs after the base, so this value replaces the one read from config-comments.
            var v_keepNode = SelectNode(a_root, "pmp:configuration/pmp:config-format");
            m_optfile.General.TranslateTo = v_keepNode.GetAttribute("translateTo");
        }

        #endregion
    }
}
