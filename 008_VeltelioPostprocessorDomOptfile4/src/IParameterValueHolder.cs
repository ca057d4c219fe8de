/*
 * Holds a settable Value typed as object, together with its holder type and a null flag.
 */
using System;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IParameterValueHolder
	{
		bool IsNull { get; }
		eParameterValueHolderType Type { get; }
		object Value { get; set; }
	}
}
