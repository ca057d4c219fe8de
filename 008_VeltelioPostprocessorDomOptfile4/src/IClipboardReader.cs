/*
 * Loads a domClipboard for a given domOptfile from either an XML string or a parsed XmlDocument.
 */
using System.Xml;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IClipboardReader
	{
		domClipboard LoadClipboard(domOptfile a_optfile, string a_xml);
		domClipboard LoadClipboard(domOptfile a_optfile, System.Xml.XmlDocument a_xmlDocument);
	}
}
