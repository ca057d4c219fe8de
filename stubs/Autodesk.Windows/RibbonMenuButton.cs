// Stand-in for Autodesk.Windows, the ribbon library of the CAD host that loads ElteTo (not served by any
// package registry): plain ribbon items holding their properties, with only the members ElteTo and its host use.

namespace Autodesk.Windows
{
    /// <summary>
    /// A ribbon button that opens a menu of items.
    /// </summary>
    public class RibbonMenuButton : RibbonItem
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items
        {
            get { return m_items; }
        }
    }
}
