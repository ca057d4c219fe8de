/*
 * Pushes the application's current comparison into each kind of comparison view by calling that
 * view's UpdateDocument. A view passes this updater to its Accept method, which calls back the
 * Visit overload for its own type.
 */
using System;
using Veltelio.Postprocessor.Dom.ComparerApplication;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    
    public class guiComparisonDocumentUpdater : IComparisonDocumentVisitor
    {
        private domComparerApplication m_application;
        public guiComparisonDocumentUpdater(domComparerApplication a_application)
        {
            m_application = a_application;
        }
        /// <summary>
        /// Settable, so one updater can be pointed at another application; Comparison is read at
        /// each visit, so a view receives the comparison current when it is visited.
        /// </summary>
        public domComparerApplication Application
        {
            get { return m_application; }
            set { m_application = value; }
        }
        public void Visit(guiComparisonOptFileView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonCommandView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonStructureView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonTableView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonScriptView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonTextView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
        public void Visit(guiComparisonHelpDocumentView a_obj)
        {
            a_obj.UpdateDocument(m_application.Comparison);
        }
    }
}
