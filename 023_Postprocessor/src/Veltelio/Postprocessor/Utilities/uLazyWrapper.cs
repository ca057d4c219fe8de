using System;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	A value that is produced on first access and kept from then on
	///</summary>
	///<typeparam name="T">Type of the value</typeparam>
	public class uLazyWrapper<T> : Lazy<T>
	{
		///<summary>
		///	Constructor
		///</summary>
		///<param name="a_valueFactory">Produces the value on the first read of Value</param>
		public uLazyWrapper ( Func<T> a_valueFactory ) : base ( a_valueFactory )
		{
		}
	}
}
