/*
 * Reads an optional initialisationContext attribute onto parameters, both when an existing
 * parameter is looked up and when a new one is created.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3080 : domOptfileReader3079 {
        public domOptfileReader3080(INotifierInteractive a_notifier) : base(a_notifier) { }

        public override domParameterBase GetParameter(XmlElement a_node, string a_sId) {
            var parameter = base.GetParameter(a_node, a_sId);
            // A null node or null parameter returns the base result untouched, and an empty
            // attribute leaves the context as the base set it.
            if (a_node != null && parameter != null) {
                var value = a_node.GetAttribute("initialisationContext");
                if (!string.IsNullOrEmpty(value))
                    parameter.InitialisationContext = value;
            }
            return parameter;
        }

        public override domParameterBase CreateParameter( XmlElement a_node, string a_sId, eValueType a_valueType ) {
            var parameter = base.CreateParameter( a_node, a_sId, a_valueType );
            // Requires a non-null node, which is read directly.
            string value = a_node.GetAttribute( "initialisationContext" );
            if ( !string.IsNullOrEmpty( value ) )
                parameter.InitialisationContext = value;
            return parameter;
        }
    }
}
