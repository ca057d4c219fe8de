using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Converter of the proxies shown in the property grids: lists the properties ordered by
    /// PropertyOrderAttribute, with DisplayName, Description and Category read as keys of the common
    /// strings (a key with no text stays as it is).
    /// </summary>
    public class guiObjectConverter : ExpandableObjectConverter
    {
        #region Methods

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext a_context, object a_value, Attribute[] a_attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(a_value, a_attributes, true);
            // OrderBy is stable: properties of one order keep their declaration order.
            PropertyDescriptor[] ordered = properties.Cast<PropertyDescriptor>()
                .OrderBy(a_property => GetOrder(a_property))
                .ToArray();
            // The grid lists the properties of a category by their names; leading tabs, one
            // fewer for each following property, keep them in this order and are not seen.
            for (int i = 0; i < ordered.Length; i++)
            {
                ordered[i] = new guiLocalisedPropertyDescriptor(ordered[i], new string('\t', ordered.Length - i));
            }
            // The items of a settings page (cycles, variables, parameters) follow, by their names.
            guiSettingsProxyBase page = a_value as guiSettingsProxyBase;
            return new PropertyDescriptorCollection(page == null ? ordered : ordered.Concat(page.GetItemProperties()).ToArray(), true);
        }

        private static int GetOrder(PropertyDescriptor a_property)
        {
            PropertyOrderAttribute order = a_property.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
            return order == null ? int.MaxValue : order.Order;
        }

        /// <summary>
        /// The text of a common strings key, or the key itself when there is none.
        /// </summary>
        public static string Localise(string a_sKey)
        {
            if (string.IsNullOrEmpty(a_sKey))
            {
                return a_sKey;
            }
            return Strings.ResourceManager.GetString(a_sKey) ?? a_sKey;
        }

        #endregion Methods

        #region guiLocalisedPropertyDescriptor

        /// <summary>
        /// A property of a proxy as the grid shows it: the property itself with localised texts.
        /// </summary>
        private class guiLocalisedPropertyDescriptor : PropertyDescriptor
        {
            private PropertyDescriptor m_property;
            private string m_sOrderPrefix;

            public guiLocalisedPropertyDescriptor(PropertyDescriptor a_property, string a_sOrderPrefix)
                : base(a_property)
            {
                m_property = a_property;
                m_sOrderPrefix = a_sOrderPrefix;
            }

            public override string DisplayName
            {
                get { return m_sOrderPrefix + Localise(m_property.DisplayName); }
            }

            public override string Description
            {
                get { return Localise(m_property.Description); }
            }

            public override string Category
            {
                get { return Localise(m_property.Category); }
            }

            public override Type ComponentType
            {
                get { return m_property.ComponentType; }
            }

            public override bool IsReadOnly
            {
                get { return m_property.IsReadOnly; }
            }

            public override Type PropertyType
            {
                get { return m_property.PropertyType; }
            }

            public override TypeConverter Converter
            {
                get { return m_property.Converter; }
            }

            public override object GetEditor(Type a_editorBaseType)
            {
                return m_property.GetEditor(a_editorBaseType);
            }

            public override bool CanResetValue(object a_component)
            {
                return false;
            }

            public override object GetValue(object a_component)
            {
                return m_property.GetValue(a_component);
            }

            public override void ResetValue(object a_component)
            {
            }

            public override void SetValue(object a_component, object a_value)
            {
                m_property.SetValue(a_component, a_value);
            }

            public override bool ShouldSerializeValue(object a_component)
            {
                return false;
            }
        }

        #endregion guiLocalisedPropertyDescriptor
    }
}
