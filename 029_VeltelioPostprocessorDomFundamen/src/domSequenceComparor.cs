/*
 * Aligns two lists into a stream of comparison tuples. Items whose identifiers match are emitted
 * together, and unmatched items are emitted alone with null on the other side; each tuple's
 * difference flag comes from domComparerByContent. When the item type has no property marked
 * ListElementIdentifierAttribute, the alignment follows a longest-common-subsequence table.
 * Otherwise it follows the string order of that property. Every overload funnels into the IList
 * version, which is a lazy iterator, and the optional callbacks receive progress and can stop the
 * work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StrCostants = Veltelio.Postprocessor.CommonResources.Properties.Strings;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// comapre 2 lists of POB objects
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class domSequenceComparor<T> where T : class
    {
        /// <summary>
        /// Receives cumulative progress only while CreateLCSMatrix fills its table.
        /// </summary>
        protected System.Action<float> m_progressCallBack;
        /// <summary>
        /// Asked before each emitted tuple and each table cell; a false answer stops the work.
        /// </summary>
        protected ContinueWorkCallBack m_continueWorkCallBack;
        /// <summary>
        /// Protected, so instances come from Create or from a subclass.
        /// </summary>
        protected domSequenceComparor() { }
        /// <summary>
        /// Factory method
        /// </summary>
        /// <returns></returns>
        public static domSequenceComparor<T> Create() { return new domSequenceComparor<T>(); }
        /// <summary>
        /// Factory method
        /// </summary>
        /// <returns></returns>
        public static domSequenceComparor<T> Create(System.Action<float> a_progressCallBack, ContinueWorkCallBack a_contimueWorkCallBack)
        { return new domSequenceComparor<T>() { m_progressCallBack = a_progressCallBack, m_continueWorkCallBack = a_contimueWorkCallBack }; }
        /// <summary>
        /// CallBack
        /// </summary>
        /// <param name="a_value"></param>
        private void CallProgressCallBack(float a_value) { if (m_progressCallBack != null) { m_progressCallBack(a_value); } }
        /// <summary>
        /// CallBack
        /// </summary>
        /// <returns></returns>
        private bool CallContinueWorkCallBack() { if (m_continueWorkCallBack == null) { return true; } return m_continueWorkCallBack(); }
        /// <summary>
        /// Factory method for comparison tuples for output
        /// comparison is base on longest common subsequence and different methods of comparison are used
        /// of element identification
        /// </summary>
        /// <param name="a_firstList"></param>
        /// <param name="a_secondList"></param>
        /// <returns></returns>
        public virtual IEnumerable<domComparisonTuple<T>> CreateComparerSequence(IList<T> a_firstList, IList<T> a_secondList) { return CreateComparerSequence(a_firstList as IList, a_secondList as IList); }
        /// <summary>
        /// Copies both collections into ArrayLists before delegating to the IList version.
        /// </summary>
        public virtual IEnumerable<domComparisonTuple<T>> CreateComparerSequence(ICollection a_firstList, ICollection a_secondList) { return CreateComparerSequence(new ArrayList(a_firstList), new ArrayList(a_secondList)); }
        public virtual IEnumerable<domComparisonTuple<T>> CreateComparerSequence(ICollection<T> a_firstList, ICollection<T> a_secondList)
        {
            // Null inputs become empty lists here. Copies are taken so that later changes to the
            // caller's collections do not affect the lazy enumeration.
            if (a_firstList == null) { a_firstList = new List<T>(); }
            if (a_secondList == null) { a_secondList = new List<T>(); }
            return CreateComparerSequence(new List<T>(a_firstList) as IList, new List<T>(a_secondList) as IList);
        }
        public virtual IEnumerable<domComparisonTuple<T>> CreateComparerSequence(IEnumerable<T> a_firstList, IEnumerable<T> a_secondList)
        {
            if (a_firstList == null) { a_firstList = new List<T>(); }
            if (a_secondList == null) { a_secondList = new List<T>(); }
            return CreateComparerSequence(new List<T>(a_firstList) as IList, new List<T>(a_secondList) as IList);
        }
        public virtual IEnumerable<domComparisonTuple<T>> CreateComparerSequence(IList a_firstList, IList a_secondList)
        {
            // Two null lists give an empty sequence; a single null list is treated as empty.
            if (a_firstList == null && a_secondList == null) { yield break; }
            // The exemplar is taken from the second list when it has items, otherwise from the
            // first; only its runtime type is used.
            object firstExamplar = null;
            if (a_firstList == null) { a_firstList = new List<T>(); }
            else if(a_firstList.Count>0){ firstExamplar = a_firstList[0]; }
            if (a_secondList == null) { a_secondList = new List<T>(); }
            else if(a_secondList.Count>0){ firstExamplar = a_secondList[0]; }
            Type t = null;
            if (firstExamplar != null) { t = firstExamplar.GetType(); }
            PropertyInfo pi = null;
            // Picks the first property, in reflection order, that carries the identifier marker.
            if (t != null) { pi = t.GetProperties().FirstOrDefault(prop => prop.CustomAttributes.FirstOrDefault(atr => atr.AttributeType == typeof(ListElementIdentifierAttribute)) != null); }
            Array LCSMatrix = null;
            // The table is built only when no identifier property exists; with one, the ordering
            // branch below is used instead.
            if (pi == null) { LCSMatrix = CreateLCSMatrix(a_firstList, a_secondList); }
            int iX = 0;
            int iY = 0;
            // Each pass advances iX, iY or both, so the loop ends after at most n+m tuples.
            while (iX < a_firstList.Count || iY < a_secondList.Count)
            {
                // Stopping midway ends the sequence early; tuples already yielded stay with the
                // caller.
                if (!CallContinueWorkCallBack()) { yield break; }
                // Once the first list is exhausted, each remaining second-list item is emitted
                // alone.
                if (iX >= a_firstList.Count)
                {
                    yield return new domComparisonTuple<T>(null, a_secondList[iY], domComparerByContent.Compare);
                    iY++;
                }
                else if (iY >= a_secondList.Count)
                {
                    yield return new domComparisonTuple<T>(a_firstList[iX], null, domComparerByContent.Compare);
                    iX++;
                }
                else if (CompareIdentifier(a_firstList[iX] as T, a_secondList[iY] as T))
                {
                    // Items with matching identifiers are paired, and both indexes advance.
                    yield return new domComparisonTuple<T>(a_firstList[iX], a_secondList[iY], domComparerByContent.Compare);
                    iX++;
                    iY++;
                }
                else if (LCSMatrix != null)
                {
                    // Emits the first-list item alone when dropping it keeps a common subsequence
                    // at least as long as dropping the second-list item, so ties favour the first
                    // list. Example: A[iX+1,iY]=2 and A[iX,iY+1]=2 emit first[iX] with null.
                    if (int.Parse(LCSMatrix.GetValue(iX + 1, iY).ToString()) >= int.Parse(LCSMatrix.GetValue(iX, iY + 1).ToString()))
                    {
                        yield return new domComparisonTuple<T>(a_firstList[iX], null, domComparerByContent.Compare);
                        iX++;
                    }
                    else
                    {
                        yield return new domComparisonTuple<T>(null, a_secondList[iY], domComparerByContent.Compare);
                        iY++;
                    }
                }
                else if (pi != null)
                {
                    // Treats both lists as ordered by identifier string, using culture-sensitive
                    // CompareTo, and emits the smaller side alone. Example: identifiers "a" and
                    // "b" give a negative result, so the "a" item is emitted with null.
                    if (pi.GetValue(a_firstList[iX]).ToString().CompareTo(pi.GetValue(a_secondList[iY]).ToString())<0)
                    {
                        yield return new domComparisonTuple<T>(a_firstList[iX], null, domComparerByContent.Compare);
                        iX++;
                    }
                    else
                    {
                        // A greater or equal identifier on the first side emits the second-list
                        // item alone.
                        yield return new domComparisonTuple<T>(null, a_secondList[iY], domComparerByContent.Compare);
                        iY++;
                    }
                }
            }
        }
        /// <summary>
        /// calculation of LCS matrix
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        /// <returns></returns>
        private Array CreateLCSMatrix(IList a_first, IList a_second)
        {
            float currentProgressValue = 0f;
            // Progress added per cell: 100 split over (n+1)*(m+1) cells, so 3 and 4 elements give
            // 5 per cell.
            float portionProgressValue= 100f / Math.Max(1, (a_first.Count + 1) * (a_second.Count + 1));
            // A[i,j] holds the common-subsequence length of first[i..] and second[j..]. It is
            // filled from the bottom-right corner, so each cell's lower, right and diagonal
            // neighbours are already set.
            Array A = Array.CreateInstance(typeof(int), a_first.Count + 1, a_second.Count + 1);
            for (int iX = a_first.Count; iX >= 0; iX--)
                for (int iY = a_second.Count; iY >= 0; iY--)
                {
                    // Cancellation returns an empty one-dimensional array instead of the table.
                    if (!CallContinueWorkCallBack()) { return Array.CreateInstance(typeof(int), 0); }
                    // Row n and column m stand for empty suffixes and are fixed at 0.
                    if (iX == a_first.Count || iY == a_second.Count) { A.SetValue(0, iX, iY); }
                    else if (CompareIdentifier(a_first[iX] as T, a_second[iY] as T))
                    {
                        // Example with first = [a,b] and second = [b]: A[1,0] = 1 + A[2,1] = 1,
                        // and A[0,0] = max(A[1,0], A[0,1]) = max(1, 0) = 1.
                        A.SetValue(1 + int.Parse(A.GetValue(iX + 1, iY + 1).ToString()), iX, iY);
                    }
                    else
                    {
                        A.SetValue(Math.Max(int.Parse(A.GetValue(iX + 1, iY).ToString()), int.Parse(A.GetValue(iX, iY + 1).ToString())), iX, iY);
                    }
                    // Reports the running total after every cell, so the last report reaches about
                    // 100.
                    CallProgressCallBack(currentProgressValue = currentProgressValue + portionProgressValue);
                }
            return A;
        }
        /// <summary>
        /// elementwise comparison input by element comparer
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        /// <returns></returns>
        protected virtual bool CompareIdentifier(T a_first, T a_second)
        {
            //If we check pair null/object type is wrong 
            if (a_first != null && a_second != null && a_first.GetType() != a_second.GetType()) { return false; }
            // Creates a new domComparerByName on each call. Two nulls count as matching, while a
            // null and an object do not.
            return domComparerByName.Create().Compare(a_first, a_second);
        }
    }
}
