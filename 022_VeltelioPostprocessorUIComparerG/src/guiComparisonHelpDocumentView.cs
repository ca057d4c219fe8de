/*
 * Shows two help documents side by side as their HTML text. The constructor fills each pane from
 * its side of the tuple, keeps that side's document in the pane's Tag, and stores a name taken
 * from whichever side exists. A server-modification notification reloads both panes from those
 * Tags. UpdateDocument instead looks the stored name up in each option file of a new comparison.
 * Merges go through a help-document merge handler.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparisonHelpDocumentView.
  /// </summary>
  public class guiComparisonHelpDocumentView : guiComparisonTextBasedView
  {
    #region Fields

    private string m_sName;

    #endregion // Fields

    #region Constructors

    public guiComparisonHelpDocumentView(domHelpDocumentTuple a_obj, domComparerApplication a_application)
      : base(a_obj, a_application)
    {
      m_comparisonControl.Control1.Text = a_obj.First == null ? Strings.sEmpty : a_obj.First.HtmlText;
      m_comparisonControl.Control2.Text = a_obj.Second == null ? Strings.sEmpty : a_obj.Second.HtmlText;
      m_comparisonControl.Control1.Tag = a_obj.First;
      m_comparisonControl.Control2.Tag = a_obj.Second;
      // The name is taken from Second when First is null, so at least one side of the tuple must
      // be set.
      m_sName = a_obj.First == null ? a_obj.Second.Name : a_obj.First.Name;
    }

    #endregion // Constructors

    #region Methods

    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();
      Handlers.Add(eContext.vcHelpDocument, eAction.vaModifiedOnServer, o =>
      {
        // A side whose Tag is null (document absent there) refreshes as empty text, as in the
        // constructor.
        domHelpDocument first = m_comparisonControl.Control1.Tag as domHelpDocument;
        domHelpDocument second = m_comparisonControl.Control2.Tag as domHelpDocument;
        m_comparisonControl.Update(first == null ? Strings.sEmpty : first.HtmlText, 
          second == null ? Strings.sEmpty : second.HtmlText);
      });
    }

    protected override ScriptMergeHandler CreateMergeHandler()
    {
      return new HelpDocumentMergeHandler();
    }

    #endregion // Methods

    #region guiComparerDocumentViewBase Members

    public override bool IsLeftActive
    {
      // The left side counts as active when the last-focused pane is Control1.
      get { return m_comparisonControl.Control1 == m_comparisonControl.LastActiveControl; }
    }

    public override void UpdateDocument(domComparisonOptFile a_comparison)
    {
      // if it is a group header
      if (string.IsNullOrEmpty(m_sName))
      {
        return;
      }
      // The title joins both sides with a hyphen, showing the name for a side whose option file
      // contains it and Strings.sEmpty for a side that lacks it.
      Text = string.Format("{0}-{1}", !a_comparison.First.HelpDocuments.ByName.ContainsKey(m_sName) ?
        Strings.sEmpty : m_sName, !a_comparison.Second.HelpDocuments.ByName.ContainsKey(m_sName) ?
        Strings.sEmpty : m_sName);
      // A side that lacks the document is compared as string.Empty, not as Strings.sEmpty as in
      // the title.
      m_comparisonControl.Update(!a_comparison.First.HelpDocuments.ByName.ContainsKey(m_sName) ?
        string.Empty : a_comparison.First.HelpDocuments.ByName[m_sName].HtmlText, 
        !a_comparison.Second.HelpDocuments.ByName.ContainsKey(m_sName) ? 
        string.Empty : a_comparison.Second.HelpDocuments.ByName[m_sName].HtmlText);
    }

    #endregion // Method

    #region IVisitor Members

    public override void Accept(IComparisonDocumentVisitor a_visitor)
    {
      // Double dispatch: the visitor's overload for this view type is chosen at compile time
      // through this call.
      a_visitor.Visit(this);
    }

    #endregion // IVisitor Members
  }
}
