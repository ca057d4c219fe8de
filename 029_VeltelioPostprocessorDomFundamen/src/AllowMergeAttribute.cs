using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Indicates whether the target object merger is allowed or not.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
	public class AllowMergeAttribute : Attribute
	{
	}
}
