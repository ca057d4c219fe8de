/*
 * Lists spline output modes for COM with texts. Linearisation is 0 and the default, Polynomial is
 * 1 and BiSpline is 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;

	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("7B7C98A3-54F9-456a-9BC4-1D3F239974C4")]
	public enum eSplineMode
	{
		[PlainTextDefinition("linearisation"), DescriptionLocalised( "s71133163" )]
		Linearisation = 0,
		[PlainTextDefinition("polynomial"), DescriptionLocalised( "s71133177" )]
		Polynomial,
		[PlainTextDefinition("bispline"), DescriptionLocalised( "s71133128" )]
		BiSpline
	}
}
