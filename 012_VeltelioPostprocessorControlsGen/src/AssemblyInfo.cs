using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using Utilities;

[assembly: AssemblyCompany(CompileSwitches.CompanyName)]
[assembly: AssemblyProduct(CompileSwitches.ProductName)]
[assembly: AssemblyCopyright(CompileSwitches.CopyrightMessage)]
[assembly: ComVisible(false)]
[assembly: NeutralResourcesLanguage("en-GB")]

[assembly: AssemblyVersion("1.0.5109.0")]
[assembly: AssemblyFileVersion("1.0.5109.0")]
