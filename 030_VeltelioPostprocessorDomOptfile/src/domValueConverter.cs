using System;
using System.Globalization;

namespace Veltelio.Postprocessor.Dom.Optfile {
    /// <summary>
    /// Handles domain/world value conversions.
    /// </summary>
    public class domValueConverter : IValueConverter {
        /// <summary>
        /// Constructs new domValueConverter to convert values to/from the prescribed type.
        /// </summary>
        /// <param name="a_type">The target type of the conversion, used by ConvertTo,
        /// ConvertFrom is implicitly the same, the methods wrap the target calls.</param>
        public domValueConverter(eValueType a_type) {
            // Unknown types fall back to the string converter, so the constructor never leaves
            // m_converter unset.
            switch (a_type) {
                case eValueType.Real:
                    m_converter = new domToRealConverter();
                    break;
                case eValueType.Duration:
                    m_converter = new domToDurationConverter();
                    break;
                case eValueType.String:
                    m_converter = new domToStringConverter();
                    break;
                case eValueType.Integer:
                    m_converter = new domToIntConverter();
                    break;
                default:
                    m_converter = new domToStringConverter();
                    break;
            }
        }
        /// <summary>
        /// Converter implementation instance, which is specialised according to which conversion
        /// this instance is to perform.
        /// </summary>
        private IValueConverter m_converter;
        /// <summary>
        /// Converts from domain/world to internal values
        /// </summary>
        /// <param name="a_val">The value to convert</param>
        /// <returns>An object of the type defined in ValueType</returns>
        public object ConvertTo(object a_val) {
            return m_converter.ConvertTo(a_val);
        }
        /// <summary>
        /// Specifies what conversion this instance shall perform.
        /// </summary>
        public eValueType ValueType {
            // Comes from the inner converter, so for an unknown type it reports String rather than
            // the type requested.
            get { return m_converter.ValueType; }
        }
        /// <summary>
        /// Creates a date object from the value as output, which may be based on an internal
        /// epoch system. Used only for the date tool object.
        /// </summary>
        /// <param name="a_sValue">An output string value to parse as a date time</param>
        /// <returns>A parsed date time</returns>
        public static DateTime StringToDateTime(string a_sValue) {
            // A missing attribute gives an empty string, which stands for no date.
            if (string.IsNullOrEmpty(a_sValue)) {
                return DateTime.MinValue;
            }
            DateTime t0 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            double value = ConvertToDouble(a_sValue);
            // Values too large to be milliseconds since 1970 are read as raw ticks from
            // DateTime.MinValue. The threshold compares the tick room left against value×10, which
            // is not the ×10000 used to convert milliseconds.
            if (DateTime.MaxValue.Ticks - t0.Ticks <= ((value) * 10)) {
                return DateTime.MinValue.AddTicks(Convert.ToInt64(a_sValue));
            }
            // Otherwise the value is milliseconds since 1970-01-01; "1000" gives 1970-01-01
            // 00:00:01.
            return t0.AddMilliseconds(value);
        }
        /// <summary>
        /// Create the value as output from a date object, which may be based on an internal
        /// epoch system. Used only for the date tool object.
        /// </summary>
        /// <param name="a_value">A date object to represent as a string</param>
        /// <returns>A stringified date time</returns>
        public static string DateTimeToString(DateTime a_value) {
            DateTime t0 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // One millisecond is 10000 ticks; integer division drops sub-millisecond precision, so
            // the round trip loses it.
            long time = (a_value.Ticks - t0.Ticks) / 10000;
            return time.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Converts a value as written in a file or typed in plain text to a double; strings are
        /// read with the invariant culture, so the decimal separator is always '.'.
        /// </summary>
        /// <param name="a_value">The value to convert</param>
        /// <returns>The value as a double</returns>
        public static double ConvertToDouble(object a_value) {
            return Convert.ToDouble(a_value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Implements domain/world to internal converison for real types.
        /// </summary>
        private class domToRealConverter : IValueConverter {
            /// <summary>
            /// Converts from domain/world to internal values
            /// </summary>
            /// <param name="a_val">The value to convert</param>
            /// <returns>An object of the type defined in ValueType</returns>
            public object ConvertTo(object a_val) {
                return Convert.ToDouble(a_val);
            }
            /// <summary>
            /// Real type
            /// </summary>
            public eValueType ValueType {
                get { return eValueType.Real; }
            }
        }
        /// <summary>
        /// Implements domain/world to internal converison for duration types.
        /// </summary>
        private class domToDurationConverter : IValueConverter {
            /// <summary>
            /// Converts from domain/world to internal values
            /// </summary>
            /// <param name="a_val">The value to convert</param>
            /// <returns>An object of the type defined in ValueType</returns>
            public object ConvertTo(object a_val) {
                // Durations are made non-negative, so -5 becomes 5.
                return Math.Abs(Convert.ToDouble(a_val));
            }
            /// <summary>
            /// Duration type
            /// </summary>
            public eValueType ValueType {
                get { return eValueType.Duration; }
            }
        }
        /// <summary>
        /// Implements domain/world to internal converison for integer types.
        /// </summary>
        private class domToIntConverter : IValueConverter {
            /// <summary>
            /// Converts from domain/world to internal values
            /// </summary>
            /// <param name="a_val">The value to convert</param>
            /// <returns>An object of the type defined in ValueType</returns>
            public object ConvertTo(object a_val) {
                // Math.Round uses banker's rounding, so 2.5 gives 2 and 3.5 gives 4; values
                // outside the Int32 range throw.
                return Convert.ToInt32(Math.Round(Convert.ToDouble(a_val)));
            }
            /// <summary>
            /// Integer type
            /// </summary>
            public eValueType ValueType {
                get { return eValueType.Integer; }
            }
        }
        /// <summary>
        /// Implements domain/world to internal converison for string types.
        /// </summary>
        private class domToStringConverter : IValueConverter {
            /// <summary>
            /// Converts from domain/world to internal values
            /// </summary>
            /// <param name="a_val">The value to convert</param>
            /// <returns>An object of the type defined in ValueType</returns>
            public object ConvertTo(object a_val) {
                // Convert.ToString gives an empty string for null instead of throwing.
                return Convert.ToString(a_val);
            }
            /// <summary>
            /// String type
            /// </summary>
            public eValueType ValueType {
                get { return eValueType.String; }
            }
        }
    }
}
