using System.Collections.Generic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The texts a combobox property of a proxy offers (filled by the proxy, shown by
    /// guiEditingComboboxEditor).
    /// </summary>
    public class guiProxyComboValues : List<string>
    {
    }
}
