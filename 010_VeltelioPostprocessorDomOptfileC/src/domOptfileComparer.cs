/*
 * domOptfileComparer wraps both objects through the wrapper factory and compares the wrappers by
 * content, optionally limited to the given types. domBlocksComparer derives from it but handles
 * nulls itself and compares the raw objects by content, with no wrapping and no type filter.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;

namespace Veltelio.Postprocessor.Dom.OptfileComparer
{
    #region Assingment
    public class domBlocksComparer : domOptfileComparer
    {
        public static domBlocksComparer Create()
        {
            return new domBlocksComparer();
        }     
        public override bool Compare(object a_first, object a_second)
        {
            // Two nulls are equal, and exactly one null is unequal, so domComparerByContent only
            // ever receives two non-null objects.
            if (a_first == null && a_second == null)
            {
                return true;
            }
            if (a_first == null && a_second != null)
            {
                return false;
            }
            if (a_first != null && a_second == null)
            {
                return false;
            }
            return domComparerByContent.Compare(a_first, a_second);
        }
    }
    #endregion
    #region Compare
    public class domOptfileComparer : IElementComparer
    {
        /// <summary>
        /// Stays null when no types are given, and is passed unchanged to the content comparison.
        /// </summary>
        private Type[] m_types = null;
        public domOptfileComparer()
        {
        }
        public domOptfileComparer(Type[] a_types)
        {
            m_types = a_types;
        }
        public static domOptfileComparer Create()
        {
            return new domOptfileComparer();
        }
        public static domOptfileComparer Create(params Type[] a_types)
        {
            return new domOptfileComparer(a_types);
        }
        public virtual bool Compare(object a_first, object a_second)
        {
            return Compare(a_first, a_second, false);
        }
        /// <summary>
        /// The ignore-script flag is forwarded to the factory for both sides, and the second
        /// argument to CreateWrapper is null for both.
        /// </summary>
        public bool Compare(object a_first, object a_second, bool a_bIgnoreScript)
        {
            return domComparerByContent.Compare(
                domWrapperFactory.Instance.CreateWrapper(a_first, null, a_bIgnoreScript)
                , domWrapperFactory.Instance.CreateWrapper(a_second, null, a_bIgnoreScript)
                , m_types);
        }
    }
    #endregion
}
