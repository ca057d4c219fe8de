using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3035:
	///     * now load the initialisation type and order
	///     * configuration protection hides the initialisation page
	///</summary>
	public class domOptfileReader3038 : domOptfileReader3035
	{
		#region construction
		public domOptfileReader3038(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadGroupInitValue
		///<summary>
		/// Load the initialisation value of a group
		///</summary>
		public override void LoadGroupInitValue(string a_state, XmlElement a_node, domParameterValueBase a_value)
		{
			base.LoadGroupInitValue(a_state, a_node, a_value);
			// Type and order are only read for values the base marked as initialised; an empty
			// attribute makes Convert.ToInt32 throw.
			if (a_value.IsInitialised)
			{
				int initType = Convert.ToInt32(a_node.GetAttribute("initType"));
				// An initType of -1 is stored as 0 so the cast always gives a defined enum member
				// for it.
				if (initType == -1)
				{
					initType = 0;
				}
				a_value.InitialisationType = (eInitialisationType)initType;
				a_value.InitialisationOrder = Convert.ToInt32(a_node.GetAttribute("initOrder"));
			}
		}
		#endregion

		#region LoadParameterInitValue
		///<summary>
		/// Load the initialisation value of a parameter
		///</summary>
		public override void LoadParameterInitValue(XmlElement a_node, domParameterValueBase a_value)
		{
			base.LoadParameterInitValue(a_node, a_value);
			if (a_value.IsInitialised)
			{
				int initType = Convert.ToInt32(a_node.GetAttribute("initType"));
				if (initType == -1)
				{
					initType = 0;
				}
				a_value.InitialisationType = (eInitialisationType)initType;
				a_value.InitialisationOrder = Convert.ToInt32(a_node.GetAttribute("initOrder"));
			}
		}
		#endregion

		#region LoadProtection
		///<summary>
		/// Load the Protection data
		///</summary>
		///<param name="a_node"></param>
		public override void LoadProtection(XmlElement a_node)
		{
			// The base sets the password fields first; this only adds hiding of the Initialisation
			// page.
			base.LoadProtection(a_node);
			XmlElement node = SelectNode(a_node, "pmp:header/pmp:protection");
			if (node != null && node.GetAttribute("configurationProtected") == "true")
			{
				m_optfile.SettingPages[eSettings.Initialisation].Displayed = false;
			}
		}
		#endregion
	}
}
