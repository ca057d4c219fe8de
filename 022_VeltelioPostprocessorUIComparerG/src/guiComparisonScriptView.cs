using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;


namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Comparison script view window. Manages comparison between two scripts, containing text.
    /// </summary>
    public class guiComparisonScriptView : guiComparisonTextBasedView
    {
        #region Construction
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public guiComparisonScriptView(domScriptTuple a_obj, domComparerApplication a_application)
            : base (a_obj, a_application)
        {
            this.Text = Strings.s71123030 + " - " + Strings.s71123030;

            // The initial text comes from the tuple; later refreshes read from the application's
            // current comparison.
            m_comparisonControl.Control1.Text = a_obj.First.UiText;
            m_comparisonControl.Control2.Text = a_obj.Second.UiText;
        }

        /// <summary>
        /// Create merge handler instance
        /// </summary>
        protected override ScriptMergeHandler CreateMergeHandler()
        {
            return new ScriptMergeHandler();
        }

        #endregion

        #region
        /// <summary>
        /// Initializes all notification handlers for this operation.
        /// </summary>
        public override void InitializeNotificationHandlers()
        {
            // The base handlers are registered first, so the ones inherited from the text view
            // stay active.
            base.InitializeNotificationHandlers();

            // After a script is compressed in the current file, both sides reload from the
            // application's live comparison, not from the tuple given to the constructor.
            Handlers.Add(eContext.Script, eAction.ScriptCompressed,
                delegate(INotification o)
                {
                    m_comparisonControl.Update(
                        m_application.Comparison.First.Script.UiText,
                        m_application.Comparison.Second.Script.UiText
                    );
                }
            );
        }
        #endregion

        /// <summary>
        /// Gets value indicating whether left control contains cursor. For keyboard shortcuts.
        /// </summary>
        public override bool IsLeftActive
        {
            // False when the right side or neither side was last active, so shortcuts then act on
            // the right side.
            get { return m_comparisonControl.Control1 == m_comparisonControl.LastActiveControl; }
        }

        /// <summary>
        /// Updates document after file open
        /// </summary>
        /// <param name="a_comparison">Comparison containing data</param>
        public override void UpdateDocument(domComparisonOptFile a_comparison)
        {
            // Refreshes both sides from the newly opened files' scripts, replacing the text taken
            // from the original tuple.
            m_comparisonControl.Update(
                a_comparison.First.Script.UiText,
                a_comparison.Second.Script.UiText
            );
        }

        /// <summary>
        /// Accept visitor for comparison document
        /// </summary>
        /// <param name="a_visitor">Comparison document visitor</param>
        public override void Accept(IComparisonDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
