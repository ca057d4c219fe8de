/*
 * Converts an object value; ValueType reports the converter's eValueType.
 */
using System;


namespace Veltelio.Postprocessor.Dom.Optfile
{
    public interface IValueConverter
    {
        object ConvertTo( object a_val );

		eValueType ValueType { get; }
	}
}
