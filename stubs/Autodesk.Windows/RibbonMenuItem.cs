// Stand-in for Autodesk.Windows, the ribbon library of the CAD host that loads ElteTo (not served by any
// package registry): plain ribbon items holding their properties, with only the members ElteTo and its host use.

using System.Windows.Input;

namespace Autodesk.Windows
{
    /// <summary>
    /// An item of a ribbon menu.
    /// </summary>
    public class RibbonMenuItem : RibbonItem
    {
        /// <summary>
        /// Command whose Execute the ribbon calls with this item on a click.
        /// </summary>
        public ICommand CommandHandler { get; set; }

        /// <summary>
        /// Index of the item's image in the menu's image list.
        /// </summary>
        public int ImageIndexNormal { get; set; }

        /// <summary>
        /// Width of the item.
        /// </summary>
        public double Width { get; set; }
    }
}
