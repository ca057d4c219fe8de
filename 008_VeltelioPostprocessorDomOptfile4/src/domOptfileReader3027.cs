/*
 * Attaches initialisation notes to group and parameter initial values once the inherited methods
 * have loaded those values. The notes are the text of a pmp:init-notes child element.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    // Init notes

    public class domOptfileReader3027 : domOptfileReader3026
    {
        public override void LoadGroupInitValue(string a_state, XmlElement a_node, domParameterValueBase a_value)
        {
            base.LoadGroupInitValue(a_state, a_node, a_value);

            a_value.InitialisationNotes = LoadInitNotes(a_node);
        }

        public override void LoadParameterInitValue(XmlElement a_node, domParameterValueBase a_value)
        {
            base.LoadParameterInitValue(a_node, a_value);
            a_value.InitialisationNotes = LoadInitNotes(a_node);
        }

        protected string LoadInitNotes(XmlElement a_node)
        {
            XmlElement notesNode = SelectSingleNode(a_node, "pmp:init-notes");

            // Without a notes element the notes become an empty string rather than null. With one,
            // InnerText supplies all of its text content.
            if (notesNode == null)
            {
                return (string.Empty);
            }

            return (notesNode.InnerText);
        }
    }
}
