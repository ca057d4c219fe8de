namespace Utilities
{
	///<summary>
	///	Names the assemblies put into their AssemblyInfo and under which per-user settings are kept.
	///	The values are those of Veltelio.Postprocessor.Dom.Fundamental.domApplicationVersion.
	///</summary>
	public static class CompileSwitches
	{
		///<summary>Name of the company, creator of application</summary>
		public const string CompanyName = "Autodesk";

		///<summary>Name of the product</summary>
		public const string ProductName = "Manufacturing Post Processor Utility";

		///<summary>Copyright notice</summary>
		public const string CopyrightMessage = "© Copyright 2019 Autodesk, Inc. All rights reserved.";
	}
}
