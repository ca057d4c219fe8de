/*
 * Marks each loaded parameter read-only when its access attribute is exactly "false". "true", any
 * other value, or no attribute keeps the parameter writable.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3033 : domOptfileReader3029
    {
        // TLQ6300 - 24/10/2013 - Created from 3030 reader to set param access.

        #region Methods

        public override domParameterBase LoadSingleParameter(XmlElement a_node, domFormat a_format)
        {
            domParameterBase parameter = base.LoadSingleParameter(a_node, a_format);
            parameter.IsReadOnly = ((a_node.GetAttribute("access") == "false") ? true : false);

            return parameter;
        }

        #endregion
    }
}
