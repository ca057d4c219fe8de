using System;
using System.Linq;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// This class reads in an Optfile of version 3017, and converts it to version 3018
    /// before loading it as appropriate.
    /// </summary>
    public class domOptfileReader3017 : domOptfileReader3018
    {
        /// <summary>
        /// Private cached temporary component
        /// </summary>
        private object m_convertor;
        /// <summary>
        /// Constructs new domOptfileReader3017
        /// </summary>
        public domOptfileReader3017()
        {
            // The 3018 convertor is created by assembly and type name when the reader is built, so
            // a missing assembly fails the constructor rather than Load.
            m_convertor = System.Activator.CreateInstance("OptfileConvertor3018", "domOptfileConvertor3018").Unwrap();
        }
        /// <summary>
        /// Performs legacy conversion, calls down from 3017 to 3018 only
        /// </summary>
        /// <param name="a_xmlDocument">The doc to convert from 3017</param>
        /// <returns></returns>
        private XmlDocument ConvertOld(XmlDocument a_xmlDocument)
        {
            // the 3018 convertor is created and invoked by reflection rather than
            // referenced directly
            return this.m_convertor.GetType().InvokeMember(
              "Convert",
              System.Reflection.BindingFlags.InvokeMethod,
              null,
              this.m_convertor,
              new object[] { a_xmlDocument }
            ) as System.Xml.XmlDocument;
        }
        /// <summary>
        /// Overrides the 3018 converter to call down one level, and then reads upwards as the 3018
        /// reader would
        /// </summary>
        /// <param name="a_xmlDocument">The current document</param>
        /// <param name="a_path">Path for any file system caching aspects</param>
        /// <returns>A converted optfile object</returns>
        public override domOptfile Load(XmlDocument a_xmlDocument, String a_path)
        {
            // The document is converted from 3017 to 3018 first, so the base reader only ever sees
            // 3018 input.
            return base.Load(ConvertOld(a_xmlDocument), a_path);
        }
    }
}
