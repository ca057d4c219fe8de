using System;
using System.Collections.Generic;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics.Geometry
{
    /// <summary>
    /// Geometry checks of a kinematics for the simplex solver. A subclass visits the kinematics,
    /// loads its axes with LoadLinearAxes/LoadRotaryAxes and sets m_headVector, then asks the
    /// checks at the end of the visit and calls Clean.
    /// </summary>
    public abstract class domKinematicsChecker : domKinematicsVisitorBase
    {
        #region Fields
        /// <summary> Initial tool vector (head attach point direction)
        /// </summary>
        protected IPoint3D m_headVector;
        private IKinematicsRO m_kinematics;
        private readonly List<IAxisRO> m_linearAxes = new List<IAxisRO>();
        private readonly List<IAxisRotaryRO> m_rotaryAxes = new List<IAxisRotaryRO>();
        private string m_lastHeadRotaryAxis;
        #endregion

        #region Properties
        /// <summary> Name of the last rotary axis of the head chain, set by CheckRotaryAxes
        /// </summary>
        public string LastHeadRotaryAxis
        {
            get { return m_lastHeadRotaryAxis; }
        }
        #endregion

        #region Visitor
        public override bool VisitKinematicsStart(IKinematicsRO a_obj)
        {
            m_kinematics = a_obj;
            return true;
        }
        #endregion

        #region Checks
        /// <summary> True for a non-zero direction
        /// </summary>
        protected bool CheckDirection(IPoint3D a_direction)
        {
            return a_direction != null && !a_direction.IsZeroVector();
        }

        /// <summary> True when the home position is not below the minimum
        /// </summary>
        protected bool CheckLimitMin(double a_min, double a_home)
        {
            return a_home >= a_min;
        }

        /// <summary> True when the home position is not above the maximum
        /// </summary>
        protected bool CheckLimitMax(double a_max, double a_home)
        {
            return a_home <= a_max;
        }

        protected void LoadLinearAxes(IAxisRO a_axis)
        {
            m_linearAxes.Add(a_axis);
        }

        protected void LoadRotaryAxes(IAxisRotaryRO a_axis)
        {
            m_rotaryAxes.Add(a_axis);
        }

        /// <summary>
        /// 0 when the loaded linear axes are three, orthogonal and right-handed; 1 when they are
        /// not three, 2 when two are not orthogonal, 3 when they are left-handed. The handedness is
        /// taken with the axes ordered by their main component (X, Y, Z).
        /// </summary>
        protected int CheckLinearAxes()
        {
            if (m_linearAxes.Count != 3)
                return 1;

            for (int i = 0; i < 3; ++i)
                for (int j = i + 1; j < 3; ++j)
                    if (!m_linearAxes[i].Direction.IsOrthogonal(m_linearAxes[j].Direction))
                        return 2;

            List<Point3D> d = m_linearAxes.Select(a_axis => a_axis.Direction).ToList();
            List<Point3D> byComponent = d.OrderBy(MainComponent).ToList();
            if (byComponent.Select(MainComponent).Distinct().Count() == 3)
                d = byComponent;
            double det = d[0].X * (d[1].Y * d[2].Z - d[1].Z * d[2].Y)
                       - d[0].Y * (d[1].X * d[2].Z - d[1].Z * d[2].X)
                       + d[0].Z * (d[1].X * d[2].Y - d[1].Y * d[2].X);
            return det > 0 ? 0 : 3;
        }

        /// <summary>
        /// 0 when the rotary axes are fine; 1 when the only rotary axis is a head axis collinear
        /// with the initial tool vector (singular 4-axis), 2 when the last head rotary axis of a
        /// machine with more rotary axes is collinear with it, 3 when two rotary axes are
        /// collinear.
        /// </summary>
        protected int CheckRotaryAxes()
        {
            IAxisRotaryRO lastHead = null;
            if (m_kinematics != null)
            {
                IKinematicsElementArrayListRO head = m_kinematics.Head.Axes;
                for (int i = 0; i < head.Count; ++i)
                    lastHead = head.Get(i) as IAxisRotaryRO ?? lastHead;
            }
            m_lastHeadRotaryAxis = lastHead == null ? null : lastHead.Name;

            IPoint3D toolVector = m_headVector ?? (m_kinematics == null ? null : m_kinematics.Head.AttachPoint.Direction);
            if (lastHead != null && CheckDirection(toolVector) && CheckDirection(lastHead.Direction)
                && lastHead.Direction.IsCollinear(toolVector))
                return m_rotaryAxes.Count <= 1 ? 1 : 2;

            for (int i = 0; i < m_rotaryAxes.Count; ++i)
                for (int j = i + 1; j < m_rotaryAxes.Count; ++j)
                    if (CheckDirection(m_rotaryAxes[i].Direction) && CheckDirection(m_rotaryAxes[j].Direction)
                        && m_rotaryAxes[i].Direction.IsCollinear(m_rotaryAxes[j].Direction))
                        return 3;

            return 0;
        }

        /// <summary>
        /// True when in each chain, from the machine outwards, no linear axis follows a rotary one.
        /// </summary>
        protected bool CheckAxesOrder(IKinematicsRO a_kinematics)
        {
            return IsLinearBeforeRotary(a_kinematics.Table.Axes) && IsLinearBeforeRotary(a_kinematics.Head.Axes);
        }

        protected bool IsOrientationZero(IKinematicsRO a_kinematics)
        {
            return !CheckDirection(a_kinematics.Head.AttachPoint.Orientation);
        }

        protected bool IsOrientationOrthogonalToDirection(IKinematicsRO a_kinematics)
        {
            IAttachPointHeadRO attachPoint = a_kinematics.Head.AttachPoint;
            return attachPoint.Orientation.IsOrthogonal(attachPoint.Direction);
        }

        /// <summary> Forgets the axes and the kinematics of the last visit
        /// </summary>
        protected void Clean()
        {
            m_linearAxes.Clear();
            m_rotaryAxes.Clear();
            m_kinematics = null;
            m_headVector = null;
        }
        #endregion

        #region Helpers
        private static int MainComponent(Point3D a_vector)
        {
            double x = Math.Abs(a_vector.X), y = Math.Abs(a_vector.Y), z = Math.Abs(a_vector.Z);
            return x >= y && x >= z ? 0 : (y >= z ? 1 : 2);
        }

        private static bool IsLinearBeforeRotary(IKinematicsElementArrayListRO a_axes)
        {
            bool rotarySeen = false;
            for (int i = 0; i < a_axes.Count; ++i)
            {
                IAxisRO axis = a_axes.Get(i) as IAxisRO;
                if (axis == null)
                    continue;
                if (axis.Type == eAxisType.Rotary)
                    rotarySeen = true;
                else if (rotarySeen)
                    return false;
            }
            return true;
        }
        #endregion
    }
}
