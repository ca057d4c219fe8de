using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A parameter whose value is an axis map (a group of axis parameters) in the item property grids.
    /// </summary>
    public class guiProxyOfParametersGroup : guiProxyOfParameters
    {
        public guiProxyOfParametersGroup(domParameterBase a_item, guiPropertyGrid a_parent, bool a_bAsReference)
            : base(a_item, a_parent, a_bAsReference)
        {
        }
    }
}
