using System;
using System.Diagnostics;
using System.IO;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Process information the framework does not give
	///</summary>
	public static class uProcessHelper
	{
		///<summary>
		///	Finds the process that started a process. The parent id is read from /proc/&lt;id&gt;/stat
		///	where the system has it.
		///</summary>
		///<param name="a_iProcessId">Id of the process</param>
		///<param name="a_bThrowOnError">false: null instead of an exception when the parent cannot be found</param>
		///<returns>The parent process or null when it is not known</returns>
		public static Process GetParentProcess ( int a_iProcessId, bool a_bThrowOnError )
		{
			try
			{
				string sStatFile = "/proc/" + a_iProcessId + "/stat";
				if ( !File.Exists ( sStatFile ) )
				{
					return null;
				}
				// "pid (name) state ppid ...": the name may hold spaces and brackets, so the fields
				// are counted from its last ')'.
				string sStat = File.ReadAllText ( sStatFile );
				string [] fields = sStat.Substring ( sStat.LastIndexOf ( ')' ) + 2 ).Split ( ' ' );
				return Process.GetProcessById ( int.Parse ( fields [ 1 ] ) );
			}
			catch ( Exception )
			{
				if ( a_bThrowOnError )
				{
					throw;
				}
				return null;
			}
		}
	}
}
