using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.OutputView;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// View of the post-processor side (one view, Document null) over 031's uicComparerDebugOutputView:
    /// a debug output compared with another.
    /// </summary>
    public class guiComparisonDebugOutputView : guiDocumentWindow
    {
        private uicComparerDebugOutputView m_control;

        public guiComparisonDebugOutputView()
            : base(null)
        {
            m_control = new uicComparerDebugOutputView();
            m_control.Dock = DockStyle.Fill;
            Controls.Add(m_control);
            Text = Strings.sCompare;
        }

        public override void Accept(IDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
