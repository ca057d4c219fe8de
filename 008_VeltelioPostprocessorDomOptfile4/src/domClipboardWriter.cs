using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Class used for writing to aero-comp clipboard files.
    /// </summary>
    public class domClipboardWriter : domOptfileWriter
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public domClipboardWriter()
        {
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Converts the object to an xml clipboard file.
        /// </summary>
        /// <param name="a_clipboard">The clipboard object to write.</param>
        /// <returns>The xml document.</returns>
        public XmlDocument Write( domClipboard a_clipboard )
        {
            // A new document is built on every call, so the returned document is never reused by a
            // later Write.
            m_document = new XmlDocument();

            m_document.LoadXml( Dom.Optfile48.Properties.Resources.EmptyClipboardXml );
            m_namespaceManager = new XmlNamespaceManager( m_document.NameTable );
            m_namespaceManager.AddNamespace( "pmp", "urn:aerokom" );

            // The version element must already exist in the empty clipboard template; if it were
            // missing, the cast would yield null and the next line would throw.
            XmlElement lns_element = SelectSingleNode( "pmp:header/pmp:version" ) as XmlElement;
            lns_element.SetAttribute( "value", CurrentVersionAsString );
            lns_element.SetAttribute( "pmpost",  a_clipboard.FileCreatorVersion );

            // The header is filled in before the visit so that visitor methods only have to add
            // content under the template's existing nodes.
            a_clipboard.Accept( this );

            return m_document;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Calls the appropriate write/save method for the object.
        /// </summary>
        /// <param name="a_list">The list to write.</param>
        /// <returns>True if the object's children are to be processed too, false otherwise.</returns>
        public override bool VisitStart( domBlockList a_list )
        {
            // Only the top-level block list of a clipboard is redirected into the
            // block-list-buffer element; nested block lists keep whatever parent node is current.
            if ( a_list.Parent is domClipboard )
            {
                PushLastParentNode( SelectSingleNode( "pmp:block-list-buffer" ) );
            }
            return true;
        }
    }
}
