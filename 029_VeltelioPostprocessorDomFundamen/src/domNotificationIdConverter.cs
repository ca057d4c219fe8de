/*
 * Turns a domNotificationId into text and back. ConvertTo relies on the id's ToString, and
 * ConvertFrom splits the text at its single dot and parses both halves as enum names.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Converts a domNotificationId to and from its ToString() form "Context.Action".
    /// </summary>
    public class domNotificationIdConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext a_context, Type a_sourceType)
        {
            return a_sourceType == typeof(string) || base.CanConvertFrom(a_context, a_sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext a_context, Type a_destinationType)
        {
            return a_destinationType == typeof(string) || base.CanConvertTo(a_context, a_destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext a_context, CultureInfo a_culture, object a_value)
        {
            string text = a_value as string;
            // A value that is not a string goes to the base class, which throws
            // NotSupportedException.
            if (text == null)
            {
                return base.ConvertFrom(a_context, a_culture, a_value);
            }

            // "X.Y" gives two parts; "X.Y.Z", or text with no dot, gives a different count and is
            // rejected.
            string[] parts = text.Split('.');
            if (parts.Length != 2)
            {
                throw new FormatException(text);
            }

            // Each part is trimmed first. Enum.Parse is case-sensitive here, and it throws
            // ArgumentException for a name that is not in eContext or eAction.
            return new domNotificationId((eContext)Enum.Parse(typeof(eContext), parts[0].Trim()),
                                         (eAction)Enum.Parse(typeof(eAction), parts[1].Trim()));
        }

        public override object ConvertTo(ITypeDescriptorContext a_context, CultureInfo a_culture, object a_value, Type a_destinationType)
        {
            // Any other value or target type falls through to the base converter.
            if (a_destinationType == typeof(string) && a_value is domNotificationId)
            {
                return a_value.ToString();
            }

            return base.ConvertTo(a_context, a_culture, a_value, a_destinationType);
        }
    }
}
