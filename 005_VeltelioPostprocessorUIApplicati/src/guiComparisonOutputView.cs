using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.OutputView;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// View of the post-processor side (one view, Document null) over 031's uicComparerOutputFileControl:
    /// two NC output files side by side with their differences.
    /// </summary>
    public class guiComparisonOutputView : guiDocumentWindow
    {
        private uicComparerOutputFileControl m_control;

        public guiComparisonOutputView()
            : base(null)
        {
            m_control = new uicComparerOutputFileControl();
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
