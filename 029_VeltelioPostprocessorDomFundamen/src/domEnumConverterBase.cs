using System;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Converter used to render global enumeration from dom (and console application)
	/// dialog box according to localised text from application resources file.
	/// </summary>
	public class domEnumConverterBase< C > : EnumConverter where C : DescriptionAttribute
	{
		private Type m_enumType;

		/// <summary>
		/// a_type must be an enum type; ConvertTo and ConvertFrom pass it to Enum.GetName and
		/// Enum.Parse.
		/// </summary>
		public domEnumConverterBase(Type a_type) : base(a_type) {
			m_enumType = a_type;
		}

		/// <summary>
		/// Only string conversion is offered, which is what property-grid combo boxes use.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext a_context, Type a_destType) {
			return (a_destType == typeof(string));
		}//eo CanConvertTo

		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return false;
		}//eo GetPropertiesSupported

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			return PropertyDescriptorCollection.Empty;
		}//eo GetProperties

		public override object ConvertTo(ITypeDescriptorContext a_context, System.Globalization.CultureInfo a_culture
			, object a_value, Type a_destType) {
			if (a_value == null)
				return string.Empty;

			// Enum.GetName returns null for a value with no named member, such as an undefined or
			// combined flags value, and such a value is shown as is.
			string name = Enum.GetName(m_enumType, a_value);
			if (name == null)
				return a_value.ToString();
			FieldInfo fieldInfo = m_enumType.GetField(name);
			// The attribute type C is checked first, so the derived converter decides whether
			// localised or plain text wins.
			C attribute = (C)Attribute.GetCustomAttribute(fieldInfo, typeof(C));

			if (attribute != null) {
				return attribute.Description;
			}

			foreach (var enumAttributes in Attribute.GetCustomAttributes(fieldInfo, typeof(DescriptionAttribute)))
				if (enumAttributes is DescriptionAttribute) {
					DescriptionAttribute desc = (enumAttributes as DescriptionAttribute);
					// Skips both specialised description kinds so a plain DescriptionAttribute is
					// used only as a fallback.
					if (desc is DescriptionLocalisedAttribute == false && desc is PlainTextDefinitionAttribute == false)
						return desc.Description;
				}
			// if there is no converter available then just print the value
			return a_value.ToString();
		}//eo ConvertTo

		public override bool CanConvertFrom(ITypeDescriptorContext a_context, Type a_srcType) {
			return (a_srcType == typeof(string));
		}//eo CanConvertFrom

		public override object ConvertFrom(ITypeDescriptorContext a_context, System.Globalization.CultureInfo a_culture
			, object a_value) {
			// Lookup runs in the same order as ConvertTo: first C descriptions, then plain
			// descriptions, then the member name itself.
			foreach (FieldInfo fieldInfo in m_enumType.GetFields()) {
				C attribute = (C)Attribute.GetCustomAttribute(fieldInfo, typeof(C));

				if (attribute != null && ((string)a_value) == attribute.Description) {
					return Enum.Parse(m_enumType, fieldInfo.Name);
				}
			}

			foreach (FieldInfo fieldInfo in m_enumType.GetFields()) {

				foreach (var enumAttributes in Attribute.GetCustomAttributes(fieldInfo, typeof(DescriptionAttribute)))
					if (enumAttributes is DescriptionAttribute) {
						DescriptionAttribute desc = (enumAttributes as DescriptionAttribute);

						// Plain descriptions are matched only when no C description matched, so a
						// text that appears in both resolves to the C match.
						if (desc is DescriptionLocalisedAttribute == false && desc is PlainTextDefinitionAttribute == false && ((enumAttributes as DescriptionAttribute).Description == (string)a_value)) {
							return Enum.Parse(m_enumType, fieldInfo.Name);
						}
					}
			}
			// Accepts the raw member name; any other text makes Enum.Parse throw
			// ArgumentException.
			return Enum.Parse(m_enumType, (string)a_value);
		}//eo ConvertFrom

		/// <summary>
		/// Gets the localised string from enumeration desription attribute.
		/// Type of enumeration is defined explicitly.
		/// </summary>
		/// <param name="a_type"></param>
		/// <param name="a_value"></param>
		/// <returns></returns>
		public static string GetString(Type a_type, object a_value) {
			return new domEnumConverterBase< C >(a_type).ConvertToString(a_value);
		}//eo GetString

		/// <summary>
		/// Gets the description attribute union receiver.
		/// </summary>
		/// <param name="a_type">The a_type.</param>
		/// <param name="a_value">The a_value.</param>
		/// <returns></returns>
		public static object ConvertFromString(Type a_type, string a_value)  {
			// The invariant culture is passed, but ConvertFrom ignores the culture and compares
			// description text exactly.
			return new domEnumConverterBase< C >(a_type).ConvertFromInvariantString(a_value);
		}//eo ConvertFromString
	}
}
