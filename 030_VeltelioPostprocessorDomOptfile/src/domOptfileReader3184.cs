/*
 * Adds a translate flag to parameter block items built by the inherited reader.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3184 : domOptfileReader3183
    {
        #region Constructors/Destructor

        public domOptfileReader3184(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override domBlockItemParameter LoadBlockItemParameter(XmlElement a_node)
        {
            var v_parameter = base.LoadBlockItemParameter(a_node);
            // Null from the base is passed through untouched; otherwise anything but "true" or
            // "false" in any case throws FormatException, which is swallowed and leaves Translate
            // as it was.
            if (v_parameter != null)
            {
                try
                {
                    v_parameter.Translate = Convert.ToBoolean(a_node.GetAttribute("translate"));
                }
                catch (FormatException)
                {
                }
            }

            return v_parameter;
        }

        #endregion
    }
}
