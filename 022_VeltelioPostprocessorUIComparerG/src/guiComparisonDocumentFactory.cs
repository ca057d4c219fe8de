using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Factory creates document object for given comparison tuple
    /// </summary>
    public class guiComparisonDocumentFactory : domComparisonTupleVisitorBase
    {
        #region Public methods
        /// <summary>
        /// Gets instance of the factory..
        /// </summary>
        public static guiComparisonDocumentFactory Instance
        {
            // Created on first access; every caller then shares this one instance and its per-call
            // fields.
            get
            {
                if (s_instance == null)
                {
                    s_instance = new guiComparisonDocumentFactory();
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Creates comparison document control for given comparison tuple
        /// </summary>
        /// <param name="a_obj">Tuple for comparison document</param>
        /// <param name="a_application">Comparer application object</param>
        /// <returns>New comparison document</returns>
        public guiComparerDocumentBase CreateDocument(IAcceptor<IComparisonTupleVisitor> a_obj, domComparerApplication a_application)
        {
            // Reset first, so a tuple whose visit creates nothing, such as a help image, returns
            // null and not the previous call's document.
            m_result = null;

            // Stored before Accept because the visit methods pass it to each view they construct.
            m_application = a_application;
            // Dispatches to exactly one Visit method below, which sets m_result for the tuple's
            // kind.
            a_obj.Accept(this);

            return m_result;
        }

        /// <summary>
        /// Creates an instance of the document for given command comparison view
        /// </summary>
        /// <param name="a_obj">Command comparison tuple</param>
        public override void VisitCommandTuple(Dom.OptfileComparer.ComparisonTuples.domCommandTuple a_obj)
        {
            m_result = new guiComparisonCommandView(a_obj, m_application);
        }

        /// <summary>
        /// Creates an instance of the document for given structure comparison view
        /// </summary>
        public override void VisitStructureTuple(domStructureTuple a_obj)
        {
            m_result = new guiComparisonStructureView(a_obj, m_application);
        }

        /// <summary>
        /// Creates an instance of the document for given table comparison view
        /// </summary>
        public override void VisitTableTuple(domTableTuple a_obj)
        {
            m_result = new guiComparisonTableView(a_obj, m_application);
        }

        /// <summary>
        /// Creates an instance of the document for given text comparison view
        /// </summary>
        /// <param name="a_obj">Text comparison tuple</param>
        public override void VisitTextTuple(domTextTuple a_obj)
        {
            m_result = new guiComparisonTextView(a_obj, m_application);
        }
        /// <summary>
        /// Creates an instance of the document for given help document comparison view
        /// </summary>
        /// <param name="a_obj">Help document comparison tuple.</param>
        public override void VisitHelpDocumentTuple(domHelpDocumentTuple a_obj)
        {
            m_result = new guiComparisonHelpDocumentView(a_obj, m_application);
        }

        /// <summary>
        /// Creates no document for help image comparison.
        /// </summary>
        /// <param name="a_obj">Help image comparison tuple.</param>
        public override void VisitHelpImageTuple(domHelpImageTuple a_obj)
        {
        }

        /// <summary>
        /// Creates an instance of the document for given script comparison view
        /// </summary>
        /// <param name="a_obj">Script comparison tuple.</param>
        public override void VisitScriptTuple(domScriptTuple a_obj)
        {
            m_result = new guiComparisonScriptView(a_obj, m_application);
        }
        #endregion

        #region Private members
        private static guiComparisonDocumentFactory s_instance;

        /// <summary>
        /// Per-call state stored on the shared instance; each CreateDocument call overwrites both
        /// fields.
        /// </summary>
        private guiComparerDocumentBase m_result;
        private domComparerApplication m_application;
        #endregion // Private members
    }
}
