/*
 * Holds the preview value of a group parameter. Its default is the parameter's ValueForPreview.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Класс реализации эмуляции значения параметра группы
    /// </summary>
    public class uilPrvStorageItemGroup : uilPrvStorageItemSimplified
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public uilPrvStorageItemGroup(domParameterBase a_param) : base(a_param) { AssignDefaultValue(); }

        public uilPrvStorageItemGroup(domParameterBase a_param, ePrvItemPermanent a_permanent) : base(a_param, a_permanent) { AssignDefaultValue(); }


        public override object DefaultValue
        {
            get { return m_item.ValueForPreview; }
        }

        public override object Value
        {
            get { return base.Value; }
            // While changeable, the value's string form must be a key of the group's States, or
            // the assignment is silently dropped. For example, with states A and B, assigning B
            // stores it, but assigning C keeps the old value. When not changeable, any value is
            // stored.
            set
            {
                if (IsChangeable)
                {
                    if ((m_item.ParameterValue as domParameterValueGroup).States.ContainsKey(System.Convert.ToString(value)))
                        m_value = value;
                }
                else
                    m_value = value;
            }
        }

        protected override uilPrvStorageItemSimplified PrepareClone()
        {
            return new uilPrvStorageItemGroup(this.m_item);
        }
    }
}
