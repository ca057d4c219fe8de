/*
 * Adds optional prefix and postfix text to block item parameters after the base loader builds
 * them.
 */
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.10
    /// </summary>
    public class domOptfileReader3110 : domOptfileReader3109
    {
        #region Construction

        public domOptfileReader3110(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Parse optfile

        public override domBlockItemParameter LoadBlockItemParameter(XmlElement a_node)
        {
            domBlockItemParameter blockParam = base.LoadBlockItemParameter(a_node);

            // A null from the base is passed on unchanged.
            if (blockParam == null)
            {
                return null;
            }

            // Each attribute is applied only when present. A missing attribute keeps the base
            // value, while a present but empty one sets an empty string.
            if (a_node.HasAttribute("prefix"))
            {
                blockParam.Prefix = a_node.GetAttribute("prefix");
            }
            if (a_node.HasAttribute("postfix"))
            {
                blockParam.Postfix = a_node.GetAttribute("postfix");
            }

            return blockParam;
        }

        #endregion
    }
}
