/*
 * Builds triangle meshes for simple solids (box, cylinder, cone, truncated cone and hemisphere)
 * and builds point lists for arrow glyphs, passing every point through the shared m_matrix. Shape
 * methods feed corners to AppendQuad, which splits each quad into two triangles, and each triangle
 * passes its corners to AppendPoint. AppendPoint reuses an existing vertex when both position and
 * normal match, so the index list grows by one per corner while the parallel vertex and normal
 * lists grow only for new vertices. EndSurface copies the three lists into a domSurface. The arrow
 * methods write transformed points into a list they return and leave the shared mesh lists
 * untouched.
 */
using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicGeometryGenerator
    {
        /// <summary>
        /// Shape methods append three entries per triangle; each entry is a position in both
        /// m_vertexes and m_normals.
        /// </summary>
        protected List<uint> m_indexes;
        /// <summary>
        /// Kept parallel with m_normals: entry i of each describes the same vertex, and AppendPoint
        /// relies on this when it searches for a match.
        /// </summary>
        protected List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> m_vertexes;
        protected List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> m_normals;
        /// <summary>
        /// Sectors per full circle. The round shapes step by a hard-coded π/20, so 40 steps make
        /// exactly 2π; changing this constant alone would leave circles open or wrap past their
        /// start.
        /// </summary>
        protected const int m_nCircleSectors = 40;
        /// <summary>
        /// Gets one domSurface per EndSurface call. Clear empties this list, while BeginShape
        /// replaces the list object, so a reference taken earlier keeps the old surfaces.
        /// </summary>
        protected List<Dom.Fundamental.domSurface> m_surfaces;
        /// <summary>
        /// Applied by every AppendPoint overload; the arrow methods set it for their own points and
        /// then reinitialise it.
        /// </summary>
        protected uicMatrix m_matrix = new uicMatrix();

        public uicGeometryGenerator()
        {
            m_indexes = new List<uint>();
            m_vertexes = new List<Dom.Fundamental.domVector3D>();
            m_normals = new List<Dom.Fundamental.domVector3D>();
            m_surfaces = new List<Dom.Fundamental.domSurface>();
        }

        /// <summary>
        /// Shared instance. All mesh state is per object, so users of Instance see each other's
        /// points until Clear is called.
        /// </summary>
        static private uicGeometryGenerator m_instance = new uicGeometryGenerator();
        static public uicGeometryGenerator Instance { get { return m_instance; } }

        /// <summary>
        /// Also replaces m_matrix with a new uicMatrix, so a transform left over from earlier use
        /// does not carry into the next shape.
        /// </summary>
        public virtual void Clear()
        {
            m_indexes.Clear();
            m_vertexes.Clear();
            m_normals.Clear();
            m_matrix = new uicMatrix();
            m_surfaces.Clear();
        }

        protected void BeginShape()
        {
            m_surfaces = new List<Dom.Fundamental.domSurface>();
        }

        protected void BeginSurface()
        {
        }

        /// <summary>
        /// Copies the current lists into arrays without emptying them, so a second surface built
        /// without Clear repeats every vertex and index of the first.
        /// </summary>
        protected void EndSurface()
        {
            m_surfaces.Add(new Veltelio.Postprocessor.Dom.Fundamental.domSurface(m_vertexes.ToArray(), m_normals.ToArray(), m_indexes.ToArray()));
        }

        /// <summary>
        /// Only transforms the point and appends it to the caller's list: no normal, no duplicate
        /// search and no index, so the shared mesh is not touched.
        /// </summary>
        public void AppendPoint(List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> a_list, float a_x, float a_y, float a_z)
        {
            a_list.Add(m_matrix.Transform(a_x, a_y, a_z));
        }

        /// <summary>
        /// Position and normal both go through m_matrix before the search, so matching is done on
        /// transformed values. The search is linear over all vertices, so a shape with n corners
        /// costs on the order of n² comparisons. Example: AppendQuad's corners 0,1,2 then 0,2,3
        /// with one normal give four vertices and the indexes 0,1,2,0,2,3.
        /// </summary>
        public void AppendPoint(float a_x, float a_y, float a_z, float a_nx, float a_ny, float a_nz)
        {
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D o = m_matrix.Transform(a_x, a_y, a_z);
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D no = m_matrix.TransformNormal(a_nx, a_ny, a_nz);
            for (int i = 0; i < m_vertexes.Count; i++)
            {
                // A vertex is shared only when both position and normal match, so a corner on a
                // sharp edge, which gets a different normal on each face, is stored once per face.
                if (m_vertexes[i].Equals(o) && m_normals[i].Equals(no))
                {
                    m_indexes.Add((uint)i);
                    return;
                }
            }
            // The index is taken before the add, so it equals the new vertex's position in both
            // lists.
            m_indexes.Add((uint)m_vertexes.Count);
            m_vertexes.Add(o);
            m_normals.Add(no);
        }

        public void AppendPoint(float a_x, float a_y, float a_z, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n)
        {
            AppendPoint(a_x, a_y, a_z, a_n.X, a_n.Y, a_n.Z);
        }

        /// <summary>
        /// All three corners get the same normal, which gives a flat-shaded triangle.
        /// </summary>
        public void AppendTriangle(float a_x0, float a_y0, float a_z0, float a_x1, float a_y1, float a_z1, float a_x2, float a_y2, float a_z2, float a_nx, float a_ny, float a_nz)
        {
            AppendPoint(a_x0, a_y0, a_z0, a_nx, a_ny, a_nz);
            AppendPoint(a_x1, a_y1, a_z1, a_nx, a_ny, a_nz);
            AppendPoint(a_x2, a_y2, a_z2, a_nx, a_ny, a_nz);
        }

        public void AppendTriangle(float a_x0, float a_y0, float a_z0, float a_x1, float a_y1, float a_z1, float a_x2, float a_y2, float a_z2, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n)
        {
            AppendPoint(a_x0, a_y0, a_z0, a_n);
            AppendPoint(a_x1, a_y1, a_z1, a_n);
            AppendPoint(a_x2, a_y2, a_z2, a_n);
        }

        public void AppendTriangle(float a_x0, float a_y0, float a_z0, float a_nx0, float a_ny0, float a_nz0, float a_x1, float a_y1, float a_z1, float a_nx1, float a_ny1, float a_nz1, float a_x2, float a_y2, float a_z2, float a_nx2, float a_ny2, float a_nz2)
        {
            AppendPoint(a_x0, a_y0, a_z0, a_nx0, a_ny0, a_nz0);
            AppendPoint(a_x1, a_y1, a_z1, a_nx1, a_ny1, a_nz1);
            AppendPoint(a_x2, a_y2, a_z2, a_nx2, a_ny2, a_nz2);
        }

        public void AppendTriangle(float a_x0, float a_y0, float a_z0, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n0, float a_x1, float a_y1, float a_z1, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n1, float a_x2, float a_y2, float a_z2, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n2)
        {
            AppendPoint(a_x0, a_y0, a_z0, a_n0);
            AppendPoint(a_x1, a_y1, a_z1, a_n1);
            AppendPoint(a_x2, a_y2, a_z2, a_n2);
        }

        /// <summary>
        /// Splits along the 0–2 diagonal into (0,1,2) and (0,2,3), so the four corners must be
        /// given in order around the outline.
        /// </summary>
        public void AppendQuad(float a_x0, float a_y0, float a_z0, float a_x1, float a_y1, float a_z1, float a_x2, float a_y2, float a_z2, float a_x3, float a_y3, float a_z3, float a_nx, float a_ny, float a_nz)
        {
            AppendTriangle(a_x0, a_y0, a_z0, a_x1, a_y1, a_z1, a_x2, a_y2, a_z2, a_nx, a_ny, a_nz);
            AppendTriangle(a_x0, a_y0, a_z0, a_x2, a_y2, a_z2, a_x3, a_y3, a_z3, a_nx, a_ny, a_nz);
        }

        public void AppendQuad(float a_x0, float a_y0, float a_z0, float a_nx0, float a_ny0, float a_nz0, float a_x1, float a_y1, float a_z1, float a_nx1, float a_ny1, float a_nz1, float a_x2, float a_y2, float a_z2, float a_nx2, float a_ny2, float a_nz2, float a_x3, float a_y3, float a_z3, float a_nx3, float a_ny3, float a_nz3)
        {
            AppendTriangle(a_x0, a_y0, a_z0, a_nx0, a_ny0, a_nz0, a_x1, a_y1, a_z1, a_nx1, a_ny1, a_nz1, a_x2, a_y2, a_z2, a_nx2, a_ny2, a_nz2);
            AppendTriangle(a_x0, a_y0, a_z0, a_nx0, a_ny0, a_nz0, a_x2, a_y2, a_z2, a_nx2, a_ny2, a_nz2, a_x3, a_y3, a_z3, a_nx3, a_ny3, a_nz3);
        }

        public void AppendQuad(float a_x0, float a_y0, float a_z0, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n0, float a_x1, float a_y1, float a_z1, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n1, float a_x2, float a_y2, float a_z2, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n2, float a_x3, float a_y3, float a_z3, Veltelio.Postprocessor.Dom.Fundamental.domVector3D a_n3)
        {
            AppendTriangle(a_x0, a_y0, a_z0, a_n0, a_x1, a_y1, a_z1, a_n1, a_x2, a_y2, a_z2, a_n2);
            AppendTriangle(a_x0, a_y0, a_z0, a_n0, a_x2, a_y2, a_z2, a_n2, a_x3, a_y3, a_z3, a_n3);
        }

        /// <summary>
        /// Centred on a_cx and a_cy but not in z: the base sits at a_cz and the top at a_cz + a_h.
        /// Example: centre (0,0,0), w = 2, l = 4, h = 1 gives x in [-1,1], y in [-2,2] and z in
        /// [0,1]. Each face has its own normal, so no corner is shared between faces, and the box
        /// ends with 24 vertices and 36 indexes. EndSurface is not called here, so the triangles
        /// stay in the lists until a later EndSurface.
        /// </summary>
        public void Box(float a_cx, float a_cy, float a_cz, float a_w, float a_l, float a_h)
        {
            float x0 = a_cx - (float)0.5 * a_w;
            float x1 = a_cx + (float)0.5 * a_w;
            float y0 = a_cy - (float)0.5 * a_l;
            float y1 = a_cy + (float)0.5 * a_l;
            float z0 = a_cz;
            float z1 = a_cz + a_h;

            AppendQuad(x1, y0, z0, x1, y1, z0, x0, y1, z0, x0, y0, z0, + 0, + 0, + 1);
            AppendQuad(x0, y0, z1, x0, y1, z1, x1, y1, z1, x1, y0, z1, + 0, + 0, - 1);
            AppendQuad(x1, y0, z1, x1, y1, z1, x1, y1, z0, x1, y0, z0, - 1, + 0, + 0);
            AppendQuad(x0, y0, z0, x0, y1, z0, x0, y1, z1, x0, y0, z1, + 1, + 0, + 0);
            AppendQuad(x0, y1, z0, x1, y1, z0, x1, y1, z1, x0, y1, z1, + 0, - 1, + 0);
            AppendQuad(x0, y0, z1, x1, y0, z1, x1, y0, z0, x0, y0, z0, + 0, + 1, + 0);
        }

        /// <summary>
        /// Stands on a_cz with its top at a_cz + a_height. The start point is at angle −π/20, so
        /// sector i spans (i−1)·π/20 to i·π/20 and the 40 sectors cover the full turn. Each sector
        /// adds a top fan triangle with normal +z, a side quad, and a bottom fan triangle with
        /// normal −z whose corners are listed in reverse order so that it winds the other way.
        /// </summary>
        public void Cylinder(float a_cx, float a_cy, float a_cz, float a_radius, float a_height)
        {
            // old_n and n hold the side normals at the previous and current angle. They are radial
            // (x, y, 0) normalised, so side vertices are smoothly shaded and shared by
            // neighbouring quads.
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D old_n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            double dAngle = Math.PI / 20;
            float oldX;
            float oldY;
            float x = (float)(a_radius * Math.Cos(-dAngle));
            float y = (float)(a_radius * Math.Sin(-dAngle));
            n.Init(x, y, 0);
            n.Normalise();
            for (int i = 0; i < m_nCircleSectors; i++)
            {
                oldX = x;
                oldY = y;
                old_n.Init(n.X, n.Y, n.Z);
                x = (float)(a_radius * Math.Cos(i * dAngle));
                y = (float)(a_radius * Math.Sin(i * dAngle));
                n.Init(x, y, 0);
                n.Normalise();
                // The cap centre has the same position and normal in every sector, so AppendPoint
                // stores it once.
                AppendTriangle(a_cx, a_cy, a_cz + a_height, a_cx + oldX, a_cy + oldY, a_cz + a_height, a_cx + x, a_cy + y, a_cz + a_height, + 0, + 0, + 1);
                AppendQuad(a_cx + oldX, a_cy + oldY, a_cz, old_n.X, old_n.Y, old_n.Z, a_cx + x, a_cy + y, a_cz, n.X, n.Y, n.Z, a_cx + x, a_cy + y, a_cz + a_height, n.X, n.Y, n.Z, a_cx + oldX, a_cy + oldY, a_cz + a_height, old_n.X, old_n.Y, old_n.Z);
                AppendTriangle(a_cx, a_cy, a_cz, a_cx + x, a_cy + y, a_cz, a_cx + oldX, a_cy + oldY, a_cz, + 0, + 0, - 1);
            }
            EndSurface();
        }

        /// <summary>
        /// Appends points in pairs, all with normal (0,0,1), so only position decides sharing. Each
        /// sector adds a top arc pair and a bottom arc pair. When i is a multiple of 5 it adds
        /// three more pairs: top rim to top centre, bottom rim to bottom centre, and bottom rim to
        /// top rim. The values i = 0, 5, …, 35 make 8 such sectors, giving 40·4 + 8·6 = 208
        /// indexes, which is not a multiple of three.
        /// </summary>
        public void CylinderWired(float a_cx, float a_cy, float a_cz, float a_radius, float a_height)
        {
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D old_n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            double dAngle = Math.PI / 20;
            float oldX;
            float oldY;
            float x = (float)(a_radius * Math.Cos(-dAngle));
            float y = (float)(a_radius * Math.Sin(-dAngle));
            n.Init(x, y, 0);
            n.Normalise();
            for (int i = 0; i < m_nCircleSectors; i++)
            {
                oldX = x;
                oldY = y;
                old_n.Init(n.X, n.Y, n.Z);
                x = (float)(a_radius * Math.Cos(i * dAngle));
                y = (float)(a_radius * Math.Sin(i * dAngle));
                n.Init(x, y, 0);
                n.Normalise();
                AppendPoint(a_cx + oldX, a_cy + oldY, a_cz + a_height, 0, 0, 1);
                AppendPoint(a_cx + x, a_cy + y, a_cz + a_height, 0, 0, 1);
                AppendPoint(a_cx + oldX, a_cy + oldY, a_cz, 0, 0, 1);
                AppendPoint(a_cx + x, a_cy + y, a_cz, 0, 0, 1);
                // Round(i/5) equals i/5 only when i/5 has no fraction: i = 10 gives 2 = 2, while i
                // = 7 gives 1 ≠ 1.4.
                if (Math.Round((double)i / 5) == (double)i / 5)
                {
                    AppendPoint(a_cx + oldX, a_cy + oldY, a_cz + a_height, 0, 0, 1);
                    AppendPoint(a_cx, a_cy, a_cz + a_height, 0, 0, 1);
                    AppendPoint(a_cx + oldX, a_cy + oldY, a_cz, 0, 0, 1);
                    AppendPoint(a_cx, a_cy, a_cz, 0, 0, 1);
                    AppendPoint(a_cx + oldX, a_cy + oldY, a_cz, 0, 0, 1);
                    AppendPoint(a_cx + oldX, a_cy + oldY, a_cz + a_height, 0, 0, 1);
                }
            }
            EndSurface();
        }

        /// <summary>
        /// Puts the apex at a_cz + a_height over a base circle at a_cz and steps the same 40 angles
        /// as Cylinder, starting from −π/20. The side normals have z component a_radius / a_height,
        /// so a_height of zero makes that component infinite. There is no top cap: each sector adds
        /// one side triangle and one base triangle with normal −z.
        /// </summary>
        public virtual void Cone(float a_cx, float a_cy, float a_cz, float a_radius, float a_height)
        {
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D old_n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D t = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            double dAngle = Math.PI / 20;
            float oldX;
            float oldY;
            float x = (float)(a_radius * Math.Cos(-dAngle));
            float y = (float)(a_radius * Math.Sin(-dAngle));
            n.Init(x, y, a_radius / a_height);
            n.Normalise();
            for (int i = 0; i < m_nCircleSectors; i++)
            {
                oldX = x;
                oldY = y;
                old_n.Init(n.X, n.Y, n.Z);
                x = (float)(a_radius * Math.Cos(i * dAngle));
                y = (float)(a_radius * Math.Sin(i * dAngle));
                n.Init(x, y, a_radius / a_height);
                n.Normalise();
                // The apex normal of each sector is the normalised sum of its two rim normals, so
                // apex vertices differ from sector to sector and are not shared.
                t = old_n + n;
                t.Normalise();
                AppendTriangle(a_cx, a_cy, a_cz + a_height, t.X, t.Y, t.Z, a_cx + oldX, a_cy + oldY, a_cz, old_n.X, old_n.Y, old_n.Z, a_cx + x, a_cy + y, a_cz, n.X, n.Y, n.Z);
                AppendTriangle(a_cx, a_cy, a_cz, a_cx + oldX, a_cy + oldY, a_cz, a_cx + x, a_cy + y, a_cz, + 0, + 0, - 1);
            }
            EndSurface();
        }

        /// <summary>
        /// Base of radius a_radiusBottom at a_cz, top of radius a_radiusTop at a_cz + a_height.
        /// Unlike Cylinder, x and y run on the unit circle from angle 0 and are scaled by each
        /// radius where used. With i from 1 to 40, sector i spans (i−1)·π/20 to i·π/20.
        /// </summary>
        public void ConeTrancated(float a_cx, float a_cy, float a_cz, float a_radiusBottom, float a_radiusTop, float a_height)
        {
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D old_n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            double dAngle = Math.PI / 20;
            float oldX;
            float oldY;
            float x = (float)1;
            float y = (float)0;
            // Because x and y are unit values, (x, y, (rb − rt)/h) is the side's slant direction.
            // Example: rb = 2, rt = 1, h = 1 gives (1, 0, 1) at angle 0, which normalises to about
            // (0.707, 0, 0.707). Equal radii give z = 0, the cylinder case.
            n.Init(x, y, (a_radiusBottom - a_radiusTop) / a_height);
            n.Normalise();
            for (int i = 1; i <= m_nCircleSectors; i++)
            {
                oldX = x;
                oldY = y;
                old_n.Init(n.X, n.Y, n.Z);
                x = (float)Math.Cos(i * dAngle);
                y = (float)Math.Sin(i * dAngle);
                n.Init(x, y, (a_radiusBottom - a_radiusTop) / a_height);
                n.Normalise();
                AppendTriangle(a_cx, a_cy, a_cz + a_height, a_cx + a_radiusTop * oldX, a_cy + a_radiusTop * oldY, a_cz + a_height, a_cx + a_radiusTop * x, a_cy + a_radiusTop * y, a_cz + a_height, + 0, + 0, + 1);
                AppendQuad(a_cx + a_radiusBottom * oldX, a_cy + a_radiusBottom * oldY, a_cz, old_n, a_cx + a_radiusBottom * x, a_cy + a_radiusBottom * y, a_cz, n, a_cx + a_radiusTop * x, a_cy + a_radiusTop * y, a_cz + a_height, n, a_cx + a_radiusTop * oldX, a_cy + a_radiusTop * oldY, a_cz + a_height, old_n);
                AppendTriangle(a_cx, a_cy, a_cz, a_cx + a_radiusBottom * x, a_cy + a_radiusBottom * y, a_cz, a_cx + a_radiusBottom * oldX, a_cy + a_radiusBottom * oldY, a_cz, + 0, + 0, - 1);
            }
            EndSurface();
        }

        /// <summary>
        /// Builds a dome of radius a_radius above a_cz, closed by a flat disc at a_cz. Latitude
        /// rings sit at polar angles j·π/20 from the top for j = 1 to 10, so the last ring, at π/2,
        /// is the equator. The first loop builds the cap fan up to the pole at a_cz + a_radius,
        /// together with base disc triangles whose normal is −z. The second loop fills the band
        /// between rings j−1 and j with 40 quads. Each dome normal is the direction of its point
        /// from the centre, normalised, so the dome is smoothly shaded.
        /// </summary>
        public virtual void SemiSphere(float a_cx, float a_cy, float a_cz, float a_radius)
        {
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D pnt = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D old_n = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D xn = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            double dAngle = Math.PI / 20;
            float oldZ = a_radius;
            float old_x;
            float old_y;
            float z = (float)(a_radius * Math.Cos(0));
            float small_R = (float)(a_radius * Math.Sin(0));
            float small_z = (float)(a_radius * Math.Cos(dAngle));
            // old_x2 and old_y2 carry the cos and sin of the current azimuth between iterations
            // and between the two loops. After each full ring they end at angle 2π, which meets
            // the start at angle 0.
            float old_x2 = 1;
            float old_y2 = 0;
            float x2 = 0;
            float small_r = (float)(a_radius * Math.Sin(dAngle));
            pnt.Init(0, 0, 1);
            xn.Init(small_r * old_x2, small_r * old_y2, small_z);
            xn.Normalise();
            for (int i = 1; i <= m_nCircleSectors; i++)
            {
                old_y = old_y2;
                old_x = old_x2;
                old_n.Init(xn.X, xn.Y, xn.Z);
                old_x2 = (float)Math.Cos(i * dAngle);
                old_y2 = (float)Math.Sin(i * dAngle);
                xn.Init(small_r * old_x2, small_r * old_y2, small_z);
                xn.Normalise();
                AppendTriangle(a_cx + small_r * old_x, a_cy + small_r * old_y, a_cz + small_z, old_n,
                                a_cx + small_r * old_x2, a_cy + small_r * old_y2, a_cz + small_z, xn,
                                a_cx + 0, a_cy + 0, a_cz + a_radius, pnt);
                AppendTriangle(a_cx + 0, a_cy + 0, a_cz + 0,
                                a_cx + a_radius * old_x, a_cy + a_radius * old_y, a_cz + 0,
                                a_cx + a_radius * old_x2, a_cy + a_radius * old_y2, a_cz + 0, + 0, + 0, - 1);
            }
            // In each band, x2 and oldZ take the previous ring's radius and height before small_r
            // and small_z move to ring j. Example: j = 2 gives ring radius a_radius·sin(π/10) and
            // height a_radius·cos(π/10).
            for (int j = 2; j <= 10; j++)
            {
                x2 = small_r;
                oldZ = small_z;
                small_r = (float)(a_radius * Math.Sin(j * dAngle));
                small_z = (float)(a_radius * Math.Cos(j * dAngle));
                n.Init(x2 * old_x2, x2 * old_y2, oldZ);
                n.Normalise();
                xn.Init(small_r * old_x2, small_r * old_y2, small_z);
                xn.Normalise();
                for (int k = 1; k <= m_nCircleSectors; k++)
                {
                    old_y = old_y2;
                    old_x = old_x2;
                    pnt.Init(n.X, n.Y, n.Z);
                    old_n.Init(xn.X, xn.Y, xn.Z);
                    old_x2 = (float)Math.Cos(k * dAngle);
                    old_y2 = (float)Math.Sin(k * dAngle);
                    n.Init(x2 * old_x2, x2 * old_y2, oldZ);
                    n.Normalise();
                    xn.Init(small_r * old_x2, small_r * old_y2, small_z);
                    xn.Normalise();
                    // Corners run lower ring previous, lower ring current, upper ring current,
                    // upper ring previous. pnt holds the previous upper normal, saved before n
                    // moves on.
                    AppendQuad(a_cx + small_r * old_x, a_cy + small_r * old_y, a_cz + small_z, old_n,
                                a_cx + small_r * old_x2, a_cy + small_r * old_y2, a_cz + small_z, xn,
                                a_cx + x2 * old_x2, a_cy + x2 * old_y2, a_cz + oldZ, n,
                                a_cx + x2 * old_x, a_cy + x2 * old_y, a_cz + oldZ, pnt);
                }
            }
            EndSurface();
        }

        /// <summary>
        /// Builds the arrow along local +x and passes each point through m_matrix, which is
        /// initialised from the unit x vector, a_direction and a_origin. Points come in 9 pairs:
        /// the shaft from 0 to a_length, four lines from the tip back to the head corners at
        /// 0.8·a_length, and four edges closing the square between those corners. Example: a_length
        /// = 10 gives a tip at (10,0,0) and corners at x = 8 with y and z at ±0.5, before
        /// transformation.
        /// </summary>
        public List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> LinearArrow(Veltelio.Postprocessor.Dom.Fundamental.Point3D a_origin, Veltelio.Postprocessor.Dom.Fundamental.Point3D a_direction, Single a_length)
        {
            m_matrix.Init(new Dom.Fundamental.domVector3D(1, 0, 0),
                            new Dom.Fundamental.domVector3D((Single)a_direction.X, (Single)a_direction.Y, (Single)a_direction.Z),
                            new Dom.Fundamental.domVector3D((Single)a_origin.X, (Single)a_origin.Y, (Single)a_origin.Z));

            List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> arrow = new List<Dom.Fundamental.domVector3D>();
            AppendPoint(arrow, 0, 0, 0);
            AppendPoint(arrow, a_length, 0, 0);
            AppendPoint(arrow, a_length, 0, 0);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, 0.05f * a_length);
            AppendPoint(arrow, a_length, 0, 0);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, a_length, 0, 0);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, 0.05f * a_length);
            AppendPoint(arrow, a_length, 0, 0);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, 0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, 0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, 0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, -0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, -0.05f * a_length);
            AppendPoint(arrow, 0.8f * a_length, 0.05f * a_length, 0.05f * a_length);

            // Reset because m_matrix is shared; left set, it would also move every later
            // AppendPoint of the mesh.
            m_matrix.Init();

            return arrow; 
        }

        public List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> RotaryArrow(Veltelio.Postprocessor.Dom.Fundamental.Point3D a_origin, Veltelio.Postprocessor.Dom.Fundamental.Point3D a_direction, Single a_length)
        {
            m_matrix.Init(new Dom.Fundamental.domVector3D(1, 0, 0), 
                            new Dom.Fundamental.domVector3D((Single)a_direction.X, (Single)a_direction.Y, (Single)a_direction.Z),
                            new Dom.Fundamental.domVector3D((Single)a_origin.X, (Single)a_origin.Y, (Single)a_origin.Z));
            
            // Radius of the ring drawn around the shaft: one fifth of a_length.
            float R = a_length * 0.2f;

            // The shaft is twice a_length long, so the ring at x = a_length sits halfway along it.
            List<Veltelio.Postprocessor.Dom.Fundamental.domVector3D> arrow = LinearArrow(a_origin, a_direction, 2 * a_length);

            // LinearArrow resets m_matrix before it returns, so the transform has to be set again
            // for the ring and head points.
            m_matrix.Init(new Dom.Fundamental.domVector3D(1, 0, 0),
                            new Dom.Fundamental.domVector3D((Single)a_direction.X, (Single)a_direction.Y, (Single)a_direction.Z),
                            new Dom.Fundamental.domVector3D((Single)a_origin.X, (Single)a_origin.Y, (Single)a_origin.Z));

            double dAngle = Math.PI / 20;
            
            float y = 0;
            float z = R;
            // Starts at (y, z) = (0, R), and each step appends the previous and the next point, so
            // the ring is 40 segments measured from +z toward +y.
            for (int i = 1; i <= m_nCircleSectors; i++)
            {
                AppendPoint(arrow, a_length, y, z);
                y = (float)(R * Math.Sin(i * dAngle));
                z = (float)(R * Math.Cos(i * dAngle));
                AppendPoint(arrow, a_length, y, z);
            }

            // Adds a small head on the ring where the ring crosses y = −R. The apex is at z =
            // −0.5·R, with four lines to a square of side 0.5·R at z = +0.5·R, then the square's
            // four edges. Example: a_length = 5 gives R = 1, apex (5, −1, −0.5) and corners (5 ±
            // 0.25, −1 ± 0.25, 0.5).
            float x = 0.5f * R;
            float x1 = 0.5f * x;
            AppendPoint(arrow, a_length, -R, -x);
            AppendPoint(arrow, a_length + x1, -R + x1, x);
            AppendPoint(arrow, a_length, -R, -x);
            AppendPoint(arrow, a_length - x1, -R + x1, x);
            AppendPoint(arrow, a_length, -R, -x);
            AppendPoint(arrow, a_length + x1, -R - x1, x);
            AppendPoint(arrow, a_length, -R, -x);
            AppendPoint(arrow, a_length - x1, -R - x1, x);
            AppendPoint(arrow, a_length + x1, -R + x1, x);
            AppendPoint(arrow, a_length - x1, -R + x1, x);
            AppendPoint(arrow, a_length - x1, -R + x1, x);
            AppendPoint(arrow, a_length - x1, -R - x1, x);
            AppendPoint(arrow, a_length - x1, -R - x1, x);
            AppendPoint(arrow, a_length + x1, -R - x1, x);
            AppendPoint(arrow, a_length + x1, -R - x1, x);
            AppendPoint(arrow, a_length + x1, -R + x1, x);

            m_matrix.Init();

            return arrow;
        }
        
        protected double Sqr(double a_x)
        {
            return a_x * a_x;
        }
    }
}
