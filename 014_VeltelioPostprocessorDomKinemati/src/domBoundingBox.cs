using System;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
    /// <summary>
    /// Bounding box for a closed, convex collection of points
    /// </summary>
    public class domBoundingBox
    {
        /// <summary>
        /// Initialise an unpopulated bounding box
        /// </summary>
        public domBoundingBox()
        {
            // The box starts empty, so the first point added becomes both its minimum and its
            // maximum corner.
            Init();
        }

        /// <summary>
        /// Initialise an unpopulated bounding box
        /// </summary>
        public void Init()
        {
            // While empty, the min and max fields hold zero and carry no meaning; callers should
            // not read the bounds until something has been added.
            m_isEmpty = true;

            m_xMin = m_xMax = 0.0;
            m_yMin = m_yMax = 0.0;
            m_zMin = m_zMax = 0.0;
        }

        /// <summary>
        /// Minimum x value
        /// </summary>
        public double XMin { get { return m_xMin; } }
        /// <summary>
        /// Maximum x value
        /// </summary>
        public double XMax { get { return m_xMax; } }
        /// <summary>
        /// Minimum y value
        /// </summary>
        public double YMin { get { return m_yMin; } }
        /// <summary>
        /// Maximum y value
        /// </summary>
        public double YMax { get { return m_yMax; } }
        /// <summary>
        /// Minimum z value
        /// </summary>
        public double ZMin { get { return m_zMin; } }
        /// <summary>
        /// Maximum z value
        /// </summary>
        public double ZMax { get { return m_zMax; } }
        
        /// <summary>
        /// X value of the box center
        /// </summary>
        public double XCenter { get { return (m_xMax + m_xMin) / 2.0; } }
        /// <summary>
        /// Y value of the box center
        /// </summary>
        public double YCenter { get { return (m_yMax + m_yMin) / 2.0; } }
        /// <summary>
        /// Z value of the box center
        /// </summary>
        public double ZCenter { get { return (m_zMax + m_zMin) / 2.0; } }

        /// <summary>
        /// Half the length of the box diagonal, i.e. the radius of a sphere centred on the box
        /// centre that touches its corners. For a 2 x 2 x 1 box: sqrt(4 + 4 + 1) / 2 = 1.5.
        /// </summary>
        public double Radius
        {
            get
            {
                double dx = this.XMax - this.XMin;
                double dy = this.YMax - this.YMin;
                double dz = this.ZMax - this.ZMin;
                return Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2.0;
            }
        }

        /// <summary>
        /// Extend box to contain the new point
        /// </summary>
        /// <param name="a_x">x value of the new point</param>
        /// <param name="a_y">y value of the new point</param>
        /// <param name="a_z">z value of the new point</param>
        public void Extend(double a_x, double a_y, double a_z)
        {
            // The first point must replace the zero bounds; comparing it with them would wrongly
            // pull the origin into the box.
            if(m_isEmpty == true)
            {
                m_xMin = m_xMax = a_x;
                m_yMin = m_yMax = a_y;
                m_zMin = m_zMax = a_z;

                m_isEmpty = false;
            }
            else
            {
                m_xMin = Math.Min(m_xMin, a_x);
                m_xMax = Math.Max(m_xMax, a_x);

                m_yMin = Math.Min(m_yMin, a_y);
                m_yMax = Math.Max(m_yMax, a_y);

                m_zMin = Math.Min(m_zMin, a_z);
                m_zMax = Math.Max(m_zMax, a_z);
            }
        }
        /// <summary>
        /// Extend box to contain the new box
        /// </summary>
        /// <param name="a_box">A new box</param>
        public void Extend(domBoundingBox a_box)
        {
            // Adding the two opposite corners is enough to cover the whole other box. An empty
            // box adds nothing, because its zero corners are placeholders only.
            if(a_box.m_isEmpty == true)
            {
                return;
            }
            Extend(a_box.m_xMin, a_box.m_yMin, a_box.m_zMin);
            Extend(a_box.m_xMax, a_box.m_yMax, a_box.m_zMax);
        }
        /// <summary>
        /// Extend box to contain the new point
        /// </summary>
        /// <param name="a_vertor">A new point</param>
        public void Extend(domVector3D a_vertor)
        {
            Extend(a_vertor.X, a_vertor.Y, a_vertor.Z);
        }

        /// <summary>
        /// Extend box to contain the new set of points
        /// </summary>
        /// <param name="a_vertices">Set of points</param>
        public void Extend(domVector3D[] a_vertices)
        {
            // An empty array leaves the box unchanged.
            foreach (var v in a_vertices)
                Extend(v);
        }

        private bool m_isEmpty;
        private double m_xMin, m_xMax;
        private double m_yMin, m_yMax;
        private double m_zMin, m_zMax;
    }
}
