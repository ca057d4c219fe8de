/*
 * Holds one domSettingPage for each eSettings value; each page is created in the constructor with
 * this list as its parent. Pages can be looked up by key, or callers can list the keys whose pages
 * are displayed. Notifications this list receives are passed on to its own parent optfile through
 * domNotifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.CommonResources;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class	domSettingPageList : domChild<domOptfile>, INotifier
	{
		public domSettingPageList()
		{
			foreach (object o in Enum.GetValues(typeof(eSettings)))
			{
				var	setId	= (eSettings)o;
				var	setInfo	= new domSettingPage(setId);
				setInfo.Parent	= this;
				m_mapList.Add(setId, setInfo);
			}
		}
		
		public domSettingPage	this[eSettings a_key]
		{
			get
			{
				return this.m_mapList[a_key];
			}
		}
		// Returns collection of sets which are displayed
		public IEnumerable<eSettings>	DisplayedSettings
		{
			get
			{
				// Evaluated lazily, so each enumeration reflects the Displayed flags at that
				// moment.
				return m_mapList.Where(o => o.Value.Displayed).Select(o => o.Key);
			}
		}
		
		
		private	Dictionary<eSettings, domSettingPage>	m_mapList	= new Dictionary<eSettings,domSettingPage>();
		
		
		#region INotifier Members

		public void Notify(INotification a_notification)
		{
			domNotifier.NotifyAddressee(this.m_Parent, a_notification);
		}

		#endregion
	}
}
