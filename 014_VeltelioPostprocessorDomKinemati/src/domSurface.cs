/*
 * Holds a triangle mesh as three arrays, stored by reference: vertex positions, per-vertex normals
 * and indices. Each group of three Indexes entries names the vertices of one triangle, and
 * domSurfaceReader fills Normals in parallel with Vertexes.
 */
namespace Veltelio.Postprocessor.Dom.Kinematics48
{
    public class domSurface
    {
        public domSurface(domVector3D[] a_vertexes, domVector3D[] a_normals, uint[] a_indexes)
        {
            m_vertexes = a_vertexes;
            m_normals = a_normals;
            m_indexes = a_indexes;
        }

        public domVector3D[] Vertexes
        {
            get { return m_vertexes; }
        }

        public domVector3D[] Normals
        {
            get { return m_normals; }
        }

        public uint[] Indexes
        {
            get { return m_indexes; }
        }

        private readonly domVector3D[] m_vertexes;
        private readonly domVector3D[] m_normals;
        private readonly uint[] m_indexes;
    }
}
