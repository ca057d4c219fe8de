/*
 * Decides whether two objects denote the same list element by comparing identifiers rather than
 * content. Two nulls match, while one null or differing runtime types do not. Otherwise the public
 * property marked ListElementIdentifierAttribute is read from both objects, and the string forms
 * of its values are compared with domComparerByContent.
 */
using System.Runtime.CompilerServices;
using System;
using System.Reflection;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domComparerByName : IElementComparer
    {
        /// <summary>
        /// factory method
        /// </summary>
        /// <returns></returns>
        public static domComparerByName Create() { return new domComparerByName(); }
        /// <summary>
        /// Compare elements using name of POB element
        /// </summary>
        /// <param name="a_first"></param>
        /// <param name="a_second"></param>
        /// <returns></returns>
        public virtual bool Compare(object a_first, object a_second)
        {
            if (a_first == null && a_second == null) { return true; }
            if (a_first == null && a_second != null) { return false; }
            if (a_first != null && a_second == null) { return false; }
            Type firstType = a_first.GetType();
            Type secondType = a_second.GetType();
            if (firstType != secondType) { return false; }
            PropertyInfo[] propeties = firstType.GetProperties();
            for (int i = 0; i < propeties.Length; i++)
            {
                PropertyInfo pi = propeties[i];
                // Only the first marked property decides, because the loop returns as soon as it
                // finds one.
                if (pi.GetCustomAttributes(typeof(ListElementIdentifierAttribute), true).Length!=0)
                {
                    object firstValue = pi.GetValue(a_first, new object[] { });
                    object secondValue = pi.GetValue(a_second, new object[] { });
                    // Two null identifiers match; exactly one null identifier does not.
                    if (firstValue == null || secondValue == null) { return firstValue == null && secondValue == null; }
                    return domComparerByContent.Compare(
                        firstValue.ToString(),
                        secondValue.ToString()
                    );
                }
            }
            // A type with no marked property never matches, not even an object compared with
            // itself.
            return false;
        }
    }
}
