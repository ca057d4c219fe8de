/*
 * Float 3D vector value type used for mesh vertices and normals, with length, normalisation, dot
 * and cross products, addition, subtraction and a tolerance-based equality. Because it is a
 * struct, each assignment copies it, so Normalise changes only the variable it is called on.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
	public struct domVector3D
	{
		private float m_x;
		private float m_y;
		private float m_z;

		public float X
		{
			get { return m_x; }
			set { m_x = value; }
		}
		public float Y
		{
			get { return m_y; }
			set { m_y = value; }
		}
		public float Z
		{
			get { return m_z; }
			set { m_z = value; }
		}
		public double Length
		{
			// The sum of squares is computed in float before the square root.
			get { return (double)System.Math.Sqrt(X * X + Y * Y + Z * Z); }
		}

		public domVector3D(float a_x, float a_y, float a_z)
		{
			this.m_x = a_x;
			this.m_y = a_y;
			this.m_z = a_z;
		}

		public void Normalise()
		{
			float length = (float)Length;
			X /= length;
			Y /= length;
			Z /= length;
		}

		public float ScalarMultiply(domVector3D a_second)
		{
			return X * a_second.X + Y * a_second.Y + Z * a_second.Z;
		}

		public domVector3D VectorMultiply(domVector3D a_second)
		{
			// Cross product: for example, (1, 0, 0) x (0, 1, 0) gives (0, 0, 1), and swapping the
			// operands flips the sign.
			return new domVector3D(
				Y * a_second.Z - Z * a_second.Y,
				-X * a_second.Z + Z * a_second.X,
				X * a_second.Y - Y * a_second.X);
		}

		public static domVector3D operator -(
			domVector3D a_first, domVector3D a_second)
		{
			return new domVector3D(
				  a_first.X - a_second.X
				, a_first.Y - a_second.Y
				, a_first.Z - a_second.Z
				);
		}

		public static domVector3D operator +(
			domVector3D a_first, domVector3D a_second)
		{
			return new domVector3D(
				  a_first.X + a_second.X
				, a_first.Y + a_second.Y
				, a_first.Z + a_second.Z
				);
		}

		public bool Equals(domVector3D a_second)
		{
			// Components count as equal when they differ by less than about 1e-6; this overloads
			// Equals for domVector3D and does not override object.Equals.
			double toll = 0.000001f;
			return (System.Math.Abs(X - a_second.X) < toll &&
				System.Math.Abs(Y - a_second.Y) < toll &&
				System.Math.Abs(Z - a_second.Z) < toll);
		}
	};

}
