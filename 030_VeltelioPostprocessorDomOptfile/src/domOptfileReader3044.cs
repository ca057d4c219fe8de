using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3043:
	///     * now load the inverse time feedrate settings with the feedrates
	///     * the constant surface speed has its own attribute
	///</summary>
	public class domOptfileReader3044 : domOptfileReader3043
	{
		#region construction
		public domOptfileReader3044(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigGeneral
		///<summary>
		/// Process the General Setup page Section. Convert.ToBoolean accepts only "true" or "false"
		/// in any case; anything else throws.
		///</summary>
		public override void LoadConfigGeneral(XmlNode a_root)
		{
			base.LoadConfigGeneral(a_root);
			XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-feedrates");
			m_optfile.General.FeedrateMaxInverseTime = ParseDouble(node.GetAttribute("maxInverseTime"));
			m_optfile.General.FeedrateRestrictiveCoeff = ParseDouble(node.GetAttribute("restrictiveCoefficient"));
			m_optfile.General.FeedrateUseAdvInverseTime = Convert.ToBoolean(node.GetAttribute("useAdvInverseTime"));
		}

		///<summary>
		/// The inverse time settings are read with the feedrates, so the multiaxis feedrate ones of
		/// the older format are not read.
		///</summary>
		public override void PostLoadConfigGeneral(XmlNode a_root)
		{
		}
		#endregion

		#region LoadConfigMultiaxis
		///<summary>
		/// The constant surface speed is read in LoadConfigMultiaxis instead.
		///</summary>
		public override bool PreLoadConfigMultiaxis(XmlNode a_root)
		{
			return true;
		}

		///<summary>
		/// Process the Multiaxis Section. A missing useConstantSurfaceSpeed throws in
		/// Convert.ToBoolean.
		///</summary>
		public override bool LoadConfigMultiaxis(XmlNode a_root)
		{
			if (!base.LoadConfigMultiaxis(a_root))
			{
				return false;
			}
			XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");
			m_optfile.Multiaxis.UseConstantSurfaceSpeed = Convert.ToBoolean(node.GetAttribute("useConstantSurfaceSpeed"));
			return true;
		}
		#endregion

		#region InitializeFeedModeParameter
		///<summary>
		/// The feed mode is no longer initialised from the multiaxis feedrate calculation.
		///</summary>
		public override void InitializeFeedModeParameter(XmlNode a_root)
		{
		}
		#endregion
	}
}
