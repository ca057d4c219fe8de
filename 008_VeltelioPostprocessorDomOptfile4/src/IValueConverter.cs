/*
 * Converts an object to a value of the kind named by ValueType.
 */
using System;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IValueConverter
	{
		eValueType ValueType { get; }

		object ConvertTo(object a_val);
	}
}
