using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental {

	/// <summary> Bounding box for simulation tool defines tool volume.
	/// Box size then is used to calcualte nececcary material removal.</summary>
	public class domBoundingBox {
		/// <summary>Initialise box to have zero length and zero limits at each side of each axis</summary>
		public domBoundingBox() {
			// Sets IsEmpty so the first Extend adopts its point instead of stretching from the
			// origin.
			Init();
		}

		/// <summary> An empty box </summary>
		/// <value>Property returns initialised with zero-limits box.</value>
		public static domBoundingBox Empty {
			get {
				// Returns a new instance on every read, so callers may extend it without affecting
				// each other.
				return new domBoundingBox();
			}
		}

		/// <summary> Zero length and zero-initialised </summary>
		/// <value>True if box is initilased zero and nothing is added to it.</value>
		public bool IsEmpty {
			get {
				return m_isEmpty;
			}
		}

		/// <summary> Zero length and zero-initialised. </summary>
		public void Init() {
			// The zero limits are placeholders only; Extend ignores them while the box is empty.
			m_isEmpty = true;
			m_xMin = m_xMax = 0;
			m_yMin = m_yMax = 0;
			m_zMin = m_zMax = 0;
		}

		/// <summary> Left side value of X-axis  </summary>
		/// <value>The X minimum value.</value>
		public double XMin {
			get {
				return m_xMin;
			}
		}

		/// <summary> Right side value of X-axis  </summary>
		/// <value>The X maximum value.</value>
		public double XMax {
			get {
				return m_xMax;
			}
		}

		/// <summary> Left side value of Y-axis  </summary>
		/// <value>The Y minimum value.</value>
		public double YMin {
			get {
				return m_yMin;
			}
		}

		/// <summary> Right side value of Y-axis  </summary>
		/// <value>The Y maximum value.</value>
		public double YMax {
			get {
				return m_yMax;
			}
		}

		/// <summary> Left side value of Z-axis  </summary>
		/// <value>The Z minimum value.</value>
		public double ZMin {
			get {
				return m_zMin;
			}
		}

		/// <summary> Right side value of Z-axis  </summary>
		/// <value>The Z maximum value.</value>
		public double ZMax {
			get {
				return m_zMax;
			}
		}

		/// <summary> X-Center of the box  </summary>
		/// <value>The X- position </value>
		public double XCenter {
			get {
				return 0.5 * (m_xMax + m_xMin);
			}
		}

		/// <summary> Y-Center of the box  </summary>
		/// <value>The Y- position </value>
		public double YCenter {
			get {
				return 0.5 * (m_yMax + m_yMin);
			}
		}

		/// <summary> Z-Center of the box  </summary>
		/// <value>The Z- position </value>
		public double ZCenter {
			get {
				return 0.5 * (m_zMax + m_zMin);
			}
		}

		/// <summary> Radius of the sphere, representing current box  </summary>
		/// <value>The radius of sphere.</value>
		public double Radius {
			get {
				// Half the box diagonal; a 2 x 2 x 1 box gives sqrt(4 + 4 + 1) / 2 = 1.5.
				return Math.Sqrt((XMax - XMin) * (XMax - XMin) + (YMax - YMin) * (YMax - YMin) + (ZMax - ZMin) * (ZMax - ZMin)) / 2;
			}
		}

		/// <summary> Extends boundary limits by specified coordinate </summary>
		/// <param name="a_x">X position to expand boundaries</param>
		/// <param name="a_y">Y position to expand boundaries</param>
		/// <param name="a_z">Z position to expand boundaries</param>
		public void Extend(double a_x, double a_y, double a_z) {
			// Without this branch the first point would be merged with the zero placeholders, so a
			// box around (5,5,5) alone would wrongly span from 0.
			if (m_isEmpty) {
				m_xMin = m_xMax = a_x;
				m_yMin = m_yMax = a_y;
				m_zMin = m_zMax = a_z;
				m_isEmpty = false;
			}
			else {
				m_xMin = Math.Min(m_xMin, a_x);
				m_xMax = Math.Max(m_xMax, a_x);
				m_yMin = Math.Min(m_yMin, a_y);
				m_yMax = Math.Max(m_yMax, a_y);
				m_zMin = Math.Min(m_zMin, a_z);
				m_zMax = Math.Max(m_zMax, a_z);
			}
		}

		/// <summary> Extends boundary limits by  boundaries of specified box </summary>
		/// <param name="a_box">Other box to compare this box against to find boundary limits</param>
		public void Extend(domBoundingBox a_box) {
			// An empty a_box contributes nothing, because its zero limits are placeholders only.
			if (a_box.m_isEmpty) {
				return;
			}
			Extend(a_box.m_xMin, a_box.m_yMin, a_box.m_zMin);
			Extend(a_box.m_xMax, a_box.m_yMax, a_box.m_zMax);
		}

		/// <summary> Extends boundary limits by particular vertex </summary>
		/// <param name="a_vertor">Vertex to define new boundaries based on.</param>
		public void Extend(domVector3D a_vertor) {
			Extend(a_vertor.X, a_vertor.Y, a_vertor.Z);
		}

		/// <summary> Extends boundary limits all vertexes from list </summary>
		/// <param name="a_vertices">List of vertexes to extend boundaries including its coordinates..</param>
		public void Extend(domVector3D[] a_vertices) {
			// A null array throws NullReferenceException; an empty array leaves the box unchanged.
			for (int i = 0; i < a_vertices.Length; i++) {
				Extend(a_vertices[i]);
			}
		}

		/// <summary> Extends boundary limits all vertexes from list </summary>
		/// <param name="a_vertices">List of vertexes to extend boundaries including its coordinates..</param>
		public void Extend(System.Collections.Generic.List<domVector3D> a_vertices) {
			for (int i = 0; i < a_vertices.Count; i++) {
				Extend(a_vertices[i]);
			}
		}

		private bool m_isEmpty;
		private double m_xMin, m_xMax;
		private double m_yMin, m_yMax;
		private double m_zMin, m_zMax;
	}
}
