/*
 * Exposes a read-only debug tooltip list to COM under a fixed GUID, with IDebugTooltipListRO as
 * the default interface. The count, the integer-id indexer and both enumerators forward to the
 * list given at construction.
 */
#region Using directives

using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[ComVisible(true),
	ClassInterface(ClassInterfaceType.None),
	ComDefaultInterface(typeof(IDebugTooltipListRO)),
	GuidAttribute("86C566A6-C7B3-4B0F-82AB-B3C2B8283397")]
	public	class	domDebugTooltipListComWrapper
		: IDebugTooltipListRO
	{
		#region Object attributes

		private IDebugTooltipListRO	m_obj;

		#endregion

		#region Object constructor

		public domDebugTooltipListComWrapper(IDebugTooltipListRO a_obj)
		{
			m_obj = a_obj;
		}
		#endregion

		#region IDebugTooltipListRO members
		public	int	Count
		{
			get
			{
				return	m_obj.Count;
			}
		}

		public	IDebugTooltipRO	this[int a_id]
		{
			get
			{
				return	m_obj[a_id];
			}
		}
		#endregion

		#region IEnumerable<string> members

		public	IEnumerator<string>	GetEnumerator()
		{
			return	m_obj.GetEnumerator();
		}
		
		/// <summary>
		/// The non-generic enumerator returns the same string enumerator as the generic one, so
		/// both walks yield the same items.
		/// </summary>
		IEnumerator	IEnumerable.GetEnumerator()
		{
			return	m_obj.GetEnumerator();
		}
		#endregion
	}
}
