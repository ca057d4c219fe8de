/*
 * Head attach point, which adds a direction and an orientation to the inherited origin. Each
 * setter stores its value and then raises a notification with its own action, as Origin does in
 * the base. Accept makes one VisitAttachPointHead call and walks no children.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary>Local Head coordinate system
    /// </summary>
    public class domAttachPointHead : domAttachPointBase, IAttachPointHeadRO
    {
        #region Fields
        /// <summary>
        /// Direction defaults to the unit Z vector (0, 0, 1), while the orientation starts from a
        /// default-constructed point.
        /// </summary>
        private Point3D m_direction = new Point3D(0, 0, 1);
        /// <summary>
        /// The orientation stays zero until it is set; the kinematics checker reports a zero
        /// orientation.
        /// </summary>
        private Point3D m_orientation = new Point3D();
        #endregion

        #region Properties
        public Point3D Direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                m_direction = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.Direction, value));
            }
        }
        public Point3D Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.Orientation, value));
            }
        }
        #endregion

        #region domElement members

        public override object Clone()
        {
            return base.Clone<domAttachPointHead>();
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            // Passes this object as IAttachPointHeadRO, so visitors can read Direction and
            // Orientation.
            a_visitor.VisitAttachPointHead(this);
        }
        #endregion

    }
}
