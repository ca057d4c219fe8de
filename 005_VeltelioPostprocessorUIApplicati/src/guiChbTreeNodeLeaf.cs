namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Node of a check-box explorer whose children are nodes of its own kind (guiIntegrityNodeLeaf,
    /// guiReportNodeLeaf).
    /// </summary>
    public abstract class guiChbTreeNodeLeaf<S, I> : guiChbTreeNodeBase<S, I>
    {
        protected guiChbTreeNodeLeaf(S a_setting)
            : base(a_setting)
        {
        }
    }
}
