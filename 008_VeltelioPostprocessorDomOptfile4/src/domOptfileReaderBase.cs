/*
 * Base for readers that turn XML into an optfile or a clipboard. The string-based Load and
 * LoadClipboard parse a path or XML text into an XmlDocument with external resolution disabled.
 * They then hand it to the abstract overloads that a subclass supplies. The protected helpers run
 * XPath queries through m_namespaceManager, which this class never assigns, so the pmp-prefixed
 * queries depend on a subclass setting it. StringToDouble turns text into numbers, with fallbacks
 * for empty and unparsable values.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using System;
	using System.Globalization;
	using System.Xml;

	using Fundamental;

	// Reads an optfile out of an XML-Document.
	public abstract class domOptfileReaderBase : IOptfileReader, IClipboardReader
	{
		protected XmlNamespaceManager m_namespaceManager;

		public abstract domOptfile Load(XmlDocument a_xmlDocument, string a_path);
		public abstract domClipboard LoadClipboard(domOptfile a_optfile, XmlDocument a_xmlDocument);

		public domOptfileReaderBase()
		{ }

		protected double StringToDouble(string a_value)
		{
			// Null or empty text reads as 0.0 rather than as an extreme value.
			if (string.IsNullOrEmpty(a_value))
			{
				return 0.0;
			}

			double value;

			// InvariantCulture makes "1.5" parse the same on every machine, and NumberStyles.Any
			// also accepts thousands separators, currency symbols and exponents.
			if (double.TryParse(a_value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}

			// Unparsable text maps to an extreme chosen by its sign: "-abc" gives double.MinValue,
			// while "abc" falls through to double.MaxValue.
			if (a_value.StartsWith("-"))
			{
				return double.MinValue;
			}

			// Dimension "undefined".
			else
			{
				return double.MaxValue;
			}
		}

		protected XmlElement SelectSingleNode(XmlNode a_node, string a_xpath)
		{
			// The as cast yields null both when nothing matches and when the match is not an
			// element, such as an attribute or text node.
			return a_node.SelectSingleNode(a_xpath, m_namespaceManager) as XmlElement;
		}

		protected XmlNodeList SelectNodes(XmlNode a_node, string a_xpath)
		{
			return a_node.SelectNodes(a_xpath, m_namespaceManager);
		}

		protected string GetDescription(XmlNode a_node)
		{
			XmlElement elemDescription = SelectSingleNode(a_node, "pmp:description");

			if (elemDescription == null)
			{
				return String.Empty;
			}
			else
			{
				// An empty description element has no child and reads as an empty string;
				// otherwise the first child node's Value is returned, which is null when that
				// child is an element.
				if (elemDescription.FirstChild == null)
				{
					return String.Empty;
				}
				else
				{
					return elemDescription.FirstChild.Value;
				}
			}
		}

		#region IOptfileReader Members

		public domOptfile Load(string a_path)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver keeps the load from fetching external DTDs or entities that the file
			// references.
			xmlDocument.XmlResolver = null;

			xmlDocument.Load(a_path);

			return Load(xmlDocument, a_path);
		}

		#endregion

		#region IClipboardReader Members

		public domClipboard LoadClipboard(domOptfile a_optfile, string a_xml)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;

			xmlDocument.LoadXml(a_xml);

			return LoadClipboard(a_optfile, xmlDocument);
		}

		#endregion
	}
}
