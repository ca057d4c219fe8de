/*
 * Replaces the post-load step with three fixes run in a fixed order.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Ionic.Zip;
using System.Windows.Forms;


namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3152 : domOptfileReader3151
    {
        public domOptfileReader3152(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        public override void PostLoad()
        {
            // The base PostLoad is not called, so only these three fixes run.
            FixLastBlockCrLf();
            FixProbingSupport();
            FixACCForToolLengthCompensation();
        }
    }
}
