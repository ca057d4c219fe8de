using Veltelio.Postprocessor.Dom.Fundamental;
using Ionic.Zip;
using System.Windows.Forms;
using Veltelio.Postprocessor.Jsbeautifier;
using Veltelio.Postprocessor.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Veltelio.Postprocessor.OptfileConverter.Xsd3018;
using Veltelio.Postprocessor.OptfileConverter.Xsd2007;

using NJsonSchema;
using NJsonSchema.Generation;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Reads this format exactly as its base reader does.
    /// </summary>
    public class domOptfileReader3162 : domOptfileReader3161
    {
        public domOptfileReader3162(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }
    }
}
