/*
 * Reads the disabled flag of main blocks on top of the 3023 reader: a block is disabled only when
 * its disabled attribute is exactly "true", and a null block from the base load is returned
 * untouched.
 */
using System;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;

using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3024 : domOptfileReader3023
    {
        public domOptfileReader3024(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        public override domBlock LoadBlockMain(XmlElement a_node, domBlockList a_blockList)
        {
            domBlock block = base.LoadBlockMain(a_node, a_blockList);

            if(block != null)
            {
                block.Disabled = a_node.GetAttribute("disabled") == "true";
            }

            return block;
        }
    }
}
