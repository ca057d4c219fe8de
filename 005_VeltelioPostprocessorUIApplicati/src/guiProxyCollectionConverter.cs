using System.ComponentModel;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A text property that offers a fixed list of texts; subclasses give the list
    /// (GetStandardValues).
    /// </summary>
    public class guiProxyCollectionConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext a_context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext a_context)
        {
            return true;
        }
    }
}
