using System;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	ApplicationException whose message may be built from a format and its values
	///</summary>
	public class uException : ApplicationException
	{
		///<summary>
		///	Constructor
		///</summary>
		///<param name="a_sMessage">The message</param>
		public uException ( string a_sMessage ) : base ( a_sMessage )
		{
		}

		///<summary>
		///	Constructor
		///</summary>
		///<param name="a_sFormat">Format of the message</param>
		///<param name="a_parameters">Values inserted into the format</param>
		public uException ( string a_sFormat, params object [] a_parameters ) : base ( String.Format ( a_sFormat, a_parameters ) )
		{
		}
	}
}
