/*
 * A checkbox tree leaf for one integrity check setting. The overrides call the static factories,
 * so items the base creates are uilCheckContextItem pairs of setting and checked state, and
 * children added by setting are again leaves of this type.
 */
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.UILogic;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiIntegrityNodeLeaf : guiChbTreeNodeLeaf<eCheckSettings, uilCheckContextItem>
  {
    public guiIntegrityNodeLeaf(eCheckSettings a_setting) 
    :base(a_setting)
    {
    }

    public static uilCheckContextItem CreateContextItem(eCheckSettings a_setting, bool a_checked)
    {
      return new uilCheckContextItem(a_setting, a_checked);
    }

    public static guiChbTreeNodeBase<eCheckSettings, uilCheckContextItem> CreateNodeLeaf
      (eCheckSettings a_setting)
    {
      return new guiIntegrityNodeLeaf(a_setting);
    }

    protected override uilCheckContextItem CreateItem(eCheckSettings a_setting, bool a_checked)
    {
      return CreateContextItem(a_setting,a_checked);
    }

    /// <summary>
    /// Returns whatever AddChild returns for the new leaf.
    /// </summary>
    public override guiChbTreeNodeBase<eCheckSettings, uilCheckContextItem> AddLeafChild(eCheckSettings a_setting)
    {
      return AddChild(CreateNodeLeaf(a_setting));
    }
  }
}
