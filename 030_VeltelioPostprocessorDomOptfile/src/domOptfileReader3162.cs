/*
 * Adds no behaviour of its own: the constructor forwards the notifier, and all reading is
 * inherited from domOptfileReader3161.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Ionic.Zip;
using System.Windows.Forms;
using Veltelio.Postprocessor.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using NJsonSchema;
using NJsonSchema.Generation;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3162 : domOptfileReader3161
    {
        public domOptfileReader3162(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }
    }
}
