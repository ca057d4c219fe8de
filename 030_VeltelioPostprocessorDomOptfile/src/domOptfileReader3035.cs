using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3034:
	///     * now load the character substitution table
	///</summary>
	public class domOptfileReader3035 : domOptfileReader3034
	{
		#region construction
		public domOptfileReader3035(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigGeneral
		///<summary>
		/// Process the General Setup page Section.
		///</summary>
		public override void LoadConfigGeneral(XmlNode a_root)
		{
			base.LoadConfigGeneral(a_root);
			// The list is cleared first so that reading twice into the same optfile does not
			// duplicate entries.
			m_optfile.CharacterSubstitutions.Clear();
			XmlElement table = SelectNode(a_root, "pmp:configuration/pmp:config-substitution-table");
			foreach (XmlElement entry in SelectNodes(table, "pmp:substitution-entry"))
			{
				m_optfile.CharacterSubstitutions.Add(domFactory<domOptfileFactory>.Instance.CreateCharacterSubstitution(entry.GetAttribute("origin"), entry.GetAttribute("replacement")));
			}
			// Only the exact text "true" turns the removal on; a missing table makes this line
			// throw.
			m_optfile.CharacterSubstitutions.RemoveInternationalCharacters = table.GetAttribute("remove-international-characters") == "true";
		}
		#endregion
	}
}
