/*
 * Writes optfile content into an XmlDocument whose elements use the urn:dorvitro namespace under
 * the pmp prefix. Text and help-document entries are filled by finding an element that must
 * already exist by its name attribute and appending the value as a CDATA section. Info is stored
 * as another document's serialized XML in the value attribute of a new pmp:info element under
 * pmp:header. Images, MTD, DMT streams and satellite composers throw NotSupportedException. The
 * translation setter and Dispose do nothing, and Save writes whatever document is current.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domOptfileDataComposerXml : IOptfileDataComposer, IKinematicsDataComposer
	{
		/// <summary>
		/// The save path comes from the document's BaseURI; a document not loaded from a location
		/// has an empty BaseURI and gets an empty FileName.
		/// </summary>
		public	domOptfileDataComposerXml(XmlDocument a_doc)	: this(a_doc, UriToPath(a_doc.BaseURI))
		{
		}
		public	domOptfileDataComposerXml(XmlDocument a_doc, string a_sPath)
		{
			this.m_doc	= a_doc;
			this.m_sPath	= a_sPath;
			m_namespaceManager	= new XmlNamespaceManager(a_doc.NameTable);
			// Every XPath query here uses the pmp prefix, so it must be registered before any Set
			// call runs.
			m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");
		}
		private static string	UriToPath(string a_sUri)
		{
			if (string.IsNullOrEmpty(a_sUri))
			{
				return string.Empty;
			}
			// LocalPath turns a file URI into a plain file-system path, for example with the
			// scheme removed and escaped characters decoded.
			return new Uri(a_sUri).LocalPath;
		}
		/// <summary>
		/// Builds an XPath string literal that can hold any quotes. "abc" gives 'abc'; O'Neil gives
		/// "O'Neil". For a'b"c, which has both quotes, each ' is split out and the result is
		/// concat('a', "'", 'b"c').
		/// </summary>
		private static string	XPathLiteral(string a_value)
		{
			if (a_value == null) a_value = string.Empty;
			if (!a_value.Contains("'")) return "'" + a_value + "'";
			if (!a_value.Contains("\"")) return "\"" + a_value + "\"";
			return "concat('" + a_value.Replace("'", "', \"'\", '") + "')";
		}
		
		protected XmlElement	SelectNode(XmlNode a_node, string a_xpath)
		{
			var	tmp	= a_node.SelectSingleNode(a_xpath, m_namespaceManager) as XmlElement;
			return tmp;
		}

		#region IOptfileDataComposer Members

		public void	SetInfo(XmlDocument a_value)
		{
			var	header	= m_doc.DocumentElement.SelectSingleNode("pmp:header", this.m_namespaceManager) as XmlElement;
			var	info	= m_doc.CreateElement("pmp:info", m_namespaceManager.LookupNamespace("pmp"));
			info.SetAttribute("value", a_value.OuterXml);
			header.AppendChild(info);
		}
		public void	SetData(XmlDocument a_value)
		{
            // This replaces the document that later SetText, SetHelpDocument, SetInfo and Save
            // calls use. The namespace manager keeps the prefix mapping set up in the constructor.
            m_doc = a_value;
		}
		public void SetText(string a_sId, string a_value)
		{
			var	textToSet	= m_doc.DocumentElement.SelectSingleNode("pmp:texts/pmp:text[@name = " + XPathLiteral(a_sId) + "]", this.m_namespaceManager) as XmlElement;
			textToSet.AppendChild(m_doc.CreateCDataSection(a_value));
		}
		public void SetHelpDocument(string a_sName, string a_value)
		{
			var	textToSet	= m_doc.DocumentElement.SelectSingleNode("pmp:help-documents/pmp:help-document[@name = " + XPathLiteral(a_sName) + "]", this.m_namespaceManager) as XmlElement;
			textToSet.AppendChild(m_doc.CreateCDataSection(a_value));
		}

		public void SetHelpImage(string a_sName, System.Drawing.Image a_value)
		{
			throw new NotSupportedException();
		}
		
		public void SetMtd(XmlDocument a_value)
		{
			throw new NotSupportedException();
		}

		public void SetDmt(string a_sId, Stream a_value)
		{
			throw new NotSupportedException();
		}

		public string FileName
		{
			get { return m_sPath; }
		}

		public IOptfileDataComposer GetSatelliteComposer(string a_sName)
		{
			throw new NotSupportedException();
		}

		public void Save(string a_sFile)
		{
			m_doc.Save(a_sFile);
		}

		#endregion

		#region IKinematicsDataComposer Members

		public virtual void SetTranslation(string translation_name, string translation_data)
		{
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		protected	string				m_sPath;
		protected	XmlNamespaceManager	m_namespaceManager;
		protected	XmlDocument				m_doc;
	}
}
