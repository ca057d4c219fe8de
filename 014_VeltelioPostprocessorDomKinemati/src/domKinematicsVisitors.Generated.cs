/*
 * Default visitor for the kinematics tree, with one override point per element type. Container
 * types (the root, the static element list, the shape list, the axis list, both axes and both
 * chains) get a VisitStart/VisitEnd pair, and leaf types (shapes and both attach points) get a
 * single Visit. A subclass overrides only the members for the types it handles, and the Accept
 * methods of the elements decide the order of the walk.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
    /// <summary>
    /// Base class for visitors to dom.Kinematics
    /// </summary>
    public abstract class domKinematicsVisitorBase : IKinematicsVisitor
    {
        #region domKinematics
        /// <summary>
        /// Every VisitStart here returns false, so the element does not go on to its children. A
        /// subclass must override the method and return true for any level whose children it needs.
        /// </summary>
        public virtual bool VisitStart( domKinematics a_obj)
        {
            return false;
        }
        /// <summary>
        /// Called by domKinematics.Accept only after VisitStart returned true and the static
        /// elements, table and head have been visited.
        /// </summary>
        public virtual void VisitEnd( domKinematics a_obj) { }
        #endregion

        #region domStaticElementList
        public virtual bool VisitStart( domStaticElementList a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domStaticElementList a_obj) { }
        #endregion

        #region domShapeList
        public virtual bool VisitStart( domShapeList a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domShapeList a_obj) { }
        #endregion

        #region domShape
        /// <summary>
        /// A leaf Visit is reached only if the VisitStart overrides of all enclosing containers
        /// return true, so overriding Visit alone is not enough to see shapes.
        /// </summary>
        public virtual void Visit( domShape a_obj) { }
        #endregion

        #region domAxisList
        public virtual bool VisitStart( domAxisList a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domAxisList a_obj) { }
        #endregion

        #region domAxisRotary
        public virtual bool VisitStart( domAxisRotary a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domAxisRotary a_obj) { }
        #endregion

        #region domAxisLinear
        public virtual bool VisitStart( domAxisLinear a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domAxisLinear a_obj) { }
        #endregion

        #region domKinematicChainHead
        public virtual bool VisitStart( domKinematicChainHead a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domKinematicChainHead a_obj) { }
        #endregion

        #region domKinematicChainTable
        public virtual bool VisitStart( domKinematicChainTable a_obj)
        {
            return false;
        }
        public virtual void VisitEnd( domKinematicChainTable a_obj) { }
        #endregion

        #region domAttachPointHead
        /// <summary>
        /// The head chain calls this from its Accept, before that chain's axes are visited.
        /// </summary>
        public virtual void Visit( domAttachPointHead a_obj) { }
        #endregion

        #region domAttachPointTable
        public virtual void Visit( domAttachPointTable a_obj) { }
        #endregion
	}
}
