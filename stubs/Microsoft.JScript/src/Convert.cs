// Stand-in for Microsoft.JScript.Convert (JScript .NET runtime): JScript's type conversions. In JScript .NET
// undefined is a .NET null and JScript null is DBNull.Value.
using System;
using System.Globalization;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	public sealed class Convert
	{
		internal static bool IsNumber(object value)
		{
			switch (System.Type.GetTypeCode(value == null ? null : value.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}

		internal static bool IsPrimitive(object value)
		{
			return value == null || value is DBNull || value is string || value is char || value is bool || IsNumber(value);
		}

		/// <summary>Objects (null and undefined throw a TypeError); primitives pass through.</summary>
		public static object ToObject(object value, VsaEngine engine)
		{
			if (value == null || value is DBNull)
				throw new JScriptException("TypeError: '" + ToString(value) + "' is null or not an object");
			return value;
		}

		/// <summary>for...in over null or undefined visits nothing.</summary>
		public static object ToForInObject(object value, VsaEngine engine)
		{
			if (value == null || value is DBNull)
				return new JSObject();
			return value;
		}

		public static bool ToBoolean(object value, bool explicitConversion)
		{
			if (value == null || value is DBNull)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string)
				return ((string)value).Length != 0;
			if (IsNumber(value))
			{
				double number = ToNumber(value);
				return number != 0 && !double.IsNaN(number);
			}
			return true;
		}

		public static double ToNumber(object value)
		{
			if (value == null)
				return double.NaN;
			if (value is DBNull)
				return 0;
			if (value is bool)
				return (bool)value ? 1 : 0;
			if (IsNumber(value) || value is Enum)
				return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return ToNumber(ToString(value));
		}

		private static double ToNumber(string text)
		{
			string trimmed = text.Trim();
			if (trimmed.Length == 0)
				return 0;
			if (trimmed.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				long hex;
				// long.TryParse reads hex as a two's-complement 64-bit value, so
				// "0xFFFFFFFFFFFFFFFF" gives -1 and more than 16 hex digits give NaN, where
				// JScript gives the large positive number in both cases.
				return long.TryParse(trimmed.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex) ? hex : double.NaN;
			}
			if (trimmed == "Infinity" || trimmed == "+Infinity")
				return double.PositiveInfinity;
			if (trimmed == "-Infinity")
				return double.NegativeInfinity;
			double number;
			if (double.TryParse(trimmed, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out number))
				return number;
			return double.NaN;
		}

		internal static double ToInteger(object value)
		{
			double number = ToNumber(value);
			if (double.IsNaN(number))
				return 0;
			if (double.IsInfinity(number))
				return number;
			return Math.Truncate(number);
		}

		internal static uint ToUint32(object value)
		{
			double number = ToNumber(value);
			if (double.IsNaN(number) || double.IsInfinity(number))
				return 0;
			double wrapped = Math.Truncate(number) % 4294967296.0;
			if (wrapped < 0)
				wrapped += 4294967296.0;
			return (uint)wrapped;
		}

		public static int ToInt32(object value)
		{
			return unchecked((int)ToUint32(value));
		}

		public static string ToString(object value)
		{
			return ToString(value, true);
		}

		public static string ToString(object value, bool explicitConversion)
		{
			if (value == null)
				return "undefined";
			if (value is DBNull)
				return "null";
			if (value is string)
				return (string)value;
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is double || value is float || value is decimal)
				return ToString(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
			if (IsNumber(value))
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			return value.ToString();
		}

		internal static string ToString(double number)
		{
			if (double.IsNaN(number))
				return "NaN";
			if (double.IsPositiveInfinity(number))
				return "Infinity";
			if (double.IsNegativeInfinity(number))
				return "-Infinity";
			if (number == Math.Truncate(number) && Math.Abs(number) < 1e21)
				return number.ToString("0", CultureInfo.InvariantCulture);
			// The .NET round-trip text switches to an exponent below 1e-4 and writes at least two
			// exponent digits, so 0.00001 gives "1e-05" here, where JScript gives "0.00001" (and
			// "1e-7" rather than "1e-07" for 1e-7).
			return number.ToString("R", CultureInfo.InvariantCulture).Replace("E", "e");
		}

		/// <summary>Turns a JScript value into the .NET type a late-bound member expects.</summary>
		internal static object CoerceTo(object value, Type type)
		{
			if (type == typeof(object) || (value != null && type.IsInstanceOfType(value)))
				return value;
			if (value == null || value is DBNull || value is System.Reflection.Missing)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(string))
				return ToString(value);
			if (type == typeof(bool))
				return ToBoolean(value, true);
			if (type == typeof(char))
			{
				string text = ToString(value);
				return text.Length > 0 ? text[0] : '\0';
			}
			if (type.IsEnum)
				return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, (long)ToInteger(value));
			switch (System.Type.GetTypeCode(type))
			{
				case TypeCode.Double: return ToNumber(value);
				case TypeCode.Single: return (float)ToNumber(value);
				case TypeCode.Decimal: return (decimal)ToNumber(value);
				case TypeCode.Int32: return ToInt32(value);
				case TypeCode.UInt32: return ToUint32(value);
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int64: case TypeCode.UInt64:
					return System.Convert.ChangeType(ToInteger(value), type, CultureInfo.InvariantCulture);
			}
			throw new JScriptException("TypeError: type mismatch, " + value.GetType().Name + " is not " + type.Name);
		}
	}
}
