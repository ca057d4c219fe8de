using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3027:
	///   *  Protection read from the header.
	///   *  Reads the runtime event values. Gets the initial default values from factory.
	/// </summary>
	public class domOptfileReader3029 : domOptfileReader3027
	{
		#region construction
		public domOptfileReader3029(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadMain
		///<summary>
		/// Load the optfile - main body
		///</summary>
		public override void LoadMain(IOptfileDataProvider a_dataProvider)
		{
			// The base body must load first so that m_rootElement and m_optfile are set before the
			// header is read for protection.
			base.LoadMain(a_dataProvider);
			LoadProtection(m_rootElement);
		}
		#endregion

		#region LoadConfigGeneral
		///<summary>
		/// Process the General Setup page Section.
		///</summary>
		public override void LoadConfigGeneral(XmlNode a_root)
		{
			base.LoadConfigGeneral(a_root);
			LoadConfigGeneralEvents(a_root);
		}
		#endregion

		protected virtual void LoadRuntimeEventValue(XmlElement a_node, domRunTimeEvent a_runtimeEvent)
		{
			string value = a_node.GetAttribute("value");
			if (value.Length == 1)
			{
				// A single character is taken as the numeric enum value; anything longer is parsed
				// by name, ignoring case.
				a_runtimeEvent.Level = domRunTimeEvent.ValueToWarningLevel((eRuntimeEventValue)Convert.ToInt32(value));
			}
			else
			{
				a_runtimeEvent.Level = domRunTimeEvent.ValueToWarningLevel(uEnum<eRuntimeEventValue>.Parse(value, true));
			}
		}

		/// <summary>
		/// Each pp-event id is mapped to a fixed runtime event key; events with no factory default
		/// are skipped.
		/// </summary>
		public virtual void LoadConfigGeneralEvents(XmlNode a_root)
		{
			domRunTimeEventList defaults = domFactory<domRunTimeEventFactory>.Instance.Prototypes;
			XmlElement root = SelectNode(a_root, "pmp:configuration/pmp:config-pp-events");
			foreach (XmlElement node in SelectNodes(root, "pmp:pp-event"))
			{
				// An unknown id leaves the key empty, which then only gets through if the factory
				// defaults hold an empty key.
				string key = string.Empty;
				switch (node.GetAttribute("id"))
				{
					case "PPE_1":
						key = "0096";
						break;
					case "PPE_2":
						key = "0059";
						break;
					case "PPE_3":
						key = "0106";
						break;
					case "PPE_4":
						key = "0107";
						break;
					case "PPE_5":
						key = "0125";
						break;
					case "PPE_6":
						key = "0641";
						break;
					case "PPE_7":
						key = "0642";
						break;
				}
				// An event already in the optfile keeps its object and only gets its level
				// overwritten; a new one starts as a clone of the factory prototype so the shared
				// prototypes are never changed.
				if (!m_optfile.RunTimeEvents.ContainsKey(key))
					//
					//Ignore anything that doesn't have a factory Default.
					//
					if (defaults.ContainsKey(key))
						m_optfile.RunTimeEvents.Add(defaults[key].Clone<domRunTimeEvent>());
					else
						//
						//Just loop so the processing below is skipped.
						//
						continue;
				LoadRuntimeEventValue(node, m_optfile.RunTimeEvents[key]);
			}
		}
		#region LoadProtection
		///<summary>
		/// Load the Protection data
		///</summary>
		///<param name="a_node"></param>
		public virtual void LoadProtection(XmlElement a_node)
		{
			XmlElement node = SelectNode(a_node, "pmp:header/pmp:protection");
			if (node != null)
			{
				m_optfile.Protection.Password = node.GetAttribute("password");
				// Only the exact lowercase text "true" switches the password check on; the
				// password is stored either way.
				m_optfile.Protection.NeedCheckPassword = node.GetAttribute("protected") == "true";
				if (m_optfile.Protection.NeedCheckPassword)
				{
					m_optfile.Protection.ProtectionMode = eProtectionMode.Password;
				}
			}
		}
		#endregion
	}
}
