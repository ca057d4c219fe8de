using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Document view that shows a help document as a web page.
  /// </summary>
  public class guiHelpDocumentWebBrowserView : guiDocumentWindow
  {
    private WebBrowser m_webBrowser;

    public guiHelpDocumentWebBrowserView(domHelpDocument a_obj) : base(a_obj)
    {
      m_webBrowser = new WebBrowser();
      m_webBrowser.Dock = DockStyle.Fill;
      Controls.Add(m_webBrowser);
      Text = a_obj.Name;
      m_webBrowser.DocumentText = a_obj.HtmlText;
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }
  }
}
