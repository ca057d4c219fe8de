using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
	/// <summary> Array of the axes
    /// </summary>
    public class domAxisList : domArrayElementList<
        domAxisBase, IKinematicsVisitor>, IKinematicsElementArrayListRO
    {
        #region domElement members

        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            Accept(a_visitor, false);
        }

        /// <summary>
        /// Visits the axes in list order, or from the last to the first when a_bReverse is set.
        /// </summary>
        internal void Accept(IKinematicsVisitor a_visitor, bool a_bReverse)
        {
            if (a_visitor.VisitAxisListStart(this))
            {
                for (int i = 0; i < Count; ++i)
                    this[a_bReverse ? Count - 1 - i : i].Accept(a_visitor);

                a_visitor.VisitAxisListEnd(this);
            }
        }

        #endregion

        public override object Clone()
        {
            return domCloner.CloneArrayList<domAxisList, domAxisBase>(this);
        }

        public object Get(int a_index)
        {
            return this[a_index];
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
                // Returns the first axis with a matching name, or null when no axis matches.
                return this.Find(a_axis => a_axis.Name == a_name);
            }
            set
            {
                // Assigning by a name that no axis has does nothing: the new axis is not added.
                var axis = this.Find(a_axis => a_axis.Name == a_name);
                if (axis != null)
                    this[axis.Position] = value;
            }
        }
    }
}
