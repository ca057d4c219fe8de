/*
 * Gives COM clients a read-only parameter list. Get wraps each parameter it looks up in a new
 * domParameterComWrapper.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IParameterListRO ) )]
    [Guid( "E5C45712-D442-4ec8-9A91-A0BD4E84B14A" )]
	public class domParameterListComWrapper : IParameterListRO
	{		
		public domParameterListComWrapper( IParameterListRO a_list )
		{
			// The as cast turns any IParameterListRO that is not a domParameterList into null, and
			// every member then throws.
			m_list = a_list as domParameterList;
		}
		#region IParameterListRO Members
		public int Count
		{
			get { return m_list.Count; }
		}

		public IParameterRO Get( string key )
		{
			// Each call builds a new wrapper around the parameter found under the key.
			return new domParameterComWrapper( m_list[ key ] );
		}

		public bool ContainsKey( string key )
		{
			return m_list.ContainsKey( key );
		}
		#endregion
		
		private domParameterList m_list;
	}
}
