using System;
using System.Xml;
using System.IO;

namespace Veltelio.Postprocessor.Dom.Optfile48 {
  /// <summary>
  /// Converts Optfile documents of older versions to the current format. Documents that
  /// are already of the current version are returned unchanged; others are loaded with
  /// the universal reader and written back out by the Optfile writer.
  /// </summary>
  public class domOptfileConvertor
  {
    /// <summary>
    /// The reader used to load documents of any supported version.
    /// </summary>
    domOptfileReaderUniversal m_reader = new domOptfileReaderUniversal();

    /// <summary>
    /// Converts the source document to the current Optfile version.
    /// </summary>
    /// <param name="a_source">The soure document</param>
    /// <param name="a_path">Path of the document being loaded</param>
    /// <returns>The converted document</returns>
    public XmlDocument Convert(XmlDocument a_source, string a_path)
    {
      int version = m_reader.GetVersion(a_source);
      // Documents already at 3049 are returned as the same instance, with no copy made.
      if (version == 3049)
      {
        return a_source;
      }

      // Older documents are loaded into the object model and written out again, which yields a new
      // XmlDocument in the current format.
      return new domOptfileWriter().Write(m_reader.Load(a_source, a_path), false);
    }
  }
}
