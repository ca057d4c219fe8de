using System;
using System.ComponentModel;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A property of a settings page that stands for one item of an option file list (a cycle
    /// type, a string variable, an initialised parameter): its name, category, getter and setter.
    /// The page's proxy gives them (guiSettingsProxyBase.GetItemProperties); the setter runs the
    /// modification command.
    /// </summary>
    public class guiSettingsItemPropertyDescriptor : PropertyDescriptor
    {
        #region Fields

        private Type m_type;
        private TypeConverter m_converter;
        private Func<object> m_getter;
        private Action<object> m_setter;

        #endregion Fields

        #region Constructors

        public guiSettingsItemPropertyDescriptor(string a_sName, string a_sCategory, Type a_type, TypeConverter a_converter, Func<object> a_getter, Action<object> a_setter)
            : base(a_sName, new Attribute[] { new CategoryAttribute(guiObjectConverter.Localise(a_sCategory)) })
        {
            m_type = a_type;
            m_converter = a_converter;
            m_getter = a_getter;
            m_setter = a_setter;
        }

        #endregion Constructors

        #region Properties

        public override Type ComponentType
        {
            get { return typeof(guiSettingsProxyBase); }
        }

        public override bool IsReadOnly
        {
            get { return m_setter == null; }
        }

        public override Type PropertyType
        {
            get { return m_type; }
        }

        public override TypeConverter Converter
        {
            get { return m_converter ?? base.Converter; }
        }

        #endregion Properties

        #region Methods

        public override bool CanResetValue(object a_component)
        {
            return false;
        }

        public override object GetValue(object a_component)
        {
            return m_getter();
        }

        public override void ResetValue(object a_component)
        {
        }

        public override void SetValue(object a_component, object a_value)
        {
            m_setter(a_value);
        }

        public override bool ShouldSerializeValue(object a_component)
        {
            return false;
        }

        #endregion Methods
    }
}
