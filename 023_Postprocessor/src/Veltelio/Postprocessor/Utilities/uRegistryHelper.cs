using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Reads the processor versions registered on this machine
	///	(HKLM\SOFTWARE\&lt;company&gt;\&lt;product&gt;\&lt;version&gt;, written by the console on registration)
	///</summary>
	public class uRegistryHelper
	{
		///<summary>
		///	A registered processor version
		///</summary>
		public class uVersionInfo
		{
			///<summary>Version, "major.minor.hotfix"</summary>
			public string Version { get; set; }

			///<summary>Folder of the processor's executable</summary>
			public string Path { get; set; }

			///<summary>Platform of the processor</summary>
			public ePlatformName Platform { get; set; }
		}

		///<summary>
		///	Lists the registered versions; empty when none is registered
		///</summary>
		public IEnumerable<uVersionInfo> GetVersionsInfo ()
		{
			List<uVersionInfo> versions = new List<uVersionInfo> ();
			using ( RegistryKey product = Registry.LocalMachine.OpenSubKey ( "SOFTWARE\\" + global::Utilities.CompileSwitches.CompanyName + "\\" + global::Utilities.CompileSwitches.ProductName ) )
			{
				if ( product == null )
				{
					return versions;
				}
				foreach ( string sName in product.GetSubKeyNames () )
				{
					using ( RegistryKey version = product.OpenSubKey ( sName ) )
					{
						string sVersion = version.GetValue ( "Version" ) as string;
						string sExecutable = version.GetValue ( "ExecutablePath" ) as string;
						if ( sVersion == null || sExecutable == null )
						{
							continue;
						}
						// A process sees the registry view of its own bitness, so the versions found
						// were registered by processors of that bitness.
						versions.Add ( new uVersionInfo
						{
							Version = sVersion,
							Path = System.IO.Path.GetDirectoryName ( sExecutable ),
							Platform = Environment.Is64BitProcess ? ePlatformName.amd64 : ePlatformName.x86
						} );
					}
				}
			}
			return versions;
		}
	}
}
