/*
 * A debug tooltip identified only by its id string, owned by a domDebugTooltipList.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domDebugTooltip : Fundamental.domIdentified<domDebugTooltipList>, ICloneable, IDebugTooltipRO
    {
        private domDebugTooltip() : this(string.Empty) {}
        public domDebugTooltip(string a_id) : base(a_id) {}
        public object Clone()
        {
            // The copy carries only the Id.
            return new domDebugTooltip(Id);
        }
    }
}
