/*
 * Attaches initialisation notes to both group-state and plain parameter initial values, after the
 * base reader has loaded each value.
 */
using System;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3027 : domOptfileReader3026
    {
        public domOptfileReader3027(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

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

        /// <summary>
        /// The notes are the inner text of the pmp:init-notes child; a missing child gives an empty
        /// string rather than null, so InitialisationNotes is always set to a string.
        /// </summary>
        protected virtual string LoadInitNotes(XmlElement a_node)
        {
            XmlElement node = SelectNode(a_node, "pmp:init-notes");

            if(node == null)
            {
                return string.Empty;
            }

            return node.InnerText;
        }
    }
}
