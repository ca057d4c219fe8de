/*
 * Common base of the head and table attach points, the frames that a kinematic chain hangs its
 * axes from. It holds only the origin. The setter stores the point first and then raises an Origin
 * notification carrying it, so listeners read the new value.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary> Local coordinate system of the first (or the second) axis
    /// </summary>
    public abstract class domAttachPointBase : domElement<
        domKinematicChainBase, IKinematicsVisitor>, IAttachPointRO
    {
        #region Fields
        private Point3D m_origin;
        #endregion

        #region Properties
        public Point3D Origin
        {
            get
            {
                return m_origin;
            }
            set
            {
                m_origin = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.Origin, value));
            }
        }
        #endregion

        #region domElement members

        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }
        #endregion
    }

}
