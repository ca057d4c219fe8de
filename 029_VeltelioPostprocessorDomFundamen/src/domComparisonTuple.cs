using StrCostants = Veltelio.Postprocessor.CommonResources.Properties.Strings;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// pair for comparison
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class domComparisonTuple<T> : IComparisonTuple where T : class
    {
        /// <summary>
        /// Both sides are stored as T. Any argument or interface value that is not a T becomes null
        /// through the "as" cast.
        /// </summary>
        private T m_first;
        private T m_second;
        /// <summary>
        /// cache of comparison result
        /// </summary>
        protected bool m_areDifferent;
        /// <summary>
        /// default constructor
        /// </summary>
        public domComparisonTuple() : this(null, null, false) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        /// <param name="a_comparer"></param>
        public domComparisonTuple(object a_first, object a_second, CompareMethod a_comparer)
            : this(a_first, a_second, !a_comparer(a_first, a_second)) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        public domComparisonTuple(object a_first, object a_second)
            : this(a_first, a_second, !domComparerByContent.Compare(a_first, a_second)) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        /// <param name="a_areDifferent"></param>
        public domComparisonTuple(object a_first, object a_second, bool a_areDifferent)
        {
            m_first = a_first as T;
            m_second = a_second as T;
            // The flag is cached at construction. Changing First or Second does not refresh it;
            // call Recompare afterwards.
            m_areDifferent = a_areDifferent;
        }
        /// <summary>
        /// recompare 2 object in pair
        /// </summary>
        /// <returns></returns>
        public virtual bool Recompare()
        {
            // This always recompares by content, whatever comparer the constructor was given, and
            // overwrites the cached flag.
            return m_areDifferent = !domComparerByContent.Compare(this.First, this.Second);
        }
        public virtual T First
        {
            get { return m_first; }
            set { m_first = value; }
        }
        public virtual T Second
        {
            get { return m_second; }
            set { m_second = value; }
        }
        /// <summary>
        /// Returns the value from construction or from the last Recompare.
        /// </summary>
        public virtual bool AreDifferent()
        {
            return m_areDifferent;
        }
        /// <summary>
        /// The interface members write the same fields as the typed ones, so a non-T value is
        /// stored as null.
        /// </summary>
        object IComparisonTuple.First
        {
            get { return this.m_first; }
            set { this.m_first = value as T; }
        }
        /// <summary>
        /// Implements IComparisonTuple.Second
        /// </summary>
        object IComparisonTuple.Second
        {
            get { return this.m_second; }
            set { this.m_second = value as T; }
        }
    }
}
