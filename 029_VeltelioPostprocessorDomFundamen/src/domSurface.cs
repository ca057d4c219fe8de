using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Fundamental {
	/// <summary>	
	/// A single triangle in shading mode surface data to visualize simulation result. 
	/// </summary>
	/// <remarks>	
	/// Based on several triangle surfaces, simulation preview window may property draw 
	/// 	convenient surface of simulation. 
	/// </remarks>
	public class domSurface {

		/// <summary> Triangle object initialization</summary>
		///<remarks> If coordinates of vertexes are wrong or the last 
		/// has the same coordinate (as a dot with Z=0 or a line with Z=0, or all vertexes 
		/// has the same position), the triangle will be preserved, but will have wrong normal 
		/// (zero vector). Shading algorithm will have no effect at this triangle. So it is 
		/// important to ensure defining coordinate is correct and not to use zero coordinates
		/// </remarks>
		public domSurface(domVector3D[] a_vertexes, domVector3D[] a_normals, uint[] a_indexes) {
			// Normals are given, so Normals never recomputes; smoothed shading uses them per
			// vertex.
			m_vertexes = a_vertexes;
			m_normals = a_normals;
			m_indexes = a_indexes;
			m_isSmoothed=true;
		}//eo use other constructor

		/// <summary> Triangle object initialization</summary>
		///<remarks> If coordinates of vertexes are wrong or the last 
		/// has the same coordinate (as a dot with Z=0 or a line with Z=0, or all vertexes 
		/// has the same position), the triangle will be preserved, but will have wrong normal 
		/// (zero vector). Shading algorithm will have no effect at this triangle. So it is 
		/// important to ensure defining coordinate is correct and not to use zero coordinates
		/// </remarks>
		public domSurface(domVector3D[] a_vertexes, uint[] a_indexes) {
			// No normals are given, so Normals computes one per triangle on first read and this
			// surface is flat-shaded.
			m_vertexes = a_vertexes;
			m_indexes = a_indexes;
			m_isSmoothed=false;
		}//eo use other constructor

		/// <summary> Coordinates of triangles hedges. May not correspond to following section </summary>
		/// <value>value is array of coordinates</value>
		public domVector3D[] Vertexes {
			get {
				return m_vertexes;
			}
		}//eo Vertexes

		/// <summary> 3D coordinates of arrays </summary>
		///<remarks> Array of normal vectors. Each vertex has it own normal, which actually 
		/// represents triangle normal or summ of triangle normals with common vertex  </remarks>
		/// <value>value is array of coordinates</value>
		public domVector3D[] Normals {
			get {
				if (m_normals == null) {
					// Computed once and cached, so later changes to Vertexes or Indexes leave the
					// normals stale.
					CalcNormals();
				}
				return m_normals;
			}
		}//eo Normals

		/// <summary> Array of triple indexes of vertexes </summary>
		///<remarks> Any three indexes represent vertexes of a triangle.
		/// Index associates the first element in vertexes array for each sequence of three indexes. 
		/// In this case vertexes array represents any information. E.g. z-color distribution.
		/// Indexes is numeric ID, which should be unique for each triangle. The value of ID can be 
		/// any, but should point to proper vertex in itemized ArrayList</remarks>
		/// <value>value is array of coordinates</value>
		public uint[] Indexes {
			get {
				return m_indexes;
			}
		}

		/// <summary> Determines whether normals to be used for shading or common triangle face should be used.
		/// Flat face surface shadings is set to follow some normal direction or to be uniformly shaded otherwise </summary>
		/// <value>If true smoothed shading is used, otherwise flat face shadeing</value>
		public bool IsSmoothed {
			get {
				return m_isSmoothed;
			}
		}//eo IsSmoothed

		private void CalcNormals() {
			domVector3D v0, v1;
			List< domVector3D > normals=new List< domVector3D >();

			// compute one normal for each triangle
			for (int i = 0; i < Indexes.Length; i += 3) {
				// v0 and v1 are local copies of a struct, so Normalise changes them and leaves
				// Vertexes unchanged.
				v0= Vertexes[Indexes[i]] - Vertexes[Indexes[i + 1]];
				// A degenerate edge of zero length divides by zero here and gives NaN components.
				v0.Normalise();
				v1= Vertexes[Indexes[i]] - Vertexes[Indexes[i + 2]];
				v1.Normalise();
				// The cross product of two unit edges has length sin(angle), so the result is
				// normalised to unit length before it is stored.
				domVector3D n = v0.VectorMultiply(v1);
				n.Normalise();
				normals.Add(n);
			}

			m_normals = normals.ToArray();
		}//eo CalcNormals

		private domVector3D[] m_vertexes;
		private domVector3D[] m_normals;
		private uint[] m_indexes;
		private bool m_isSmoothed;
	}


}
