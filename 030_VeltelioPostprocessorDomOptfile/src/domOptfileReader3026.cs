/*
 * Reads the outputToTape attribute for nested command items and text items on top of the 3024
 * reader. When the attribute is absent or empty the base values stay; otherwise it must parse as
 * an integer.
 */
using System;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3026 : domOptfileReader3024
    {
        public domOptfileReader3026(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        public override domBlockNestedCommand CreateBlockItemNestedCommand(XmlElement a_node, string a_sIdOld, string a_sIdNew)
        {
            domBlockNestedCommand item = base.CreateBlockItemNestedCommand(a_node, a_sIdOld, a_sIdNew);

            if(item == null)
            {
                return item;
            }

            string sOutputToTape = a_node.GetAttribute("outputToTape");
            
            if(!string.IsNullOrEmpty(sOutputToTape))
            {
                // A value of 0 disables the nested command; any other integer enables it.
                item.Disabled = Convert.ToInt32(sOutputToTape) == 0;
            }

            return item;
        }

        public override domBlockItemText CreateBlockItemText(XmlElement a_node)
        {
            domBlockItemText item = base.CreateBlockItemText(a_node);

            string sOutputToTape = a_node.GetAttribute("outputToTape");
            
            if(!string.IsNullOrEmpty(sOutputToTape))
            {
                // For text items the integer is cast straight to the output-to-tape mode.
                item.OutputToTape = (eOutputToTape)Convert.ToInt32(sOutputToTape);
            }

            return item;
        }
    }
}
