using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Mutable and used both as a point and as a vector. All zero and equality tests use an
    /// absolute tolerance of 1e-8.
    /// </summary>
    public class Point3D : IPoint3D
    {
        private double m_x;
        private double m_y;
        private double m_z;
        /// <summary>
        /// Default constructor
        /// </summary>
        public Point3D()
        {
            m_x = 0d;
            m_y = 0d;
            m_z = 0d;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Point3D(double a_x,double a_y,double a_z)
        {
            m_x = a_x;
            m_y = a_y;
            m_z = a_z;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Point3D(IPoint3D a_point)
        {
            // Copies the components, so later changes to a_point do not reach this instance.
            m_x = a_point.X;
            m_y = a_point.Y;
            m_z = a_point.Z;
        }
        /// <summary>
        /// X-component of the point
        /// </summary>
        public double X
        {
            get   { return m_x; }
            set   { m_x = value; }
        }
        /// <summary>
        /// Y-component of the point
        /// </summary>
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        /// <summary>
        /// Z-component of the point
        /// </summary>
        public double Z
        {
            get { return m_z; }
            set { m_z = value; }
        }
        /// <summary>
        /// vector multiplcation
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public IPoint3D VectorMul(IPoint3D a_other)
        { return new Point3D(Y * a_other.Z - Z * a_other.Y, -X * a_other.Z + Z * a_other.X, X * a_other.Y - Y * a_other.X); }
        /// <summary>
        /// scalar multiplcation
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public double ScalarMul(IPoint3D a_other)
        { return X * a_other.X + Y * a_other.Y + Z * a_other.Z; }
        /// <summary>
        /// Scales vector. Affects both vectors and points.
        /// </summary>
        /// <param name="a_multiplier">
        /// Scale multiplier
        /// </param>
        public void Multiply(double a_multiplier)
        {
            // Scales in place; no new object is returned.
            X *= a_multiplier;
            Y *= a_multiplier;
            Z *= a_multiplier;
        }
        /// <summary>
        /// Indicate is vector a zero vector.
        /// </summary>
        public bool IsZeroVector()
        { return Math.Abs(X) < m_acc && Math.Abs(Y) < m_acc && Math.Abs(Z) < m_acc; }
        /// <summary>
        /// Indicate is two non-zero vectors are collinear
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public bool IsCollinear(IPoint3D a_other)
        { return VectorMul(a_other).IsZeroVector(); }
        /// <summary>
        /// Indicate is two non-zero vectors are orthogonal
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public bool IsOrthogonal(IPoint3D a_other)
        {
            // A zero vector counts as orthogonal to any vector.
            if (IsZeroVector() || a_other.IsZeroVector()) { return true; }
            // The tolerance is absolute, not scaled by the lengths, so long vectors need a more
            // exact right angle.
            return (Math.Abs(ScalarMul(a_other)) <= m_acc);
        }
        /// <summary>
        /// Indicate is two non-zero vectors are parallel
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public bool IsParallel(IPoint3D a_other)
        {
            // A zero vector counts as parallel to any vector.
            if(IsZeroVector() || a_other.IsZeroVector()){return true;}
            // Parallel here means the same direction. (1,0,0) and (-2,0,0) are collinear but not
            // parallel, since their dot product is negative.
            return IsCollinear(a_other) && ScalarMul(a_other) > m_acc;
        }
        /// <summary>
        /// Calculates square norm of the vector
        /// </summary>
        public double SquareNorm()
        { return ScalarMul(this); }
        /// <summary>
        /// Calculates norm of the vector
        /// </summary>
        public double Norm()
        { return Math.Sqrt(SquareNorm()); }
        /// <summary>
        /// Normalizes vector so its norm is equal to 1.
        /// Nothing happens if the vector has zero norm.
        /// </summary>
        public void Normalize()
        {
            double dblNorm = Norm();
            // Vectors with norm at or below 1e-8 are left unchanged.
            if (dblNorm > m_acc)
            {
                double dblMultiplier = 1 / dblNorm;
                m_x *= dblMultiplier;
                m_y *= dblMultiplier;
                m_z *= dblMultiplier;
            }
        }
        /// <summary>
        /// Calculates angle (in radians) between two vectors.
        /// If one of vectors is zero vector then NaN will be returned.
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public double AngleRad(IPoint3D a_other)
        {
            if (IsZeroVector() || a_other.IsZeroVector()) { return double.NaN; }
            // Tiny but non-zero vectors, such as a component of 1e-5 giving a square norm of
            // 1e-10, return 2π instead of an angle.
            if (SquareNorm() < m_acc || a_other.SquareNorm() < m_acc) { return Math.PI * 2; }
            // atan2 of the cross-product norm and the dot product gives an angle in [0, π]. It
            // stays accurate near 0 and π.
            return Math.Atan2(VectorMul(a_other).Norm(), ScalarMul(a_other));
        }
        /// <summary>
        /// Rotation of the point about arbitrary axis, where axis and point radius-vectors
        /// are begining from the origin.
        /// </summary>
        /// <param name="a_axis">Roatation axis</param>
        /// <param name="a_angle">Rotation angle in radians</param>
        public Point3D RotateAboutAxis(Point3D a_axis, double a_angle)
        {
            // A zero axis or zero point returns this same instance, not a copy.
            if (a_axis.IsZeroVector() || IsZeroVector()) { return this; }
            double dblSin = Math.Sin(a_angle);
            double dblCos = Math.Cos(a_angle);
            IPoint3D axis = a_axis;
            // axis refers to the caller's object, so Normalize rescales a_axis in place.
            axis.Normalize();
            // Rows of the Rodrigues rotation matrix. Each result component is the dot product of
            // this point with one row.
            Point3D rotation1 = new Point3D(dblCos + (1 - dblCos) * axis.X * axis.X, axis.X * axis.Y * (1 - dblCos) - axis.Z * dblSin, axis.X * axis.Z * (1 - dblCos) + axis.Y * dblSin);
            Point3D rotation2 = new Point3D(axis.X * axis.Y * (1 - dblCos) + axis.Z * dblSin, dblCos + (1 - dblCos) * axis.Y * axis.Y, axis.Y * axis.Z * (1 - dblCos) - axis.X * dblSin);
            Point3D rotation3 = new Point3D(axis.X * axis.Z * (1 - dblCos) - axis.Y * dblSin, axis.Y * axis.Z * (1 - dblCos) + axis.X * dblSin, dblCos + (1 - dblCos) * axis.Z * axis.Z);
            // Returns a new point; this instance is not rotated.
            return new Point3D(ScalarMul(rotation1), ScalarMul(rotation2), ScalarMul(rotation3));
        }
        public override string ToString()
        { return string.Format("X = {0}; Y = {1}; Z = {2};", this.X, this.Y, this.Z); }
        /// <summary>
        /// Equals method
        /// </summary>
        public bool Equals(Point3D a_second)
        {
            // Components are compared one by one within 1e-8.
            return
                Math.Abs(X - a_second.X) < m_acc
             && Math.Abs(Y - a_second.Y) < m_acc
             && Math.Abs(Z - a_second.Z) < m_acc;
        }
        /// <summary>
        /// Equals method
        /// </summary>
        public override bool Equals(object a_second) { Point3D other = a_second as Point3D; return other != null && this.Equals(other); }
        /// <summary>
        /// hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode();
        }
        /// <summary>
        /// Convert point to vector
        /// </summary>
        /// <returns></returns>
        public domVector3D ToVector3D()
        { return new domVector3D((float)X, (float)Y, (float)Z); }
        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns></returns>
        public Point3D Clone() { return new Point3D(this); }
        /// <summary>
        /// accuracy constants
        /// </summary>
        private static double m_acc = 1e-8;
    }
}
