using System;
using System.ComponentModel;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Context menu of the items of a structure or command: the column-list menu and the item
  /// settings. Dependency, output next time, output to tape and workplane for output open one
  /// entry per value of their enum; that entry (its Tag the value) is the sender of the event.
  /// </summary>
  public class guiContextMenuOfBlockItemList : guiContextMenuOfColumnList
  {
    public event EventHandler Dependency;
    public event EventHandler OutputNextTime;
    public event EventHandler OutputToTape;
    public event EventHandler WorkplaneForOutput;
    public event EventHandler CommentSelection;
    public event EventHandler PositiveLink;
    public event EventHandler NegativeLink;
    public event EventHandler Unlink;
    public event EventHandler InsertText;

    public guiContextMenuOfBlockItemList()
    {
      Items.Add(new ToolStripSeparator());
      Items.Add(CreateItem(Strings.sInsertText, Resources.addText, (s, e) => Raise(InsertText, s, e)));
      Items.Add(CreateItem(Strings.sViewAsComment, null, (s, e) => Raise(CommentSelection, s, e)));
      Items.Add(CreateValuesItem(Strings.sDependencyAmp, typeof(eDependency), (s, e) => Raise(Dependency, s, e)));
      Items.Add(CreateValuesItem(Strings.sOutputNextAmp, typeof(eOutputNext), (s, e) => Raise(OutputNextTime, s, e)));
      Items.Add(CreateValuesItem(Strings.sOutputToTapeAmp, typeof(eOutputToTape), (s, e) => Raise(OutputToTape, s, e)));
      Items.Add(CreateValuesItem(Strings.sWorkplaneForOutputAmp, typeof(eCoordinateSystem), (s, e) => Raise(WorkplaneForOutput, s, e)));
      Items.Add(new ToolStripSeparator());
      Items.Add(CreateItem(Strings.sPositiveLink, null, (s, e) => Raise(PositiveLink, s, e)));
      Items.Add(CreateItem(Strings.sNegativeLink, null, (s, e) => Raise(NegativeLink, s, e)));
      Items.Add(CreateItem(Strings.sUnlink, null, (s, e) => Raise(Unlink, s, e)));
    }

    /// <summary>
    /// An item with one entry per enum value, named by the value's localised description.
    /// </summary>
    private static ToolStripMenuItem CreateValuesItem(string a_text, Type a_enum, EventHandler a_click)
    {
      ToolStripMenuItem l_item = CreateItem(a_text, null, null);
      foreach (object l_value in Enum.GetValues(a_enum))
      {
        DescriptionAttribute[] l_descriptions = (DescriptionAttribute[])a_enum.GetField(l_value.ToString())
          .GetCustomAttributes(typeof(DescriptionAttribute), false);
        ToolStripMenuItem l_valueItem = CreateItem(l_descriptions.Length > 0 ? l_descriptions[0].Description : l_value.ToString(), null, a_click);
        l_valueItem.Tag = l_value;
        l_item.DropDownItems.Add(l_valueItem);
      }
      return l_item;
    }
  }
}
