/*
 * Reads an optfile held as one XML document and serves its parts to the loader. The main
 * constructor registers the pmp namespace prefix, works out the containing directory, and builds
 * the text and help-document tables keyed by each element's name attribute. The other two
 * constructors load or locate the document and then delegate to the main one. The machine-tool
 * listing is parsed from an attribute on first request and then kept, and that step also fills the
 * DMT entries, while the info document is parsed anew on each call. Every setter throws, so the
 * provider only reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Data provider capable of reading files with standard PM OPT/TMP/STM/MTM/PMD structure
	/// stored as an XML document.
	/// </summary>
	public class domOptfileDataProviderXml : IKinematicsDataProvider, IOptfileDataProvider, IDisposable
	{
		#region IKinematicsDataProvider Members
		/// <summary>
		/// Source path; this is empty when the document arrived with no base URI.
		/// </summary>
		protected string m_sPath;
		protected string m_sDirectory;
		protected XmlNamespaceManager m_nsm;
		protected XmlDocument m_doc;
		/// <summary>
		/// Parsed machine-tool listing; it stays null until GetMtd first runs.
		/// </summary>
		private System.Xml.XmlDocument m_docMtd;

		/// <summary>
		/// Filled only by EnsureMtdData, so DmtEntries stays empty until GetMtd has been called.
		/// </summary>
		protected Dictionary<string, uLazyWrapper<Stream>> m_dmtEntries = new Dictionary<string, uLazyWrapper<Stream>>();
		protected Dictionary<string, uLazyWrapper<string>> m_textEntries = new Dictionary<string, uLazyWrapper<string>>();
		protected Dictionary<string, uLazyWrapper<string>> m_helpDocumentEntries = new Dictionary<string, uLazyWrapper<string>>();
		protected Dictionary<string, uLazyWrapper<Image>> m_helpImageEntries = new Dictionary<string, uLazyWrapper<Image>>();

		protected Dictionary<string, IOptfileDataProvider> m_satelliteProviders = new Dictionary<string, IOptfileDataProvider>();

		/// <summary>
		/// Creator.
		/// </summary>
		/// <param name="a_sFile">File path.</param>
		public domOptfileDataProviderXml( string a_sFile )
			: this( LoadXml( a_sFile ), a_sFile )
		{
		}

		/// <summary>
		/// Creator.
		/// </summary>
		/// <param name="a_doc">Xml Document</param>
		public domOptfileDataProviderXml( XmlDocument a_doc )
			: this( a_doc, UriToPath( a_doc.BaseURI ) )
		{
		}

		/// <summary>
		/// Creator.
		/// </summary>
		/// <param name="a_doc">Xml Document.</param>
		/// <param name="a_sPath">File path.</param>
		public domOptfileDataProviderXml( XmlDocument a_doc, string a_sPath )
		{
			m_doc = a_doc;
			m_sPath = a_sPath;
			m_nsm = new XmlNamespaceManager( a_doc.NameTable );
			m_nsm.AddNamespace( "pmp", "urn:dorvitro" );
			// The directory is set only for a file that exists; otherwise it stays null, and
			// EnsureMtdData passes that null on to GetDmtEntries.
			if( File.Exists( m_sPath ) )
			{
				m_sDirectory = Path.GetDirectoryName( m_sPath );
			}

			// Replaces the field's initial dictionary. ToDictionary throws ArgumentException if
			// two text elements share a name, and each value comes from a lambda that reads the
			// element's first child.
			m_textEntries = m_doc.DocumentElement.SelectNodes( "pmp:texts/pmp:text", m_nsm ).Cast<XmlElement>().ToDictionary(
				e => e.GetAttribute( "name" ),
				e => new uLazyWrapper<string>( () => e.FirstChild.Value )
			);

			m_helpDocumentEntries = m_doc.DocumentElement.SelectNodes( "pmp:help-documents/pmp:help-document", m_nsm ).Cast<XmlElement>().ToDictionary(
				e => e.GetAttribute( "name" ),
				e => new uLazyWrapper<string>( () => e.FirstChild.Value )
			);
		}

		private static string UriToPath( string a_sUri )
		{
			if( string.IsNullOrEmpty( a_sUri ) )
			{
				return string.Empty;
			}
			// A relative or malformed base URI makes the Uri constructor throw; an absolute file
			// URI yields its local file path.
			return new Uri( a_sUri ).LocalPath;
		}

		public string BasePath
		{
			get
			{
				return FileName;
			}
		}

		protected XmlElement SelectNode( XmlNode a_node, string a_xpath )
		{
			return a_node.SelectSingleNode( a_xpath, m_nsm ) as XmlElement;
		}

		private static XmlDocument LoadXml( string a_sFile )
		{
			using( FileStream stm = File.OpenRead( a_sFile ) )
			{
				using( StreamReader sr = new StreamReader( stm ) )
				{
					XmlDocument doc = new XmlDocument();
					// With no resolver set, external DTDs and entities named in the file are not
					// fetched.
					doc.XmlResolver = null;
					// Loading from a string leaves the document's BaseURI empty, which is why the
					// path constructor passes the file name on explicitly.
					doc.LoadXml( sr.ReadToEnd().NormalizeEOL() );
					return doc;
				}
			}
		}


		public XmlDocument GetData()
		{
			return m_doc;
		}

		public XmlDocument GetMtd()
		{
			EnsureMtdData();
			return m_docMtd;
		}

		private void EnsureMtdData()
		{
			// Parses only once; later calls reuse both the document and the DMT entries built from
			// it.
			if( m_docMtd != null )
			{
				return;
			}
			XmlElement element = SelectNode( m_doc.DocumentElement, "pmp:configuration/pmp:config-mtd-listing" );
			m_docMtd = new XmlDocument();
			m_docMtd.XmlResolver = null;
			// The listing is XML stored as text in the value attribute. The configuration node
			// must exist, because a missing node leaves element null here.
			m_docMtd.LoadXml( element.GetAttribute( "value" ) );
			XmlNamespaceManager nsm = new XmlNamespaceManager( m_docMtd.NameTable );
			nsm.AddNamespace( "pm", "x-schema:PowermillMachineTool" );
			m_dmtEntries = domKinematicsDataProvider.GetDmtEntries( m_docMtd, nsm, m_sDirectory );
		}

		public XmlDocument GetInfo()
		{
			XmlElement element = SelectNode( m_doc.DocumentElement, "pmp:configuration/pmp:info" );
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// Unlike the listing, info is not cached, so each call returns a new document.
			doc.LoadXml( element.GetAttribute( "value" ) );
			return doc;
		}

		public void SetInfo( System.Xml.XmlDocument a_value )
		{
			throw new NotSupportedException();
		}

		public void SetData( System.Xml.XmlDocument a_value )
		{
			throw new NotSupportedException();
		}

		public void SetText( string a_sId, string a_value )
		{
			throw new NotSupportedException();
		}

		public void SetMtd( System.Xml.XmlDocument a_value )
		{
			throw new NotSupportedException();
		}

		public void SetDmt( string a_sId, System.IO.Stream a_value )
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IOptfileDataProvider Members
		public string FileName
		{
			get
			{
				return m_sPath;
			}
		}

		public Dictionary<string, uLazyWrapper<string>> TextEntries
		{
			get
			{
				return m_textEntries;
			}
		}

		public Dictionary<string, uLazyWrapper<string>> HelpDocumentEntries
		{
			get
			{
				return m_helpDocumentEntries;
			}
		}

		public Dictionary<string, uLazyWrapper<Image>> HelpImageEntries
		{
			get
			{
				return m_helpImageEntries;
			}
		}

		public Dictionary<string, IOptfileDataProvider> SatelliteProviders
		{
			get
			{
				return m_satelliteProviders;
			}
		}

		public Dictionary<string, uLazyWrapper<Stream>> DmtEntries
		{
			get
			{
				return m_dmtEntries;
			}
		}

		/// <summary>
		/// Translations are not provided; always empty, as for the zip providers.
		/// </summary>
		public Dictionary<string, uLazyWrapper<string>> Translations
		{
			get
			{
				// Creates a new empty dictionary on each get, so any entries a caller adds are not
				// kept.
				return new Dictionary<string, uLazyWrapper<string>>();
			}
		}

		/// <summary>
		/// Has nothing to release, because LoadXml closes its stream before returning.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
}
