/*
 * Aligns two sequences of PropertyInfo objects by property name, using the base sequence comparer.
 * The second Create also fills the base's progress and continue-work callbacks.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using System.Reflection;

namespace Veltelio.Postprocessor.Dom.OptfileComparer
{
    public class domTypePropertyComparer : domSequenceComparor<PropertyInfo>
    {
        protected domTypePropertyComparer()
        {
        }
        public static domTypePropertyComparer Create()
        {
            return new domTypePropertyComparer();
        }
        public static domTypePropertyComparer Create(Action<float> a_progressCallBack, ContinueWorkCallBack a_contimueWorkCallBack)
        {
            return new domTypePropertyComparer()
            {
                m_progressCallBack = a_progressCallBack,
                m_continueWorkCallBack = a_contimueWorkCallBack
            };
        }
        protected override bool CompareIdentifier(PropertyInfo a_first, PropertyInfo a_second)
        {
            // A null on either side never matches, so it cannot be paired with anything.
            if (a_first == null || a_second == null)
            {
                return false;
            }
            // Only Name is compared, so properties that share a name on different types still
            // match.
            return a_first.Name == a_second.Name;
        }
    }
}
