/*
 * Named, identified read-only text element whose content is exposed through the Text property.
 */
using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("49E5912D-4E00-43D5-89CC-8BB74ECA1C45")]
    public interface ITextRO : INamedRO, IIdentifiedRO
    {
        string Text{ get; }
    }
}
