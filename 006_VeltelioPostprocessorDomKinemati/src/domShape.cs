/*
 * Keeps a triangulated shape (a file name, a color and an array of surfaces) together with a
 * bounding box of its vertices, and writes it to a binary triangle stream. Assigning Surfaces
 * rebuilds the box, and the BoundingBox getter fills it in on demand if it is still empty.
 * Save(path) makes the parent directory and hands a new file to Save(stream), which writes a
 * header of text and counts and then one block of vertices, optional normals and indices per
 * surface. The list type walks visitors through its elements between start and end callbacks, and
 * the interface gives COM a read-only view.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  public class domGeometryElement : domArrayElement<domGeometryElementList, IKinematicsVisitor>, IGeometryElementRO
  {
    /// <summary>
    /// The constructor resets the box through the getter; m_surfaces is still null here, so the
    /// getter does no extending first.
    /// </summary>
    public domGeometryElement(string a_fileName, Color a_color)
    {
      FileName = a_fileName;
      Color    = a_color   ;

      BoundingBox.Init();
    }

    public string FileName
    {
      get
      {
        return m_fileName;
      }

      internal set
      {
        m_fileName = value;
      }
    }

    public Color Color
    {
      get
      {
        return m_color;
      }

      internal set
      {
        m_color = value;
      }
    }

    public override void Accept(IKinematicsVisitor a_visitor)
    {
      a_visitor.VisitGeometryElement(this);
    }

    public override object Clone()
    {
      // The base class makes the copy; the lines below then set this type's own members on it.
      domGeometryElement clone = base.Clone<domGeometryElement>();

      clone.FileName = FileName.Clone() as string;
      clone.Color    = this.Color;

      if (this.Surfaces != null)
      {
        // Array.Clone makes a shallow copy of the array, and going through the setter rebuilds the
        // clone's bounding box from the copied surfaces.
        clone.Surfaces = Surfaces.Clone() as domSurface[];
      }

      return clone;
    }

    public override eContext Context
    {
      get
      {
        return eContext.Kinematics;
      }
    }

    public domBoundingBox BoundingBox
    {
      get
      {
        // The box is only filled here when surfaces exist and it is empty, for example after
        // Init() with no later Extend.
        if ((m_surfaces != null) && m_boundingBox.IsEmpty)
        {
          for (int surfaceIndex = 0; surfaceIndex < m_surfaces.Length; ++surfaceIndex)
          {
            m_boundingBox.Extend(m_surfaces[surfaceIndex].Vertexes);
          }
        }

        return m_boundingBox;
      }
    }

    public domSurface[] Surfaces
    {
      get
      {
        return m_surfaces;
      }

      // Setting Surfaces always resets the box first, so a null array leaves it in its Init()
      // state and a new array replaces the old bounds instead of adding to them.
      set
      {
        m_surfaces = value;
        m_boundingBox.Init();

        if (m_surfaces == null) return;

        foreach (domSurface surface in m_surfaces)
        {
          m_boundingBox.Extend(surface.Vertexes);
        }
      }
    }

    public void Save(string a_path)
    {
      // With no surfaces, the method returns before any directory or file is created; File.Create
      // below replaces any existing file at the path.
      if (this.Surfaces == null) return;

      string     parentDir = Path.GetDirectoryName(a_path);

      if (!string.IsNullOrEmpty(parentDir) && !Directory.Exists(parentDir))
      {
        Directory.CreateDirectory(parentDir);
      }

      using (FileStream stream = File.Create(a_path))
      {
        Save(stream);
      }
    }

    /// <summary>
    /// Surfaces must not be null here, since its Length is read without a check; Save(path) checks
    /// this before it calls in.
    /// </summary>
    public void Save(Stream a_stream)
    {
      char[] header = "DMT Triangles saved by Veltelio PostProcessor in MM".ToCharArray();

      for (int charIndex = 0; charIndex < header.Length; ++charIndex)
      {
        a_stream.Write(BitConverter.GetBytes((Char)header[charIndex]), 0, 1); // Write string data as ASCII one byte per character
      }

      // The null byte ends the text header; the byte-order marker, the USE_FLOAT flag and the
      // three counts follow as 2, 4, 4, 4 and 4 bytes.
      a_stream.WriteByte((byte)'\0');

      a_stream.Write(BitConverter.GetBytes((UInt16)domSurfaceReader.ByteOrderMarker), 0, 2);
      a_stream.Write(BitConverter.GetBytes((UInt32)USE_FLOAT), 0, 4);
      a_stream.Write(BitConverter.GetBytes((UInt32)this.Surfaces.Length), 0, 4);
      //Calculate  total number of vertex coordinate triples and total number of triangles at first
      uint numSurfaceVertices       = 0;
      uint totalTrianglesAllSurface = 0;
      for (int surfaceIndex = 0; surfaceIndex < this.Surfaces.Length; ++surfaceIndex)
      {        
        numSurfaceVertices       += (uint)this.Surfaces[surfaceIndex].Vertexes.Length;
        // Integer division drops leftover indexes: 9 indexes give 3 triangles, and 10 also give 3.
        totalTrianglesAllSurface += (uint)this.Surfaces[surfaceIndex].Indexes.Length / 3;      
      }

      a_stream.Write(BitConverter.GetBytes(numSurfaceVertices), 0, 4);
      a_stream.Write(BitConverter.GetBytes(totalTrianglesAllSurface), 0, 4);

      foreach (domSurface surface in this.Surfaces)
      {
        // Each surface block begins with three 4-byte values: the smoothed flag as 0 or 1, the
        // vertex count and the triangle count.
        uint isSmoothed        = surface.IsSmoothed ? (uint)1 : 0;
        uint numSurfaceTriples = (uint)surface.Indexes.Length / 3;
        a_stream.Write(BitConverter.GetBytes(isSmoothed),               0, 4);
        a_stream.Write(BitConverter.GetBytes(surface.Vertexes.Length),  0, 4);
        a_stream.Write(BitConverter.GetBytes(numSurfaceTriples),        0, 4);

        // Smoothed surfaces interleave six values per vertex, the position followed by its normal,
        // so Normals needs at least as many entries as Vertexes.
        if (surface.IsSmoothed)
        {
          for (int vertexIndex = 0; vertexIndex < surface.Vertexes.Length; ++vertexIndex)
          {
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].X), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].Y), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].Z), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Normals[vertexIndex].X), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Normals[vertexIndex].Y), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Normals[vertexIndex].Z), 0, 4);
          }
        }
        else
        {
          for (int vertexIndex = 0; vertexIndex < surface.Vertexes.Length; ++vertexIndex)
          {
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].X), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].Y), 0, 4);
            a_stream.Write(BitConverter.GetBytes(surface.Vertexes[vertexIndex].Z), 0, 4);
          }
        }

        // The index width depends on this surface's own vertex count: 1000 vertices give 2 bytes
        // per index, 70000 give 4. Only the first bytes of each value's BitConverter output are
        // written.
        int numBytesPerTriangle = surface.Vertexes.Length < 65536 ? 2 : 4;
        for (int index = 0; index < surface.Indexes.Length; ++index)
        {
          a_stream.Write(BitConverter.GetBytes(surface.Indexes[index]), 0, numBytesPerTriangle);
        }

        // A copy of the byte-order marker ends every surface block.
        a_stream.Write(BitConverter.GetBytes((UInt16)domSurfaceReader.ByteOrderMarker), 0, 2);
      }
    }

    /// <summary>
    /// Writes the same header layout as the start of Save(stream), using the helper writers and the
    /// Total properties in place of the inline loops.
    /// </summary>
    private void SaveHeader(Stream a_stream)
    {
      char[] header = "DMT Triangles saved by Veltelio PostProcessor in MM".ToCharArray();

      for (int charIndex = 0; charIndex < header.Length; ++charIndex)
      {
        a_stream.Write(BitConverter.GetBytes((Char)header[charIndex]), 0, 1);    // Write string data as ASCII one byte per character
      }

      a_stream.WriteByte((byte)'\0');

      WriteShort(domSurfaceReader.ByteOrderMarker, a_stream);
      WriteInt(USE_FLOAT, a_stream);
      WriteInt(this.TotalSurfaces, a_stream);
      WriteInt(this.TotalVertexes, a_stream);
      WriteInt(this.TotalTriangles, a_stream);
    }

    private uint TotalSurfaces
    {
      get
      {
        return (uint)(Surfaces.Length);
      }
    }

    /// <summary>
    /// Sums vertex counts over all surfaces; like TotalTriangles and TotalSurfaces, it needs
    /// Surfaces to be non-null.
    /// </summary>
    private uint TotalVertexes
    {
      get
      {
        uint totalSurfaceVertices = 0;
        for (int surfaceIndex = 0; surfaceIndex < this.Surfaces.Length; ++surfaceIndex)
        {
          totalSurfaceVertices += (uint)Surfaces[surfaceIndex].Vertexes.Length;
        }
        
        return totalSurfaceVertices;
      }
    }

    private uint TotalTriangles
    {
      get
      {
        uint totalTrianglesAllSurface = 0;
        for (int surfaceIndex = 0; surfaceIndex < this.Surfaces.Length; surfaceIndex++)
        {
          totalTrianglesAllSurface += (uint)Surfaces[surfaceIndex].Indexes.Length / 3;
        }

        return totalTrianglesAllSurface;
      }
    }    

    private void WriteInt(uint a_value, Stream a_stream)
    {
      uint fourByte = (UInt32)a_value;
      a_stream.Write(BitConverter.GetBytes(fourByte), 0, 4);
    }

    /// <summary>
    /// Casting to ushort keeps only the low 16 bits: 0x12345 is written as 0x2345.
    /// </summary>
    private void WriteShort(uint a_value, Stream a_stream)
    {
      ushort twoByte = (UInt16)a_value;
      a_stream.Write(BitConverter.GetBytes(twoByte), 0, 2);
    }

    private void WriteFloat(float a_value, Stream a_stream)
    {
      a_stream.Write(BitConverter.GetBytes(a_value), 0, 4);
    }

    private string                         m_fileName    = string.Empty;
    private Color                          m_color       = Color.White;
    private domSurface[]                   m_surfaces;
    /// <summary>
    /// Filled by the Surfaces setter and, when still empty, by the BoundingBox getter.
    /// </summary>
    private readonly domBoundingBox        m_boundingBox = new domBoundingBox();
    /// <summary>
    /// Written as the 4-byte field that follows the byte-order marker in the header.
    /// </summary>
    private const    int                   USE_FLOAT     = 1;
  }

  public class domGeometryElementList : domArrayElementList<domGeometryElement, IKinematicsVisitor>, IKinematicsElementArrayListRO
  {
    #region Implementation of IKinematicsElement
    public override eContext Context
    {
      get
      {
        return eContext.Kinematics;
      }
    }

    public override void Accept(IKinematicsVisitor a_visitor)
    {
      // If VisitGeometryElementListStart returns false, the elements are not visited and
      // VisitGeometryElementListEnd is not called.
      if (a_visitor.VisitGeometryElementListStart(this))
      {
        foreach (domGeometryElement shape in this)
        {
          shape.Accept(a_visitor);
        }

        a_visitor.VisitGeometryElementListEnd(this);
      }
    }

    public override object Clone()
    {
        return domCloner.CloneArrayList<domGeometryElementList, domGeometryElement>(this);
    }
    #endregion

    #region IElementRO
    /// <summary>
    /// Returns the element at the index as a plain object for the read-only list interface.
    /// </summary>
    public object Get(int index)
    {
        return base[index];
    }
    #endregion
  }

  /// <summary>
  /// A read-only view exposed to COM under a fixed GUID, so that callers outside .NET can read the
  /// element's bounds, color, file name and surfaces.
  /// </summary>
  [Guid("E64B1C85-12DF-4E83-88BF-D2AC767F2CD0"), ComVisible(true)] public interface IGeometryElementRO
  {
    domBoundingBox BoundingBox { get; }
    Color Color { get; }
    string FileName { get; }
    Veltelio.Postprocessor.Dom.Fundamental.domSurface[] Surfaces { get; }
  }
}
