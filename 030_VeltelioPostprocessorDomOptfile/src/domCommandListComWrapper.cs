/*
 * Exposes a read-only command list to COM under a fixed GUID, with ICommandListRO as the default
 * interface; Count, ContainsKey and Get each forward straight to the list given at construction.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Optfile;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[ComVisible(true),
	ClassInterface(ClassInterfaceType.None),
	ComDefaultInterface(typeof(ICommandListRO)),
	GuidAttribute("0DBC9A41-3711-4808-AA4A-94E13C7FED14")]
	public	class	domCommandListComWrapper
		: ICommandListRO
	{
		#region Object attributes

		private ICommandListRO	m_list;

		#endregion

		#region Object constructor

		public	domCommandListComWrapper(ICommandListRO	a_list)
		{
			// The list is stored without a check, so a null list only fails when a member is first
			// used.
			m_list = a_list;
		}
		#endregion

		#region Object properties
		public	int	Count
		{
			get
			{
				return	m_list.Count;
			}
		}
		#endregion

		#region Object methods

		public	bool	ContainsKey(string	key)
		{
			return m_list.ContainsKey(key);
		}
		
		public	ICommandRO	Get(string	key)
		{
			return	m_list.Get(key);
		}
		#endregion
	}
}
