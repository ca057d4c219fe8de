/*
 * Holds two output files as their full text and reports changes to the parent application. Each
 * load first records the given path as the file name, with null becoming empty, and then reads the
 * text. Update loads both sides, calls Recompare, and then notifies the parent under the context
 * that the subclass selects.
 */
using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    /// <summary>
    /// A pair of NC output files compared as texts. A side loaded from an empty path is null.
    /// </summary>
    public class domComparisonOutputFile : domComparisonTuple<string>, IComparison
    {
        private domComparerApplication m_parent;
        private string m_firstFileName = string.Empty;
        private string m_secondFileName = string.Empty;

        #region IComparison

        public void LoadFirst(string a_path)
        {
            // The name is set before reading, so it keeps the new path even when File.ReadAllText
            // throws.
            m_firstFileName = a_path ?? string.Empty;
            First = Load(a_path);
        }

        public void LoadSecond(string a_path)
        {
            m_secondFileName = a_path ?? string.Empty;
            Second = Load(a_path);
        }

        public string FirstFileName
        {
            get { return m_firstFileName; }
        }

        public string SecondFileName
        {
            get { return m_secondFileName; }
        }

        public void Update(string a_firstPath, string a_secondPath)
        {
            // Unlike the option file comparison, read errors are not caught here; they reach the
            // caller, and no notification is sent.
            LoadFirst(a_firstPath);
            LoadSecond(a_secondPath);
            Recompare();
            m_parent.Notify(domNotifier.CreateNotification(Context, eAction.Update, this));
        }

        public virtual void Accept(IComparisonVisitor a_visitor)
        {
            a_visitor.VisitComparisonOutputFile(this);
        }

        #endregion

        #region IChild

        public domComparerApplication Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        object IChild.Parent
        {
            get { return m_parent; }
            set { m_parent = (domComparerApplication)value; }
        }

        object IChildRO.Parent
        {
            get { return m_parent; }
        }

        #endregion

        /// <summary>
        /// Subclasses override this to change only the context of the Update notification.
        /// </summary>
        protected virtual eContext Context
        {
            get { return eContext.OutputFileComprison; }
        }

        private static string Load(string a_path)
        {
            // For example, an empty path gives null; any other path reads the whole file into
            // memory at once.
            return string.IsNullOrEmpty(a_path) ? null : File.ReadAllText(a_path);
        }
    }
}
