// Stand-in for Autodesk.Windows, the ribbon library of the CAD host that loads ElteTo (not served by any
// package registry): plain ribbon items holding their properties, with only the members ElteTo and its host use.

using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// Items of a ribbon button or menu, in order.
    /// </summary>
    public class RibbonItemCollection : Collection<RibbonItem>
    {
    }
}
