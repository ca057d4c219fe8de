/*
 * A toolstrip menu item that runs the base command-key handling but always reports the key as
 * unhandled, so processing continues.
 */
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicMenuItem : ToolStripMenuItem
    {
        public uicMenuItem(string a_text) 
            : base(a_text) { }        

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            base.ProcessCmdKey(ref m, keyData);
            return false;
        }
    }
}
