using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Defines the possible questions
	/// </summary>
	[ComVisible(true)]
	[Guid("32A9E3FB-250E-401a-AC80-C380E5660C96")]
	public enum eQuestion
	{
		/// <summary>
		/// Values are implicit from 0, so reordering changes what COM callers receive.
		/// </summary>
		AmbiguousUnits,
		Anything,
		XmlScriptUsage
	}
}
