/*
 * Picks the right versioned reader for an option file or clipboard XML document and runs it. The
 * constructor fills a table that maps each version number to a descriptor: reader type, revision
 * number, update text and optional schema. Load and LoadClipboard read the version from the
 * header, look up the descriptor, validate the document when a schema exists, create the reader by
 * reflection and hand the document to it. When an option file of an older version is loaded, the
 * update texts of all later versions are gathered into one revision added to the file's history.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

// for exceptions
using Veltelio.Postprocessor.Dom.Fundamental;
// for xml document
using System.Xml;

using System.Windows.Forms;

[assembly: CLSCompliant(true)]

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// Option file loader for combine logic
  /// </summary>
  public class domOptfileReaderUniversal : IOptfileReader, IClipboardReader
  {
    /// <summary>
    /// Builds the version table, whose keys must match what GetVersion returns: versions before
    /// 2500 are stored as multiples of ten (1700, 2310) and later ones as their full four digits.
    /// Several versions share one reader type and one schema. Versions up to 3010 get no update
    /// text, and 3011 to 3016 use the three-argument constructor, so no version up to 3016 is
    /// validated. Dictionary.Add throws on a repeated key, so each version may appear only once.
    /// </summary>
    private void InitialiseDescriptors()
    {
      // Update texts come from the ResourceVersionUpdates resources of this assembly; a null or
      // empty text makes CreateUpdateEntry return null for that version.
      System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Optfile48.ResourceVersionUpdates", GetType().Assembly);

      m_versionDescriptors.Add(1700, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1710, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1720, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1730, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1800, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1810, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(1900, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2000, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2100, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2110, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2200, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2300, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2310, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2400, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2500, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2510, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2511, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(2512, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3000, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3001, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3002, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3003, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3004, new domVersionDescriptor(typeof(domOptfileReader3017), 0, String.Empty, null));
      m_versionDescriptors.Add(3005, new domVersionDescriptor(typeof(domOptfileReader3017), 151, String.Empty, null));
      m_versionDescriptors.Add(3006, new domVersionDescriptor(typeof(domOptfileReader3017), 153, String.Empty, null));
      m_versionDescriptors.Add(3007, new domVersionDescriptor(typeof(domOptfileReader3017), 155, String.Empty, null));
      m_versionDescriptors.Add(3008, new domVersionDescriptor(typeof(domOptfileReader3017), 162, String.Empty, null));
      m_versionDescriptors.Add(3009, new domVersionDescriptor(typeof(domOptfileReader3017), 164, String.Empty, null));
      m_versionDescriptors.Add(3010, new domVersionDescriptor(typeof(domOptfileReader3017), 169, String.Empty, null));
      m_versionDescriptors.Add(3011, new domVersionDescriptor(typeof(domOptfileReader3017), 171, manager.GetString("UpdateInfo3011")));
      m_versionDescriptors.Add(3012, new domVersionDescriptor(typeof(domOptfileReader3017), 178, manager.GetString("UpdateInfo3012")));
      m_versionDescriptors.Add(3013, new domVersionDescriptor(typeof(domOptfileReader3017), 183, manager.GetString("UpdateInfo3013")));
      m_versionDescriptors.Add(3014, new domVersionDescriptor(typeof(domOptfileReader3017), 184, manager.GetString("UpdateInfo3014")));
      m_versionDescriptors.Add(3015, new domVersionDescriptor(typeof(domOptfileReader3017), 185, manager.GetString("UpdateInfo3015")));
      m_versionDescriptors.Add(3016, new domVersionDescriptor(typeof(domOptfileReader3017), 191, manager.GetString("UpdateInfo3016")));
      // From here on each entry also passes schema text from the project resources, which the
      // descriptor parses at once, so a malformed schema makes this reader's constructor throw.
      m_versionDescriptors.Add(3017, new domVersionDescriptor(typeof(domOptfileReader3017), 193, manager.GetString("UpdateInfo3017"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3017));
      m_versionDescriptors.Add(3018, new domVersionDescriptor(typeof(domOptfileReader3018), 195, manager.GetString("UpdateInfo3018"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3018));
      m_versionDescriptors.Add(3019, new domVersionDescriptor(typeof(domOptfileReader3018), 204, manager.GetString("UpdateInfo3019"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3018));
      m_versionDescriptors.Add(3020, new domVersionDescriptor(typeof(domOptfileReader3020), 204, String.Empty, Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3020));
      m_versionDescriptors.Add(3021, new domVersionDescriptor(typeof(domOptfileReader3020), 207, manager.GetString("UpdateInfo3021"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3020));
      m_versionDescriptors.Add(3022, new domVersionDescriptor(typeof(domOptfileReader3022), 217, manager.GetString("UpdateInfo3022"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3022));
      m_versionDescriptors.Add(3023, new domVersionDescriptor(typeof(domOptfileReader3023), 208, manager.GetString("UpdateInfo3023"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3023));
      m_versionDescriptors.Add(3024, new domVersionDescriptor(typeof(domOptfileReader3024), 228, manager.GetString("UpdateInfo3024"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3024));
      m_versionDescriptors.Add(3025, new domVersionDescriptor(typeof(domOptfileReader3024), 228, String.Empty, Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3024));
      m_versionDescriptors.Add(3026, new domVersionDescriptor(typeof(domOptfileReader3026), 489, manager.GetString("UpdateInfo3026"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3026));
      m_versionDescriptors.Add(3027, new domVersionDescriptor(typeof(domOptfileReader3027), 497, manager.GetString("UpdateInfo3027"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3027));
      m_versionDescriptors.Add(3028, new domVersionDescriptor(typeof(domOptfileReader3027), 502, manager.GetString("UpdateInfo3028"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3027));
      m_versionDescriptors.Add(3029, new domVersionDescriptor(typeof(domOptfileReader3029), 506, manager.GetString("UpdateInfo3029"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3029));
      m_versionDescriptors.Add(3030, new domVersionDescriptor(typeof(domOptfileReader3029), 565, manager.GetString("UpdateInfo3030"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3029));
      m_versionDescriptors.Add(3031, new domVersionDescriptor(typeof(domOptfileReader3029), 565, String.Empty, Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3029));
      m_versionDescriptors.Add(3032, new domVersionDescriptor(typeof(domOptfileReader3029), 574, manager.GetString("UpdateInfo3032"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3029));
      m_versionDescriptors.Add(3033, new domVersionDescriptor(typeof(domOptfileReader3033), 576, manager.GetString("UpdateInfo3033"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3033));
      m_versionDescriptors.Add(3034, new domVersionDescriptor(typeof(domOptfileReader3034), 604, manager.GetString("UpdateInfo3034"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3034));
      m_versionDescriptors.Add(3035, new domVersionDescriptor(typeof(domOptfileReader3035), 606, manager.GetString("UpdateInfo3035"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3035));
      m_versionDescriptors.Add(3036, new domVersionDescriptor(typeof(domOptfileReader3035), 607, manager.GetString("UpdateInfo3036"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3035));
      m_versionDescriptors.Add(3037, new domVersionDescriptor(typeof(domOptfileReader3037), 648, manager.GetString("UpdateInfo3037"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3035));
      m_versionDescriptors.Add(3038, new domVersionDescriptor(typeof(domOptfileReader3038), 649, manager.GetString("UpdateInfo3038"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3038));
      m_versionDescriptors.Add(3039, new domVersionDescriptor(typeof(domOptfileReader3039), 649, manager.GetString("UpdateInfo3039"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3039));
      m_versionDescriptors.Add(3040, new domVersionDescriptor(typeof(domOptfileReader3039), 654, manager.GetString("UpdateInfo3040"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3040));
      m_versionDescriptors.Add(3041, new domVersionDescriptor(typeof(domOptfileReader3041), 655, manager.GetString("UpdateInfo3041"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3041));
      m_versionDescriptors.Add(3042, new domVersionDescriptor(typeof(domOptfileReader3042), 657, manager.GetString("UpdateInfo3042"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3042));
      m_versionDescriptors.Add(3043, new domVersionDescriptor(typeof(domOptfileReader3043), 660, manager.GetString("UpdateInfo3043"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3043));
      m_versionDescriptors.Add(3044, new domVersionDescriptor(typeof(domOptfileReader3044), 699, manager.GetString("UpdateInfo3044"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3044));
      m_versionDescriptors.Add(3045, new domVersionDescriptor(typeof(domOptfileReader3044), 797, manager.GetString("UpdateInfo3045"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3044));
      m_versionDescriptors.Add(3046, new domVersionDescriptor(typeof(domOptfileReader3046), 800, manager.GetString("UpdateInfo3046"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3046));
      m_versionDescriptors.Add(3047, new domVersionDescriptor(typeof(domOptfileReader3046), 806, manager.GetString("UpdateInfo3047"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3046));
      m_versionDescriptors.Add(3048, new domVersionDescriptor(typeof(domOptfileReader3046), 828, manager.GetString("UpdateInfo3048"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3046));
      m_versionDescriptors.Add(3049, new domVersionDescriptor(typeof(domOptfileReader3049), 839, manager.GetString("UpdateInfo3049"), Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources.pmopt3049));
    }

    /// <summary>
    /// Supported versioned loaders
    /// </summary>
    protected Dictionary<int, domVersionDescriptor> m_versionDescriptors = new Dictionary<int, domVersionDescriptor>();

    /// <summary>
    /// Constructor
    /// </summary>
    public domOptfileReaderUniversal()
    {
      // The field initializer has already created the empty dictionary, so it can be filled here;
      // every instance builds its own table and parses its own schemas.
      InitialiseDescriptors();
    }

    /// <summary>
    /// Load option file of any version
    /// </summary>
    /// <param name="a_path">Option filename</param>
    /// <returns>Option file or null if file version not supported</returns>
    public domOptfile             Load                          ( string              a_path )
    {
      // With XmlResolver set to null, the document does not fetch external DTDs or entities while
      // loading.
      XmlDocument optFile = new XmlDocument();
      optFile.XmlResolver = null;

      // A missing file or malformed XML throws here, before any version check.
      optFile.Load(a_path);

      return Load(optFile, a_path);
    }

    /// <summary>
    /// Load option file of any version
    /// </summary>
    /// <param name="a_xmlDocument">Option xml document</param>
    /// <param name="a_path">Option file path</param>
    /// <returns>Option file or null if file version not supported</returns>
    public domOptfile             Load                          ( XmlDocument         a_xmlDocument,
                                                                  string              a_path )
    {
      // A document with no recognizable version yields 0, which is not a key in the table, so
      // GetDescriptor throws rather than a null being returned.
      int           iVersion        = GetVersion(a_xmlDocument);
      domVersionDescriptor          versionDescriptor = GetDescriptor(iVersion);

      // Validation calls OnValidate, which throws on the first error or warning, so an invalid
      // document stops the load before any reader runs.
      if (versionDescriptor.Schema != null)
      {
        a_xmlDocument.Schemas.Add(versionDescriptor.Schema);
        a_xmlDocument.Validate(domVersionDescriptor.OnValidate);
      }

      // The reader type needs a public parameterless constructor; a fresh reader is created on
      // every call and no instance is reused between loads.
      IOptfileReader           reader          = Activator.CreateInstance(versionDescriptor.ReaderClass) as IOptfileReader;

      domOptfile   optfile = reader.Load(a_xmlDocument, a_path);

      // Runs after the reader, so the revision goes into the loaded file's own history.
      AddUpdateInfoRevision(iVersion, optfile);

      return optfile;
    }

    /// <summary>
    /// Collects the update texts of every table version newer than the loaded one. Example: a file
    /// of version 3047 gets the entries of 3048 and 3049, each formatted by CreateUpdateEntry and
    /// joined by blank lines; versions with empty text add nothing. Only when some text was found
    /// is one revision named Update info, stamped with the current time, added.
    /// </summary>
    private void AddUpdateInfoRevision(int iVersion, domOptfile optfile)
    {
      // 3049 is the highest key in the table, so no version can be newer.
      if (iVersion == 3049)
        return;

      string sRevision = String.Empty;

      foreach (int key in m_versionDescriptors.Keys)
      {
        // Only strictly newer versions count, so the loaded version's own text is not repeated.
        if (key > iVersion)
        {
          string updateInfo = m_versionDescriptors[key].CreateUpdateEntry();

          if (!String.IsNullOrEmpty(updateInfo))
            sRevision += "\r\n\r\n" + updateInfo;
        }
      }

      // Nothing is added when every newer version had empty text. Otherwise Trim drops the blank
      // lines in front of the first entry and the stored text starts with one line break; the cast
      // requires Revisions to be a domArrayList<domRevision>.
      if (String.IsNullOrEmpty(sRevision))
        return;

      ((domArrayList<domRevision>)optfile.Info.Revisions).Add(domOptfileFactory.Instance.CreateRevision(DateTime.Now, "Update info", "\r\n" + sRevision.Trim()));
    }

    /// <summary>
    /// Retrieve Postprocessor Option file version from xml document
    /// </summary>
    /// <param name="a_xmlDocument"></param>
    /// <returns></returns>
    public int                    GetVersion                    ( XmlDocument         a_xmlDocument )
    {
      // The lookup first tries the option-file header in the pmp namespace, then a stylesheet
      // layout, and returns 0 when neither holds a version element with a value attribute.
      XmlNamespaceManager  manager       = new XmlNamespaceManager(a_xmlDocument.NameTable);

      manager.AddNamespace("pmp", "urn:dorvitro");

      XmlElement          version       = a_xmlDocument.DocumentElement.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version[@value]", manager) as XmlElement;

      // Hack for .chn option files of version 1700
      if (version == null)
      {
        manager.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");
        manager.AddNamespace("oe", "http://www.dorvitro.ru");

        // The path is absolute, so it matches only when the root element is the stylesheet itself.
        version = a_xmlDocument.DocumentElement.SelectSingleNode("/xsl:stylesheet/oe:version[@value]", manager) as XmlElement;
      }

      if (version == null)
        return 0;

      string        sVer = version.GetAttribute("value");

      sVer = sVer.Replace(".", "").Replace(",", "");

      // 5-th version sign changed in 2500 from "0" to ",0"
      //
      if (Convert.ToInt32(sVer.Substring(0, 4)) < 2500)
      {
        return Convert.ToInt32(sVer.Substring(0, 3) + "0");
      }

      return Convert.ToInt32(sVer);
    }

    /// <summary>
    /// Get version descriptor
    /// </summary>
    /// <param name="a_iVersion">Version id</param>
    /// <returns>Version descriptor</returns>
    public domVersionDescriptor   GetDescriptor                 ( int                 a_iVersion )
    {
      // Unknown versions, including 0 from GetVersion, throw a plain Exception, so callers never
      // receive a null descriptor.
      if (!m_versionDescriptors.ContainsKey(a_iVersion))
        throw new Exception("Option files of this version aren\'t supported");

      return m_versionDescriptors[a_iVersion];
    }

    /// <summary>
    /// Load clipboard of any version
    /// </summary>
    /// <param name="a_optfile">Target option file</param>
    /// <param name="a_xml">Clipboard xml document</param>
    /// <returns>Clipboard or null if files version not supported</returns>
    public domClipboard           LoadClipboard                 ( domOptfile          a_optfile,
                                                                  string              a_xml )
    {
      XmlDocument document = new XmlDocument();
      // As in Load, external resources are not resolved.
      document.XmlResolver = null;

      // LoadXml parses the clipboard text itself, not a file path.
      document.LoadXml(a_xml);

      return LoadClipboard(a_optfile, document);
    }

    /// <summary>
    /// Load clipboard of any version
    /// </summary>
    /// <param name="a_optfile">Target option file</param>
    /// <param name="a_xmlDocument">Clipboard xml document</param>
    /// <returns>Clipboard or null if files version not supported</returns>
    public domClipboard           LoadClipboard                 ( domOptfile          a_optfile,
                                                                  XmlDocument         a_xmlDocument )
    {
      // Clipboard XML carries the same version header as an option file and goes through the same
      // lookup and validation.
      int           iVersion        = GetVersion(a_xmlDocument);
      domVersionDescriptor          versionDescriptor = GetDescriptor(iVersion);

      if (versionDescriptor.Schema != null)
      {
        a_xmlDocument.Schemas.Add(versionDescriptor.Schema);
        a_xmlDocument.Validate(domVersionDescriptor.OnValidate);
      }


      // The descriptor's reader class is reused here, so it must implement IClipboardReader for
      // the as cast to yield a reader.
      IClipboardReader         reader          = Activator.CreateInstance(versionDescriptor.ReaderClass) as IClipboardReader;

      domClipboard clipboard = reader.LoadClipboard(a_optfile, a_xmlDocument);

      return clipboard;
    }
  }

  /// <summary>
  /// Describes one supported version: the reader type that parses it, its revision number, an
  /// optional update text and an optional parsed schema. The constructors chain from four arguments
  /// down to two, each setting one more field.
  /// </summary>
  public class domVersionDescriptor
  {
    private Type m_readerClass;
    private int m_iRevision;
    private string m_sDescription;
    private System.Xml.Schema.XmlSchema m_schema = null;

    public domVersionDescriptor(Type a_reader, int a_iRevision, string a_sDescription, string a_sScheme) : this(a_reader, a_iRevision, a_sDescription)
    {
      if (!String.IsNullOrEmpty(a_sScheme))
      {
        // The schema text is parsed here, and OnValidate receives any schema error, so a bad
        // schema throws out of the constructor.
        m_schema = System.Xml.Schema.XmlSchema.Read(new System.IO.StringReader(a_sScheme), OnValidate);
      }
    }

    public domVersionDescriptor(Type a_reader, int a_iRevision, string a_sDescription)
      : this(a_reader, a_iRevision)
    {
      m_sDescription = a_sDescription;
    }

    public domVersionDescriptor(Type a_reader, int a_iRevision)
    {
      m_readerClass = a_reader;
      m_iRevision = a_iRevision;
    }

    /// <summary>
    /// Throws for every event whatever its severity, so warnings stop validation just as errors do;
    /// the exception carries only the validation message.
    /// </summary>
    public static void OnValidate(object a_sender, System.Xml.Schema.ValidationEventArgs e)
    {
      throw new Exception(e.Message);
    }

    public Type ReaderClass
    {
      get
      {
        return m_readerClass;
      }
    }

    public int Revision
    {
      get
      {
        return m_iRevision;
      }
    }

    public string Description
    {
      get
      {
        return m_sDescription;
      }
    }

    /// <summary>
    /// Returns null when there is no description, and AddUpdateInfoRevision skips null. Otherwise
    /// the revision is zero-padded to four digits: revision 828 with text T gives "CODEBASE 0828",
    /// a line break, then T.
    /// </summary>
    public string CreateUpdateEntry()
    {
      if (String.IsNullOrEmpty(m_sDescription))
        return null;

      return String.Format("CODEBASE {0:D4}\r\n{1}", m_iRevision, m_sDescription);
    }

    public System.Xml.Schema.XmlSchema Schema
    {
      get { return m_schema; }
    }
  }
}
