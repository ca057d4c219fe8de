/*
 * Reads the character substitution table into the optfile as origin/replacement pairs, along with
 * the flag for removing international characters.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3035 : domOptfileReader3034
    {
        // Character substitution and remove international characters

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            // The list is cleared first, so the loaded entries replace any present ones instead of
            // being appended to them.
            m_optfile.CharacterSubstitutions.Clear();

            XmlElement node = SelectSingleNode(a_root, "pmp:configuration/pmp:config-substitution-table");

            foreach (XmlElement entryNode in SelectNodes(node, "pmp:substitution-entry"))
            {
                m_optfile.CharacterSubstitutions.Add(domFactory<domOptfileFactory>.Instance.CreateCharacterSubstitution(entryNode.GetAttribute("origin"), entryNode.GetAttribute("replacement")));
            }

            // Only the exact text "true" turns removal on.
            m_optfile.CharacterSubstitutions.RemoveInternationalCharacters = (node.GetAttribute("remove-international-characters") == "true");
        }
    }
}
