/*
 * Extends block loading so each block also gets its Disabled flag. The flag is set only when the
 * disabled attribute reads exactly "true"; any other value, or none, leaves the block enabled.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3024 : domOptfileReader3023
    {
        // Added blocks Disabled wasn"t ticked off.

        #region Methods

        public override domBlock LoadSingleBlock(XmlElement a_node)
        {
            domBlock blkNew = base.LoadSingleBlock(a_node);

            blkNew.Disabled = ((a_node.GetAttribute("disabled") == "true") ? true : false);

            return blkNew;
        }

        #endregion
    }
}
