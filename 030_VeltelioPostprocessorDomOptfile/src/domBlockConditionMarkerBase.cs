/*
 * Abstract base for condition-marker blocks; the only behavior it adds is reporting
 * IsConditionMarker as true.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    abstract public class domBlockConditionMarkerBase : domBlockReferringBase<object>
    {
        public override bool IsConditionMarker { get { return true; } }
    }
}
