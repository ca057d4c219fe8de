using System;

namespace Veltelio.Postprocessor.Dom.Fundamental {
	/// <summary> 3D vector representing surface vertex </summary>
	/// <remarks> Defines a vertex of some surface (triangle including).
	///  The class does not allow to create real vector (not vertex),
	/// because its main purpose is to be used as vertex in post-processor
	/// simulator. So only points (0; 0; 0) and so on could be represented,
	/// and vectors are not able to appear (like (1;1;0);(1;1;1); and so on).
	/// </remarks>
	public struct domVector3D {
		/// <summary> Vector initialization</summary>
		public domVector3D(float a_x, float a_y, float a_z) {
			// Stored as float, so doubles passed in through domBoundingBox lose precision.
			m_x=a_x; m_y=a_y; m_z=a_z;
		}//eo use other constructor

		/// <summary> Allows to reset vector without creating new one </summary>
		public void Init(float a_x, float a_y, float a_z) {
			m_x=a_x; m_y=a_y; m_z=a_z;
		}//eo Init

		/// <summary> Allows to reset vector without creating new one </summary>
		public void Init(domVector3D a_other) {
			m_x=a_other.m_x; m_y=a_other.m_y; m_z=a_other.m_z;
		}//eo Init

		/// <summary> X position of vertex </summary>
		/// <value>Read/write access to position data</value>
		public float X {
			get {return m_x;}
			set {m_x = value;}
		}

		/// <summary> Y position of vertex </summary>
		/// <value>Read/write access to position data</value>
		public float Y {
			get {return m_y;}
			set {m_y = value;}
		}

		/// <summary> Z position of vertex </summary>
		/// <value>Read/write access to position data</value>
		public float Z {
			get {return m_z;}
			set {m_z = value;}
		}

		/// <summary> Computes length of vertex </summary>
		public float Length {
			get{ return (float)Math.Sqrt(this.X * this.X + this.Y * this.Y + this.Z * this.Z);}
		}//eo Length

		/// <summary> Computes normalized vertex </summary>
		public void Normalise() {
			// A zero-length vector divides 0 by 0 and every component becomes NaN.
			float length = (float)Length;
			this.X /= length;
			this.Y /= length;
			this.Z /= length;
		}//eo Normalise

		/// <summary> Multiplies two vectors as an algabraical vectors </summary>
		/// <param name="a_second">vector, which is to be multiplied, order is not important</param>
		/// <returns>multiplied vector</returns>
		public float ScalarMultiply(domVector3D a_second) {
			return(this.X * a_second.X + this.Y * a_second.Y + this.Z * a_second.Z);
		}//eo ScalarMultiply

		/// <summary> Multiplies two vectors as a geometrical vector </summary>
		/// <param name="a_second">vector, which is to be multiplied</param>
		/// <returns>multiplied vector</returns>
		public domVector3D VectorMultiply(domVector3D a_second) {
			// Standard cross product; (1,0,0) x (0,1,0) gives (0,0,1).
			return new domVector3D((this.Y * a_second.Z) - (this.Z * a_second.Y),
			                       (-this.X * a_second.Z) + (this.Z * a_second.X),
			                       (this.X * a_second.Y) - (this.Y * a_second.X));
		}//eo VectorMultiply

		/// <summary> Compute differential vector with second </summary>
		/// <param name="a_first"> decreasing vector </param>
		/// <param name="a_second">substructioning vector</param>
		/// <returns>new difference</returns>
		public static domVector3D operator-(domVector3D a_first, domVector3D a_second)
		{
			return new domVector3D(a_first.X - a_second.X, a_first.Y - a_second.Y, a_first.Z - a_second.Z);
		}//eo operator -

		/// <summary> Compute sum vector with second </summary>
		/// <param name="a_first"> first summand vector </param>
		/// <param name="a_second">second summand vector</param>
		/// <returns>new sum</returns>
		public static domVector3D operator+(domVector3D a_first, domVector3D a_second)
		{
			return new domVector3D(a_first.X + a_second.X, a_first.Y + a_second.Y, a_first.Z + a_second.Z);
		}//eo operator +

		/// <summary> Checks is single vertex has the same position as entered one </summary>
		/// <param name="a_second">second vector</param>
		/// <returns></returns>
		public bool Equals(domVector3D a_second)
		{
			// The 1e-6 tolerance is absolute, so for large coordinates it falls below float
			// spacing and the test needs exact equality.
			double l_dbFuzz=0.000001f;
			// Only this overload uses the tolerance; object.Equals and GetHashCode are not
			// overridden and keep default struct behaviour.
			return (Math.Abs(this.X - a_second.X) < l_dbFuzz) &&
			(Math.Abs(this.Y - a_second.Y) < l_dbFuzz) &&
				(Math.Abs(this.Z - a_second.Z) < l_dbFuzz);
		}

		//Private data
		private float m_x, m_y, m_z;
	}//eo domVector3D
}
