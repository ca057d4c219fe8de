/*
 * Adds the optional outputToTape setting to nested command items and text items after the
 * inherited methods create them.
 */
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3026 : domOptfileReader3024
    {
        // outputToTape Inside nested functions

        public override domBlockItemNestedCommand CreateBlockItemNestedCommand(XmlElement a_node, string a_id)
        {
            domBlockItemNestedCommand commandNew = base.CreateBlockItemNestedCommand(a_node, a_id);
            string value = a_node.GetAttribute("outputToTape");

            // An absent attribute (empty string) keeps whatever OutputToTape the base created. A
            // present value must be an integer, which is cast to eOutputToTape.
            if (value != string.Empty)
            {
                commandNew.OutputToTape = (eOutputToTape)System.Convert.ToInt32(value);
            }

            return commandNew;
        }

        public override domBlockItemText CreateBlockItemText(XmlElement a_node)
        {
            domBlockItemText newItemText = base.CreateBlockItemText(a_node);
            string value = a_node.GetAttribute("outputToTape");

            // Same rule as for nested commands: only a present attribute overrides the value.
            if (value != string.Empty)
            {
                newItemText.OutputToTape = (eOutputToTape)System.Convert.ToInt32(value);
            }

            return newItemText;
        }
    }
}
