/*
 * Holds the preview value of a real parameter, with 0f set as the default, and turns assigned text
 * into a double when it parses.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Globalization;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Класс реализации эмуляции вещественного значения параметра. Значение заполняется по умолчанию.
    /// </summary>
    public class uilPrvStorageItemReal : uilPrvStorageItemSimplified
    {
        public uilPrvStorageItemReal(domParameterBase a_param) : base(a_param)
        {
            m_defaultValue = 0f;
            AssignDefaultValue();
        }

        public uilPrvStorageItemReal(domParameterBase a_param, ePrvItemPermanent a_permanent) : base(a_param, a_permanent)
        {
            m_defaultValue = 0f;
            AssignDefaultValue();
        }

        public override System.Object Value
        {
            get { return m_value; }
            set
            {
                if (value.Equals(m_value))
                    return;
                double val;
                // NumberStyles.Float with the current culture allows a sign, a decimal point and
                // an exponent, but no group separators. Under a comma-decimal culture, "1,5" gives
                // 1.5, while "1.5" fails and is stored as the raw string.
                if (Double.TryParse(Convert.ToString(value), NumberStyles.Float, CultureInfo.CurrentCulture, out val))
                    m_value = val;
                else
                    m_value = value;
            }
        }

        public override object DefaultValue
        {
            get 
            {
                // KT is the only Id that overrides the default, returning 1f; the check runs on
                // every read.
                if (m_item.Id == "KT")
                    return 1f;
                return base.DefaultValue; 
            }
        }

        protected override uilPrvStorageItemSimplified PrepareClone()
        {
            return new uilPrvStorageItemReal(this.m_item);
        }
    }
}
