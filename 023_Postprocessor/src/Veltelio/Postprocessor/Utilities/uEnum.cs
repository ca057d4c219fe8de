using System;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Typed access to System.Enum for enumerations read as text (option file XML)
	///</summary>
	///<typeparam name="T">The enumeration type</typeparam>
	public static class uEnum<T>
	{
		///<summary>
		///	Converts the name or number of one or more enumerated constants (flags as "A, B") to T
		///</summary>
		///<param name="a_value">The text to convert</param>
		///<param name="ignoreCase">true to ignore case</param>
		///<returns>The enumerated value</returns>
		public static T Parse ( string a_value, bool ignoreCase )
		{
			return ( T ) Enum.Parse ( typeof ( T ), a_value, ignoreCase );
		}
	}
}
