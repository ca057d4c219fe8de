using System;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Text formatting helpers
	///</summary>
	public static class uFormat
	{
		///<summary>
		///	Returns the text with every line end ("\r\n", "\r" or "\n") replaced by Environment.NewLine
		///</summary>
		///<param name="a_sText">The text</param>
		///<returns>The text with uniform line ends</returns>
		public static string NormalizeEOL ( this string a_sText )
		{
			return a_sText.Replace ( "\r\n", "\n" ).Replace ( '\r', '\n' ).Replace ( "\n", Environment.NewLine );
		}
	}
}
