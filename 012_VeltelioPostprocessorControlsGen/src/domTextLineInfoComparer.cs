using System;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Class to compare text lines.
    /// </summary>
    public class domTextLineInfoComparer : domSequenceComparor<uicComparisonTextLineInfo>
    {
        #region Members

        /// <summary>
        /// If result between two lines greater than the value, then lines are different. Otherwise lines are equal
        /// </summary>
        private const float DIFFIRENCE_COEFFICIENT = 0.4f;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="domTextLineInfoComparer"/> class.
        /// </summary>
        protected domTextLineInfoComparer()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates an instance of the class <see cref="domTextLineInfoComparer"/>.
        /// </summary>
        /// <returns>An instance of the class <see cref="domTextLineInfoComparer"/>.</returns>
        public static domTextLineInfoComparer Create()
        {
            return new domTextLineInfoComparer();
        }

        /// <summary>
        /// Creates an instance of the class <see cref="domTextLineInfoComparer"/>.
        /// </summary>
        /// <param name="a_progressCallBack">Progress callBack.</param>
        /// <param name="a_contimueWorkCallBack">ContimueWork callBack.</param>
        public static domTextLineInfoComparer Create(Action<Single> a_progressCallBack, ContinueWorkCallBack a_contimueWorkCallBack)
        {
            return new domTextLineInfoComparer()
            {
                m_progressCallBack = a_progressCallBack,
                m_continueWorkCallBack = a_contimueWorkCallBack
            };
        }

        /// <summary>
        /// Checks that two elements are equals.
        /// </summary>
        /// <param name="a_first">The first element.</param>
        /// <param name="a_second">The second element.</param>
        /// <returns>true if elements are equals, otherwise false.</returns>
        protected override bool CompareIdentifier(uicComparisonTextLineInfo a_first, uicComparisonTextLineInfo a_second)
        {
            String str1 = a_first.Text;
            String str2 = a_second.Text;

            // Equal text is a match; this also covers two empty lines, which would otherwise
            // divide zero by zero below.
            if (str1 == str2)
            {
                return true;
            }

            // Length-ratio shortcut: lengths 3 and 10 give 0.3 < 0.4, so the lines are treated as
            // different without running a diff.
            if (((Single)Math.Min(str1.Length, str2.Length) / (Single)Math.Max(str1.Length, str2.Length)) < DIFFIRENCE_COEFFICIENT)
            {
                //Lines are very different;
                return false;
            }

            Single matchedCount = 0;
            foreach (domTextDiffItem s in domTextComparer.DiffText(str1, str2))
            {
                // Counts edited characters on both sides, not matched ones, whatever the variable
                // name says.
                matchedCount += s.deletedA + s.insertedB;
            }

            if (matchedCount == 0.0f)
            {
                return true;
            }

            // Lines match when under 40% of their combined length is edited, e.g. 6 edits over 10
            // + 12 characters gives 0.27.
            return matchedCount / (str1.Length + str2.Length) < DIFFIRENCE_COEFFICIENT;
        }

        #endregion
    }
}
