using Veltelio.Postprocessor.Dom.UILogic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Checkbox tree node for one report chapter. Its items pair the eReportSettings with the
    /// node's checked state.
    /// </summary>
    public class guiReportNodeLeaf : guiChbTreeNodeLeaf<eReportSettings, uilReportContextItem>
    {
        public guiReportNodeLeaf(eReportSettings a_setting)
            : base(a_setting)
        {
        }

        protected override uilReportContextItem CreateItem(eReportSettings a_setting, bool a_checked)
        {
            return new uilReportContextItem(a_setting, a_checked);
        }

        public override guiChbTreeNodeBase<eReportSettings, uilReportContextItem> AddLeafChild(eReportSettings a_setting)
        {
            return AddChild(new guiReportNodeLeaf(a_setting));
        }
    }
}
