/*
 * Adjusts how this file version reads duration formats and parameter types, leaving the rest to
 * domOptfileReader3095.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3096 : domOptfileReader3095
    {
        public domOptfileReader3096(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        protected override string ConvertDurationFormat(string a_value)
        {
            // The four named formats keep the base conversion. The spelled-out hours/min/sec
            // pattern maps to the default, and any other text is kept as is.
            if (("Numeric" == a_value) || ("HoursMinSec" == a_value) || ("MinSec" == a_value) || ("Sec" == a_value))
                return base.ConvertDurationFormat(a_value);
            if ("h 'hours' m 'min' s 'sec'" == a_value)
                return domGeneral.DefaultDurationFormat;
            return a_value;
        }

        public override eValueType GetParameterType(XmlElement a_node)
        {
            // A node without a "type" attribute yields eValueType.None rather than a parse
            // attempt.
            if (a_node.HasAttribute("type"))
                return uEnum<eValueType>.Parse(a_node.GetAttribute("type"), true);
            return eValueType.None;
        }
    }
}
