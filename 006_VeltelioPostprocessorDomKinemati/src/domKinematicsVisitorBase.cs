/*
 * Gives every callback of IKinematicsWithAxesOrderVisitor a default body, so a visitor derived
 * from it overrides only what it needs. Containers (the model, element lists, axis lists, axes and
 * chains) come as Start/End pairs, while geometry elements and attach points are single calls.
 */
namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary>
    /// Base class for visitors to dom.Kinematics
    /// </summary>
    public abstract class domKinematicsVisitorBase : IKinematicsWithAxesOrderVisitor
    {
        /// <summary>
        /// Every VisitStart here returns true, so the visit goes on to the children; a subclass
        /// overrides the levels it handles.
        /// </summary>
        public virtual bool VisitKinematicsStart(IKinematicsRO a_obj) { return true; }
        /// <summary>
        /// Every End body is empty here. A subclass that changes its own state in a Start override
        /// has to undo it in the matching End.
        /// </summary>
        public virtual void VisitKinematicsEnd(IKinematicsRO a_obj) { }
        public virtual bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj) { return true; }
        public virtual void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj) { }
        public virtual bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj) { return true; }
        public virtual void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj) { }
        public virtual void VisitGeometryElement(IGeometryElementRO a_obj) { }
        public virtual bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj) { return true; }
        public virtual void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj) { }
        public virtual bool VisitAxisRotaryStart(IAxisRotaryRO a_obj) { return true; }
        public virtual void VisitAxisRotaryEnd(IAxisRotaryRO a_obj) { }
        /// <summary>
        /// Linear axes arrive as IAxisRO, while rotary axes come as IAxisRotaryRO.
        /// </summary>
        public virtual bool VisitAxisLinearStart(IAxisRO a_obj) { return true; }
        public virtual void VisitAxisLinearEnd(IAxisRO a_obj) { }
        public virtual bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj) { return true; }
        public virtual void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj) { }
        public virtual bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj) { return true; }
        public virtual void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj) { }
        /// <summary>
        /// The head attach point comes as IAttachPointHeadRO and the table attach point as
        /// IAttachPointRO.
        /// </summary>
        public virtual void VisitAttachPointHead(IAttachPointHeadRO a_obj) { }
        public virtual void VisitAttachPointTable(IAttachPointRO a_obj) { }
    }
}
