using System;

using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Class that provides a localised version of ApplicationException
	///</summary>
	public class uExceptionLocalised : ApplicationException
	{
		///<summary>
		///	Constructor
		///</summary>
		///<param name="a_sMessage">The message to output identfied by a key in the resource file for translations</param>
		///<param name="a_parameters">Optional parameters that will be inserted into the message</param>
		public uExceptionLocalised ( string a_sMessage, params string [] a_parameters ) : base ( Format ( a_sMessage, a_parameters ) )
		{
		}
		/// <summary>
		/// Builds the exception text before the base constructor runs: a_sMessage is a resource
		/// key, not the text itself.
		/// </summary>
		private static string Format ( string a_sMessage, params string [] a_parameters )
		{
			// With no values, the resource text is returned as is, so braces in it are never
			// treated as format placeholders.
			if ( a_parameters.Length == 0 )
			{
				return Strings.ResourceManager.GetString ( a_sMessage );
			}
			else
			{
				// Values fill {0}, {1} and so on in order; a placeholder past the supplied count
				// throws FormatException.
				return String.Format ( Strings.ResourceManager.GetString ( a_sMessage ), a_parameters );
			}
		}
	}
}
