using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	/// <summary>
	/// Элемент для непрерывных данных
	/// </summary>
	public abstract class uilPrvStorageItemSimplified
    {
		protected domParameterBase m_item;

		protected object m_value;
		protected object m_defaultValue;
        bool m_isChangeAble = true;
        private ePrvItemPermanent m_permanent;//параметры с этой меткой не должны удаляться их хранилища и их значения по умолчанию не должны очищаться

		public uilPrvStorageItemSimplified(domParameterBase a_item)
		{
			m_item = a_item;
		}
        /// <summary>
        /// Only this constructor sets the permanent mark. The single-argument one leaves it at the
        /// enum's default.
        /// </summary>
        public uilPrvStorageItemSimplified(domParameterBase a_item, ePrvItemPermanent a_permanent)
        {
            m_item = a_item;
            m_permanent = a_permanent;
        }
		/// <summary>
		/// Значение данного элемента в визуальной форме
		/// </summary>
		public virtual object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
        /// <summary>
        /// This setter writes to both the item and the parameter's ValueForPreview, while Value
        /// changes only the item.
        /// </summary>
        public virtual object ParameterValue
        {
            set 
            {
                m_value = value;
                m_item.ValueForPreview = value;
            }
        }
		/// <summary>
		/// параметр для переключения
		/// </summary>
		public domParameterBase Parameter
		{
			get { return m_item; }
		}

		/// <summary>
		/// флаг возможности изменения, если при явном указании равен false, то данный параметр всегда имеет состояние по умолчанию
		/// </summary>
		public bool IsChangeable
        {
            get { return m_isChangeAble; }
            // When the flag goes from false to true, the value is first reset to the default.
            // Setting it to false keeps the current value.
            set
            {
                if (!m_isChangeAble && value)
                {
                    m_value = DefaultValue;
                }
                m_isChangeAble = value;
            }
        }
        /// <summary>
        /// параметры с этой меткой не должны удаляться их хранилища и их значения по умолчанию не должны очищаться
        /// </summary>
        public ePrvItemPermanent Permanent
        {
            get { return m_permanent; }
            set { m_permanent = value; }
        }

		/// <summary>
		/// The getter always returns the parameter's ValueForPreview. When the parameter is
		/// initialised, it also stores the initial value as a string in m_defaultValue as a side
		/// effect.
		/// </summary>
		virtual public object DefaultValue
		{
			get
			{
				if (m_item.IsInitialised)
				{
					m_defaultValue = m_item.ParameterValue.InitialValue.ToString();
				}
				return m_item.ValueForPreview;
			}
		}

		/// <summary>
		/// Устанавливает текущее значение по умолчанию
		/// </summary>
		virtual public void AssignDefaultValue()
		{
			m_value = DefaultValue;
		}

		/// <summary>
		/// Клонирование экземпляра
		/// </summary>
		/// <returns> возвращает копию данного экземпляра </returns>
		virtual public uilPrvStorageItemSimplified Clone()
		{
			if (!((m_item.Parent as domParameterList).ContainsKey(m_item.Id)))
			{
				return null;
			}
			// PrepareClone uses the single-argument constructors, so the clone does not copy
			// Permanent. Only Value is copied.
			uilPrvStorageItemSimplified res = PrepareClone();
			res.Value = Value;
			return res;
		}

		protected abstract uilPrvStorageItemSimplified PrepareClone();

	}
}
