/*
 * Ordered list of the axes of one kinematic chain. Accept walks each axis in list order between
 * VisitStart and VisitEnd, Clone copies the list through domCloner, and a string indexer finds or
 * replaces an axis by its Name.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
	/// <summary> Array of the axes
    /// </summary>
    public class domAxisList : domArrayElementList<
        domAxisBase, IKinematicsVisitor>
    {
        #region domElement members

        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            // If VisitStart returns false, no axis is visited and VisitEnd is not called.
            if (a_visitor.VisitStart(this))
            {
                foreach (var axis in this)
                    axis.Accept(a_visitor);

                a_visitor.VisitEnd(this);
            }
        }

        #endregion

        public override object Clone()
        {
            return domCloner.CloneArrayList<domAxisList, domAxisBase>(this);
        }

        /// <summary>
        /// Set or return axis by its name
        /// </summary>
        /// <param name="a_name">Axis name (not its type)</param>
        /// <returns>Axis</returns>
        public domAxisBase this[string a_name]
        {
            get
            {
                return this.Find(a_axis => a_axis.Name == a_name);
            }
            set
            {
                // Setting a name that no axis has changes nothing; otherwise the new axis goes
                // into the Position slot of the found axis, replacing it.
                var axis = this.Find(a_axis => a_axis.Name == a_name);
                if (axis != null)
                    this[axis.Position] = value;
            }
        }
    }
}
