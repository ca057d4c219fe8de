/*
 * Contract for a parameter that exposes its category, type flags, format, prefix and postfix text,
 * and a domParameterValueBase value. CreateBlockList returns a domBlockList for it.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IParameter
	{
		eParameterCategory Category { get; }

		domBlockList CreateBlockList();

		string Description { get; set; }

		domFormat Format { get; set; }

		eTableUsage TableUsage { get; }

		bool IsAxis { get; }
		bool IsCoordinate { get; }
		bool IsGeneric { get; }
		bool IsInitialised { get; }
		/// <summary>
		/// IsReadOnly is the only flag here with a setter.
		/// </summary>
		bool IsReadOnly { get; set; }
		bool IsUser { get; }

		domParameterValueBase ParameterValue { get; set; }

		string Postfix { get; set; }
		string Prefix { get; set; }

		eValueType ValueType { get; }

		eParameterType Type { get; }
	}
}
