using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary>
    /// Geometry elements that belong to no axis. It is a separate type so the visitor can write it
    /// as its own machine_part instead of a model_list inside an axis.
    /// </summary>
    public class domStaticElementList : domGeometryElementList
    {
        public override void Accept(IKinematicsVisitor a_visitor)
        {
            if (a_visitor.VisitStaticElementListStart(this))
            {
                foreach (domGeometryElement el in this)
                {
                    el.Accept(a_visitor);
                }
                a_visitor.VisitStaticElementListEnd(this);
            }
        }

        public override object Clone()
        {
            return domCloner.CloneArrayList<domStaticElementList, domGeometryElement>(this);
        }
    }
}
