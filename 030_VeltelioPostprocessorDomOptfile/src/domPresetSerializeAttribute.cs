/*
 * Attribute that tags a member with a serialize option from the preset converter, fixed when the
 * attribute is applied and exposed as a read-only field.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    //////////////////////////////////////////////////////////
    #region Attributes.
    //////////////////////////////////////////////////////////

    public class domPresetSerializeAttribute : Attribute {
        public readonly domOptfilePresetConverter.eSerializeOption
                                    SerializeOption;
        
        public domPresetSerializeAttribute (
            domOptfilePresetConverter.eSerializeOption a_option)
        {
            SerializeOption = a_option;
            return;
        }
    }
    #endregion

}
