/*
 * Loads a domOptfile from a path, or from a parsed XmlDocument together with its path.
 */
using System.Xml;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IOptfileReader
	{
		domOptfile Load(string a_path);
		domOptfile Load(System.Xml.XmlDocument a_xmlDocument, string a_path);
	}
}
