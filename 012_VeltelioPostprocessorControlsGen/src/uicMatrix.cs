using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Placement of a shape built in local coordinates: a rotation followed by a move to an
    /// origin. Points are rotated and moved; normals are only rotated.
    /// </summary>
    public class uicMatrix
    {
        /// <summary>
        /// Row-major 3x3 rotation.
        /// </summary>
        private float[] m_rotation = new float[9];
        private domVector3D m_origin = new domVector3D(0, 0, 0);

        public uicMatrix()
        {
            Init();
        }

        /// <summary>
        /// No rotation, origin at zero.
        /// </summary>
        public void Init()
        {
            Init(new domVector3D(0, 0, 0));
        }

        /// <summary>
        /// No rotation, moved to a_origin.
        /// </summary>
        public void Init(domVector3D a_origin)
        {
            for (int i = 0; i < 9; i++)
            {
                m_rotation[i] = (i % 4 == 0) ? 1 : 0;
            }
            m_origin = a_origin;
        }

        /// <summary>
        /// Turns the local direction a_from onto a_to, then moves to a_origin.
        /// </summary>
        public void Init(domVector3D a_from, domVector3D a_to, domVector3D a_origin)
        {
            InitMinRotation(a_from, a_to, a_origin);
        }

        /// <summary>
        /// Turns a_from onto a_to by the smallest angle, about the axis a_from x a_to, then moves to
        /// a_origin. Opposite directions turn half a circle about an axis square to a_from.
        /// </summary>
        public void InitMinRotation(domVector3D a_from, domVector3D a_to, domVector3D a_origin)
        {
            Init(a_origin);
            a_from.Normalise();
            a_to.Normalise();
            double cos = a_from.ScalarMultiply(a_to);
            domVector3D axis = a_from.VectorMultiply(a_to);
            if (axis.Length < 1e-6)
            {
                if (cos > 0)
                {
                    return;
                }
                // Any axis square to a_from will do; one is taken from the smaller coordinate.
                axis = a_from.VectorMultiply(Math.Abs(a_from.X) < 0.9 ? new domVector3D(1, 0, 0) : new domVector3D(0, 1, 0));
                cos = -1;
            }
            axis.Normalise();
            double sin = Math.Sqrt(Math.Max(0, 1 - cos * cos));
            double t = 1 - cos;
            double x = axis.X, y = axis.Y, z = axis.Z;

            // Rodrigues' rotation formula.
            m_rotation[0] = (float)(t * x * x + cos);
            m_rotation[1] = (float)(t * x * y - sin * z);
            m_rotation[2] = (float)(t * x * z + sin * y);
            m_rotation[3] = (float)(t * x * y + sin * z);
            m_rotation[4] = (float)(t * y * y + cos);
            m_rotation[5] = (float)(t * y * z - sin * x);
            m_rotation[6] = (float)(t * x * z - sin * y);
            m_rotation[7] = (float)(t * y * z + sin * x);
            m_rotation[8] = (float)(t * z * z + cos);
        }

        public domVector3D Transform(float a_x, float a_y, float a_z)
        {
            return TransformNormal(a_x, a_y, a_z) + m_origin;
        }

        public domVector3D TransformNormal(float a_x, float a_y, float a_z)
        {
            return new domVector3D(m_rotation[0] * a_x + m_rotation[1] * a_y + m_rotation[2] * a_z,
                                   m_rotation[3] * a_x + m_rotation[4] * a_y + m_rotation[5] * a_z,
                                   m_rotation[6] * a_x + m_rotation[7] * a_y + m_rotation[8] * a_z);
        }
    }
}
