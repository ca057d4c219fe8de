using System;
using System.Collections.Generic;
using System.IO;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary>
    /// Reads machine part meshes from a binary format: a zero-terminated comment, a 16-bit marker
    /// that fixes the byte order, a header, and then one block per surface.
    /// </summary>
    public class domSurfaceReader
    {
        private const ushort m_chunkMarker = 1000;

        /// <summary>
        /// Marker that frames the header and each surface; written in native order, it tells the
        /// reader the byte order of the file.
        /// </summary>
        public const ushort ByteOrderMarker = m_chunkMarker;

        /// <summary>
        /// Constructor.
        /// </summary>
        public domSurfaceReader()
        {
        }

        /// <summary>
        /// Read surface object from STL file.
        /// </summary>
        /// <param name="a_path">Path to file to read.</param>
        /// <returns>Surface objects.</returns>
        public domSurface[] Read(string a_path)
        {
            // Only files are read here: the built-in machine patterns of this version carry no
            // models.
            if (!File.Exists(a_path))
                throw new Exception("Cannot create stream.");

            return Read(new FileStream(a_path, FileMode.Open, FileAccess.Read));
        }

        /// <summary>
        /// Read surface objects from a stream; the stream is disposed whether the read succeeds or
        /// fails.
        /// </summary>
        /// <param name="a_stream">Stream positioned at the start of the data.</param>
        /// <returns>Surface objects.</returns>
        public domSurface[] Read(Stream a_stream)
        {
            // The comment is skipped by position, so a stream that cannot seek (a zip entry) is
            // read into memory first.
            Stream source = a_stream;
            if (!source.CanSeek)
            {
                source = new MemoryStream();
                using (a_stream)
                    a_stream.CopyTo(source);
                source.Position = 0;
            }
            using (Stream stream = source)
            {
                bool isFloats = true;
                uint surfacesCount = 0;
                ushort chunkMarker;
                StreamNative reader = new StreamNative(stream);

                // skip comment
                do { } while (stream.Position < stream.Length && stream.ReadByte() != 0);

                // read chunk
                chunkMarker = LoadUInt16(reader);
                // If the marker does not read as 1000 in this machine's byte order, the file was
                // written in the other order, so every later value has its bytes reversed. Only
                // this first marker is read in native order.
                if (chunkMarker != m_chunkMarker)
                    reader = new StreamInverse(stream);

                // read data
                isFloats = 1 == LoadUInt32(reader);
                surfacesCount = LoadUInt32(reader);
                // Two header words that are read only to move past them.
                LoadUInt32(reader);
                LoadUInt32(reader);

                // load surfaces
                var surface = new List<domSurface>();
                for (uint i = 0; i < surfacesCount; ++i)
                    surface.Add(LoadSurface(reader, isFloats, chunkMarker));
                return surface.ToArray();
            }
        }

        /// <summary>
        /// Read surface from stream.
        /// </summary>
        /// <param name="a_stream">Input stream.</param>
        /// <param name="a_isFloats">If vertex data stored as floats.</param>
        /// <returns>Surface.</returns>
        private domSurface LoadSurface(
            StreamNative a_stream, bool a_isFloats, ushort a_marker)
        {
            // read data
            bool isWithNormals = false;
            // Header of the surface: normals flag, vertex count, triangle count.
            uint verticesCount = 0;
            uint trianglesCount = 0;

            isWithNormals = 0 != LoadUInt32(a_stream);
            verticesCount = LoadUInt32(a_stream);
            trianglesCount = LoadUInt32(a_stream);

            // store vertexes
            var readVertexes = new List<domVector3D>();
            var readNormals = new List<domVector3D>();
            var readIndexes = new List<uint>();
            // Done in long arithmetic, so a large triangle count cannot overflow the index count.
            long indexCount = (long)trianglesCount * 3;

            // read vertexes
            if (a_isFloats)
            {
                for (uint i = 0; i < verticesCount; ++i)
                {
                    var vertex = new domVector3D();
                    var normal = new domVector3D();
                    vertex.X = LoadFloat(a_stream);
                    vertex.Y = LoadFloat(a_stream);
                    vertex.Z = LoadFloat(a_stream);

                    if (isWithNormals)
                    {
                        normal.X = LoadFloat(a_stream);
                        normal.Y = LoadFloat(a_stream);
                        normal.Z = LoadFloat(a_stream);
                    }
                    readVertexes.Add(vertex);
                    // A normal is stored for every vertex, even when the file has none, so both
                    // lists stay the same length. Without file normals these zero vectors are
                    // replaced further down.
                    readNormals.Add(normal);
                }
            }
            else
            {
                for (uint i = 0; i < verticesCount; ++i)
                {
                    var vertex = new domVector3D();
                    var normal = new domVector3D();
                    // Doubles are cut down to float precision, because domVector3D stores floats.
                    vertex.X = (float)LoadDouble(a_stream);
                    vertex.Y = (float)LoadDouble(a_stream);
                    vertex.Z = (float)LoadDouble(a_stream);

                    if (isWithNormals)
                    {
                        normal.X = (float)LoadDouble(a_stream);
                        normal.Y = (float)LoadDouble(a_stream);
                        normal.Z = (float)LoadDouble(a_stream);
                    }
                    readVertexes.Add(vertex);
                    readNormals.Add(normal);
               }
            }

            // read triangles
            if (verticesCount < (1 << 16))
            {
                // use ushorts
                for (long i = 0; i < indexCount; ++i)
                    readIndexes.Add(CheckIndex(LoadUInt16(a_stream), verticesCount));
            }
            else
            {
                // use uints
                for (long i = 0; i < indexCount; ++i)
                    readIndexes.Add(CheckIndex(LoadUInt32(a_stream), verticesCount));
            }

            domVector3D[] vertexArray = readVertexes.ToArray();
            domVector3D[] normalsArray = readNormals.ToArray();
            uint[] indexArray = readIndexes.ToArray();

            // complete normals and vertex array
            if (!isWithNormals)
            {
                // Without file normals, each triangle gets its own three copies of its vertices,
                // all sharing the face normal. The result has exactly three vertices per triangle
                // and the indexes become 0, 1, 2, 3, ... Shared vertices are split so that
                // neighbouring faces keep separate flat normals.
                domVector3D a, b, c;
                uint[] i = new uint[3];

                var vertexList = new List<domVector3D>(indexArray.Length);
                var normalsList = new System.Collections.Generic.List<domVector3D>(indexArray.Length);
                for (int t = 0; t < trianglesCount; ++t)
                {
                    // get vertexes
                    i[0] = indexArray[t * 3];
                    i[1] = indexArray[t * 3 + 1];
                    i[2] = indexArray[t * 3 + 2];

                    // get and normalise normal vector
                    a = vertexArray[i[0]] - vertexArray[i[1]];
                    // If a triangle has two coincident vertices, the edge has zero length and
                    // Normalise divides by zero.
                    a.Normalise();
                    b = vertexArray[i[0]] - vertexArray[i[2]];
                    b.Normalise();
                    // The cross product of two unit edges is not normalised again; its length is
                    // the sine of the corner angle.
                    c = a.VectorMultiply(b);
                    // split vertexes and normals values
                    for (int j = 0; j < 3; ++j)
                    {
                        // The index is rewritten in place. This is safe because the original value
                        // was already copied into i before the loop.
                        indexArray[t * 3 + j] = (uint)vertexList.Count;

                        // store new vertex
                        vertexList.Add(vertexArray[i[j]]);
                        // store unified normal
                        normalsList.Add(c);
                    }
                }
                // replace vertexes and normals arrays
                vertexArray = vertexList.ToArray();
                normalsArray = normalsList.ToArray();
            }

            // read additional bytes
            LoadUInt16(a_stream);

            return new domSurface(vertexArray, normalsArray, indexArray);
        }

        private static uint CheckIndex(uint a_index, uint a_verticesCount)
        {
            // Each index is checked before use, so a corrupt index stops the load at once instead
            // of failing later during the normal calculation.
            if (a_index >= a_verticesCount)
                throw new Exception("Vertex index out of range.");
            return a_index;
        }

        /// <summary>
        /// Read unsinged integer from stream.
        /// </summary>
        /// <param name="a_stream">Input stream.</param>
        /// <returns>Unsigned integer.</returns>
        protected static uint LoadUInt32(StreamNative a_stream)
        {
            byte[] buffer = new byte[4];
            a_stream.Read(buffer, 4);
            return BitConverter.ToUInt32(buffer, 0);
        }

        /// <summary>
        /// Read unsinged 16 bit integer from stream.
        /// </summary>
        /// <param name="a_stream">Input stream.</param>
        /// <returns>Unsigned 16 bit integer.</returns>
        protected static ushort LoadUInt16(StreamNative a_stream)
        {
            byte[] buffer = new byte[2];
            a_stream.Read(buffer, 2);
            return BitConverter.ToUInt16(buffer, 0);
        }

        /// <summary>
        /// Read float from stream.
        /// </summary>
        /// <param name="a_stream">Input stream.</param>
        /// <returns>Float.</returns>
        protected static float LoadFloat(StreamNative a_stream)
        {
            byte[] buffer = new byte[4];
            a_stream.Read(buffer, 4);
            return BitConverter.ToSingle(buffer, 0);
        }

        /// <summary>
        /// Read double from stream.
        /// </summary>
        /// <param name="a_stream">Input stream.</param>
        /// <returns>Double.</returns>
        protected static double LoadDouble(StreamNative a_stream)
        {
            byte[] buffer = new byte[8];
            a_stream.Read(buffer, 8);
            return BitConverter.ToDouble(buffer, 0);
        }

        protected class StreamNative : IDisposable
        {
            public StreamNative(Stream a_stream)
            {
                m_stream = a_stream;
            }

            public virtual void Read(byte[] a_buffer, int a_count)
            {
                // A short read counts as end of data. A stream that returns fewer bytes than asked
                // for but still has more would also trigger this.
                if (m_stream.Read(a_buffer, 0, a_count) != a_count)
                    throw new Exception("Stream finished.");
            }

            public void Dispose()
            {
                m_stream.Dispose();
            }

            private readonly Stream m_stream;
        }

        protected class StreamInverse : StreamNative
        {
            public StreamInverse(Stream a_stream)
                : base(a_stream)
            { }

            /// <summary>
            /// Reverses the bytes of each whole value to convert between big-endian and
            /// little-endian. This only works because every read fetches one value of exactly its
            /// own size.
            /// </summary>
            public override void Read(byte[] a_buffer, int a_count)
            {
                base.Read(a_buffer, a_count);
                for (int i = 0; i < a_count / 2; ++i)
                {
                    var b = a_buffer[i];
                    a_buffer[i] = a_buffer[a_count - 1 - i];
                    a_buffer[a_count - 1 - i] = b;
                }
            }
        }
    }
}
