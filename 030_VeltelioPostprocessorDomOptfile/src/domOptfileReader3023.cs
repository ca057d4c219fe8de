/*
 * Adds the last user who modified the option file to its info, read from the lastuser attribute of
 * the header history element after the base info has loaded.
 */
using System;
using System.IO;

using Veltelio.Postprocessor.Dom.Fundamental;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3023 : domOptfileReader3022
    {
        public domOptfileReader3023(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        public override void LoadInfo(IOptfileDataProvider a_dataProvider)
        {
            base.LoadInfo(a_dataProvider);

            m_optfile.Info.LastModifiedBy = SelectNode("./pmp:header/pmp:history").GetAttribute("lastuser");
        }
    }
}
