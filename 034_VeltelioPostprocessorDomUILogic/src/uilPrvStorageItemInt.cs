/*
 * Holds the preview value of an integer parameter, with 0 set as the default, and turns each
 * assigned value into an int when its text parses as one.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Globalization;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Класс реализации эмуляции целочисленного значения параметра. Значение заполняется по умолчанию.
    /// </summary>
    public class uilPrvStorageItemInt : uilPrvStorageItemSimplified
    {
        public uilPrvStorageItemInt(domParameterBase a_param) : base(a_param)
        {
            m_defaultValue = 0;
            AssignDefaultValue();
        }

        public uilPrvStorageItemInt(domParameterBase a_param, ePrvItemPermanent a_permanent) : base(a_param, a_permanent)
        {
            m_defaultValue = 0;
            AssignDefaultValue();
        }

        public override System.Object Value
        {
            get { return base.Value; }
            set
            {
                // Equals compares against the stored object, so the string "5" does not match a
                // stored int 5 and is parsed again.
                if (value.Equals(m_value))
                    return;
                int val;
                // The input goes through its string form with the current culture, so " -7 "
                // becomes the int -7. Text that fails, such as "4.2", is kept as given, so Value
                // is not always an int.
                if (Int32.TryParse(Convert.ToString(value), NumberStyles.Integer, CultureInfo.CurrentCulture, out val))
                    m_value = val;
                else
                    m_value = value;
            }
        }

        protected override uilPrvStorageItemSimplified PrepareClone()
        {
            return new uilPrvStorageItemInt(this.m_item);
        }
    }
}
