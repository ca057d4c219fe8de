/*
 * Table attach point: it adds nothing to the inherited origin and differs from the head point only
 * by cloning to its own type and visiting through VisitAttachPointTable.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary> Local Table coordinate system
    /// </summary>
    public class domAttachPointTable : domAttachPointBase
    {
        #region domElement members

        public override object Clone()
        {
            return base.Clone<domAttachPointTable>();
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            a_visitor.VisitAttachPointTable(this);
        }
        #endregion
    }
}
