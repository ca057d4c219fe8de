/*
 * Holds the two option files the comparer shows, loads them from paths and reports the result to
 * the parent application. Update loads the first side and then the second through Load. For a
 * non-empty path, Load needs Parent to be set, because the reader takes the parent's notification
 * manager. The parent then gets a single notification: either the exception or the update. The
 * file names are not stored; they are read back from the loaded files each time.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    /// <summary>
    /// The pair of option files the comparer shows. A side loaded from an empty path is null,
    /// which the views read as "no file".
    /// </summary>
    public class domComparisonOptFile : domComparisonTuple<domOptfile>, IComparison
    {
        private domComparerApplication m_parent;

        #region Constructors

        public domComparisonOptFile()
        {
        }

        public domComparisonOptFile(domOptfile a_first, domOptfile a_second)
            : base(a_first, a_second)
        {
        }

        #endregion

        #region IComparison

        public void LoadFirst(string a_path)
        {
            First = Load(a_path);
        }

        public void LoadSecond(string a_path)
        {
            Second = Load(a_path);
        }

        public string FirstFileName
        {
            get { return GetFileName(First); }
        }

        public string SecondFileName
        {
            get { return GetFileName(Second); }
        }

        /// <summary>
        /// Listeners get (ComparisonOptFile, Update) with this comparison after both sides are
        /// loaded; a file that cannot be read gives (ComparisonOptFile, Exception) instead.
        /// </summary>
        public void Update(string a_firstPath, string a_secondPath)
        {
            try
            {
                LoadFirst(a_firstPath);
                // If this load throws, First already holds the newly loaded file while Second
                // keeps its earlier value.
                LoadSecond(a_secondPath);
            }
            catch (Exception e)
            {
                m_parent.Notify(domNotifier.CreateNotification(eContext.ComparisonOptFile, eAction.Exception, e));
                return;
            }
            m_parent.Notify(domNotifier.CreateNotification(eContext.ComparisonOptFile, eAction.Update, this));
        }

        public void Accept(IComparisonVisitor a_visitor)
        {
            a_visitor.VisitComparisonOptFile(this);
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
            // Setting a value that is not a domComparerApplication throws InvalidCastException;
            // null is accepted.
            set { m_parent = (domComparerApplication)value; }
        }

        object IChildRO.Parent
        {
            get { return m_parent; }
        }

        #endregion

        /// <summary>
        /// Both sides, first then second.
        /// </summary>
        public IEnumerable<domOptfile> GetSequence()
        {
            // Either side may be null, so a consumer can get up to two nulls from this sequence.
            yield return First;
            yield return Second;
        }

        private domOptfile Load(string a_path)
        {
            // A null or empty path clears the side without touching m_parent, so this case works
            // before Parent is set.
            if (string.IsNullOrEmpty(a_path))
            {
                return null;
            }
            // A new reader is made for each load; any read error propagates to Update's catch.
            return new domOptfileReaderUniversal(m_parent.NotificationManager).Load(a_path);
        }

        private static string GetFileName(domOptfile a_optfile)
        {
            // A missing side, or a file whose File is null, gives an empty name rather than null.
            return a_optfile == null || a_optfile.File == null ? string.Empty : a_optfile.File.FullName;
        }
    }
}
