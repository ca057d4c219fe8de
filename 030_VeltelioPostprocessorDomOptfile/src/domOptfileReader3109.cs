/*
 * Adds optional units to each parameter that the base loader produces.
 */
using System.Xml;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.9.
    /// </summary>
    public class domOptfileReader3109 : domOptfileReader3108
    {
        #region Construction

        public domOptfileReader3109(Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Parse optfile

        public override domParameterBase LoadParameter(XmlElement a_node, domFormat a_format)
        {
            domParameterBase param = base.LoadParameter(a_node, a_format);
            // Units are set only when the base returns a parameter and the node has a units
            // attribute. Otherwise the parameter keeps whatever the base gave it, and a null
            // result is passed through.
            if (param != null)
            {
                if (a_node.HasAttribute("units"))
                {
                    param.Units = uEnum<eNcbUnits>.Parse(a_node.GetAttribute("units"), true);
                }
            }
            return param;
        }

        #endregion
    }
}
