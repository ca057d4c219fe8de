/*
 * Two item types for the preview storage, one for string parameters and one for date/time
 * parameters, chosen by uilPrvStorage.Add from the parameter's ValueType. Each sets a
 * type-specific m_defaultValue and then copies the base DefaultValue into the item's value. Each
 * can also build an empty copy of itself for cloning.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Элемент для строковых данных
    /// </summary>
    public class uilPrvStorageItemString : uilPrvStorageItemSimplified
    {
        public uilPrvStorageItemString(domParameterBase a_param)
            : base(a_param)
        {
            m_defaultValue = string.Empty;
            // AssignDefaultValue stores DefaultValue in m_value. In the base class, DefaultValue
            // returns the parameter's ValueForPreview, so that value, not the empty string,
            // becomes the starting value.
            AssignDefaultValue();
        }
        public uilPrvStorageItemString(domParameterBase a_param, ePrvItemPermanent a_permanent)
            : base(a_param, a_permanent)
        {
            m_defaultValue = string.Empty;
            AssignDefaultValue();
        }

        #region uilPreviewParameterManagerSimplified memebers
        /// <summary>
        /// Builds a fresh item from the same parameter only. The permanent flag is not passed on,
        /// and the base Clone copies just Value afterwards.
        /// </summary>
        protected override uilPrvStorageItemSimplified PrepareClone()
        {
            return new uilPrvStorageItemString(m_item);
        }
        #endregion
    }
    /// <summary>
    /// Элемент работы с датами
    /// </summary>
    public class uilPrvStorageItemDateTime : uilPrvStorageItemSimplified
    {
        public uilPrvStorageItemDateTime(domParameterBase a_param)
            : base(a_param)
        {
            // This reads the clock when the item is built, so two items made at different times
            // get different m_defaultValue values.
            m_defaultValue = DateTime.Now;
            AssignDefaultValue();
        }
        public uilPrvStorageItemDateTime(domParameterBase a_param, ePrvItemPermanent a_permanent)
            : base(a_param, a_permanent)
        {
            m_defaultValue = DateTime.Now;
            AssignDefaultValue();
        }
        #region uilPreviewParameterManagerSimplified memebers
        protected override uilPrvStorageItemSimplified PrepareClone()
        {
            return new uilPrvStorageItemDateTime(m_item);
        }
        #endregion
    }
}
