using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Attribute that marks property to identify it as fundamental comarable. For other conditions other overloads of Compare should be used.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple=false)]
	public sealed class ComparableTestAttribute : Attribute
	{
	}
}
