using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.OutputView;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// View of the post-processor side (one view, Document null) over 031's uicDebugGraphicalControl:
    /// the tool path of the debug output (OpenGL; under the renderer stand-in it draws nothing).
    /// </summary>
    public class guiDebugGraphicalView : guiDocumentWindow
    {
        private uicDebugGraphicalControl m_control;

        public guiDebugGraphicalView()
            : base(null)
        {
            m_control = new uicDebugGraphicalControl();
            m_control.Dock = DockStyle.Fill;
            Controls.Add(m_control);
            Text = Strings.sDebugView;
        }

        public override void Accept(IDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
