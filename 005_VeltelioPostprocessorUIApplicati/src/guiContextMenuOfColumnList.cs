/*
 * Builds a right-click menu whose items do no work themselves: each item's Click forwards to one
 * public event through Raise, with the clicked item as sender. The owning view subscribes to the
 * events it supports, so the menu holds no view logic. Derived menus add their own items with the
 * protected CreateItem and Raise helpers. Clicking an item whose event has no subscriber does
 * nothing.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Context menu of a block list view: each item raises its event, the view handles it.
  /// </summary>
  public class guiContextMenuOfColumnList : ContextMenuStrip
  {
    public event EventHandler Delete;
    public event EventHandler Cut;
    public event EventHandler Copy;
    public event EventHandler Paste;
    public event EventHandler SelectAll;
    public event EventHandler GoToInitialisation;
    public event EventHandler OpenFormat;
    public event EventHandler ShowProperties;
    public event EventHandler ShowRefProperties;
    public event EventHandler FindAllReferences;

    public guiContextMenuOfColumnList()
    {
      // Each lambda reads its event when clicked, not when built, so handlers added after
      // construction are still reached.
      Items.Add(CreateItem(Strings.sCut, Resources.imgCut, (s, e) => Raise(Cut, s, e)));
      Items.Add(CreateItem(Strings.sCopy, Resources.imgCopy, (s, e) => Raise(Copy, s, e)));
      Items.Add(CreateItem(Strings.sPaste, Resources.imgPaste, (s, e) => Raise(Paste, s, e)));
      Items.Add(CreateItem(Strings.sDelete, Resources.toolDelete, (s, e) => Raise(Delete, s, e)));
      Items.Add(CreateItem(Strings.sSelectAll, null, (s, e) => Raise(SelectAll, s, e)));
      Items.Add(new ToolStripSeparator());
      Items.Add(CreateItem(Strings.sGoToInitialisation, null, (s, e) => Raise(GoToInitialisation, s, e)));
      Items.Add(CreateItem(Strings.sFormat, Resources.formatNode, (s, e) => Raise(OpenFormat, s, e)));
      Items.Add(CreateItem(Strings.sFindAllReferences, Resources.imgFind, (s, e) => Raise(FindAllReferences, s, e)));
      Items.Add(new ToolStripSeparator());
      Items.Add(CreateItem(Strings.sBlockProperties, null, (s, e) => Raise(ShowProperties, s, e)));
      Items.Add(CreateItem(Strings.sProperties, null, (s, e) => Raise(ShowRefProperties, s, e)));
    }

    /// <summary>
    /// A null image gives a text-only item. A null handler leaves Click unset, which a derived menu
    /// uses for submenu parents.
    /// </summary>
    protected static ToolStripMenuItem CreateItem(string a_text, System.Drawing.Image a_image, EventHandler a_click)
    {
      ToolStripMenuItem l_item = new ToolStripMenuItem(a_text, a_image);
      if (a_click != null)
      {
        l_item.Click += a_click;
      }
      return l_item;
    }

    /// <summary>
    /// The sender passed on is the clicked menu item, not the menu, so handlers can read its Tag.
    /// </summary>
    protected void Raise(EventHandler a_event, object a_sender, EventArgs a_args)
    {
      if (a_event != null)
      {
        a_event(a_sender, a_args);
      }
    }
  }
}
