// Stand-in for Autodesk.Windows, the ribbon library of the CAD host that loads ElteTo (not served by any
// package registry): plain ribbon items holding their properties, with only the members ElteTo and its host use.

namespace Autodesk.Windows
{
    /// <summary>
    /// An item of the ribbon.
    /// </summary>
    public class RibbonItem
    {
        public RibbonItem()
        {
            IsEnabled = true;
        }

        public string Id { get; set; }
        public string Text { get; set; }
        public bool IsEnabled { get; set; }
    }
}
