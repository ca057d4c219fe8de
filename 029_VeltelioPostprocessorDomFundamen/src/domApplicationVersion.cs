using System.Linq;
using System.Reflection;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Fundamental {

	/// <summary>Part of application version root.AssemblyInfo
	/// This version should be defined by this string '[A-Za-z]+ \d+(\.*\d+)* build \d+'
	/// where \d+ is any number. This version will be used in formation of
	/// application name, editor tab header and defining an unique key to enlist application settings in system registry.
	/// </summary>
	public static class domApplicationVersion {
		/// <summary>Name of the product.</summary>
		public const string ProductName = "Manufacturing Post Processor Utility";

		/// <summary>Name of the company, creator of application.</summary>
		public const string CompanyName = "Autodesk";

		/// <summary>Name of the product release version.</summary>
		public const string VersionName = "2020";

		/// <summary>
		/// Defines release status
		/// self-released value is "no"
		/// not self-released value is "yes"
		/// Status is used for constructing FullyQualifiedVersionString.
		/// </summary>
		public const string PreRelease = "no";

		/// <summary>
		/// Both FullName and VersionRegistryName test Issue against this constant; since Issue
		/// returns it unchanged, those checks always take the first branch.
		/// </summary>
		internal const string s_sIssue = "CR";

		/// <summary> Major version component</summary>
		public const string Major="2020";

		/// <summary> Minor version component</summary>
		public const string Minor = "0";

		/// <summary> Hotfix version component </summary>
		public const string Hotfix = "2";

		/// <summary> Copyright notice </summary>
		public const string Copyright = "© Copyright 2019 Autodesk, Inc. All rights reserved.";


		/// <summary> Fully qualified version string  </summary>
		public static string FullyQualifiedVersionString {
			get {
				// Throws InvalidOperationException from First() when the executing assembly
				// carries no AssemblyProductAttribute.
				return ((AssemblyProductAttribute)(Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false).First())).Product;
			}
		}

		/// <summary>	Gets short name of the software </summary>
		public static string Name{
			get { return "Autodesk Manufacturing Post Processor Utility"; }
		}


		/// <summary>	Gets status of the release, Full "Beta" etc </summary>
		public static string Status{
			get { return "Full Release"; }
		}

		/// <summary> Issue number </summary>
		public static string Issue{
			get { return s_sIssue; }
		}

		/// <summary>	Gets full name of the software
		/// </summary>
		///
		/// <value>	The name of the full. </value>
		public static string FullName {
			get {
				// Issue returns s_sIssue itself, so this branch is always taken and the assembly
				// attributes are never read here.
				if (Issue.StartsWith(s_sIssue)) {
					return Name + " " + Major;
				} else {
					return FullyQualifiedVersionString.Replace(" " + Version, string.Empty);
				}
			}
		}

		/// <summary>	Gets version of the software </summary>
		public static string Version{
			get {
				return ((AssemblyInformationalVersionAttribute)(Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true).First())).InformationalVersion;
			}
		}


		/// <summary>	Key name which should be used to store post-processor settings in system registry.  </summary>
		public static string VersionRegistryName
		{
			get
			{
				// Always true for the same reason as in FullName, so the registry key ends in
				// Major rather than the informational version.
				if (Issue.StartsWith(s_sIssue))
				{
					return Major;
				}
				else
				{
					return Version;
				}
			}
		}

		/// <summary>
		/// Key in system registry to store post-processor settings.
		/// </summary>
		public static string VersionRegistryKey
		{
			get
			{
				// With the current constants this yields "SOFTWARE\Autodesk\Manufacturing Post
				// Processor Utility\2020".
				return "SOFTWARE\\" + CompanyName + "\\" + ProductName + "\\" + VersionRegistryName;
			}
		}

		/// <summary>
		/// Default key in system registry to store post-processor settings.
		/// </summary>
		public static string DefaultVersionRegistryKey
		{
			get
			{
				// Unlike VersionRegistryKey, this key carries no version segment and puts "Exec"
				// before the product name.
				return "SOFTWARE\\" + CompanyName + "\\" + "Exec\\" + ProductName;
			}
		}

		/// <summary>	Gets the version without build-number. </summary>
		public static string ShortVersion{
			get
			{
				return domApplicationVersion.Version.Substring(0, domApplicationVersion.Version.LastIndexOf('.'));
			}
		}

		/// <summary>	Gets string version of codebase.  </summary>
		public static string Codebase{
			get{return domApplicationVersion.Version.Split('.')[3];}
		}

		/// <summary>	Gets int version of codebase.  </summary>
		public static int CodebaseNumber{
			// Throws FormatException when the fourth field is not a plain integer, such as
			// "4-beta".
			get{return System.Convert.ToInt32(domApplicationVersion.Codebase);}
		}

		/// <summary>	Forms a build title->  start with name of software, then codebase and version,
		/// 	and finally is attached name of package or building block .
		/// </summary>
		/// <returns>	String is the formed version information of software with package name. </returns>
		/// <param name="a_sName">	The name. </param>
		public static string BuildTitle(string a_sName)
		{
			// Stays empty, so the title never gains a sub-version suffix.
			string l_sSubVersion = "";

			string l_sPackageName = " ";

			if (!string.IsNullOrEmpty(a_sName))
			{
				// With a_sName "Core" the result is Name + " Core " + "2020"; with null or empty
				// it is Name + " 2020".
				l_sPackageName += a_sName + " ";
			}
			return Name + l_sPackageName + Major + l_sSubVersion;
		}
	}
}
