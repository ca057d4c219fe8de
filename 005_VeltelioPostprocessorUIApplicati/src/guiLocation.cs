/*
 * Records where in the main window a page lives: its tab, whether it is a tool or a document page,
 * the page id or document object, and an optional selection. A location is filled either from a
 * document window, which receives it as an IDocumentVisitor through Accept, or directly from a
 * page type and a data object. The Visit overloads are the only code here that fills a location
 * from a window. Equals compares tab and page type, then the page id for tool pages or the
 * document's type name and id for document pages, while EqualDocument compares the documents by
 * reference.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using System;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiLocation : IDocumentVisitor
    {
        #region Enums

        public enum eTab
        {
            Unknown,
            PostProcessor,
            Editor
        }

        public enum ePageType
        {
            Unknown,
            Tool,
            Document
        }

        #endregion
        #region Fields

        private eTab m_tab;

        private ePageType m_pageType;

        private string m_pageId;

        private object m_document;

        private object m_selection;

        #endregion
        #region Constructors
        
        /// <summary>
        /// With a null window, PageType stays Unknown and PageId, Document and Selection stay null;
        /// Tab is set to Unknown, which as the first enum member is also its default.
        /// </summary>
        public guiLocation(guiDocumentWindow a_documentWindow) 
        {
            if (a_documentWindow != null)
            {
                a_documentWindow.Accept(this);
            }
            else
            {
                Tab = eTab.Unknown;
            }
        }

        /// <summary>
        /// Only ePageType.Document is handled; any other type leaves every field at its default, so
        /// Tab and PageType read Unknown. A null a_data fails both is checks and gives an editor
        /// document location with no document.
        /// </summary>
        public guiLocation(ePageType a_type, object a_data)
        {
            if (a_type == ePageType.Document)
            {
                Tab = a_data is domOutputFileBase ? eTab.PostProcessor : eTab.Editor;

                // Parameters map to the parameter explorer tool page, keyed by its default id, but
                // the parameter is still kept as Document so that EqualDocument can match it.
                if (a_data is domParameterBase)
                {
                    PageType = ePageType.Tool;
                    PageId = guiExplorerOfParameters.DefaultId;
                    Document = a_data;
                }
                else
                {
                    PageType = ePageType.Document;
                    Document = a_data;
                }
            }
        }

        #endregion
        #region Object
        
        /// <summary>
        /// Document pages match on runtime type name plus IIdentified id, so distinct objects of
        /// one type with the same id are equal, and documents without IIdentified match on type
        /// alone. Example: locations of guiOutputView and guiDebugOutputView both hold
        /// PostProcessor, Document and no document, so both type and id are empty strings and
        /// Equals returns true. A location whose page type is Unknown equals nothing, itself
        /// included.
        /// </summary>
        public override bool Equals(object a_obj)
        {
            guiLocation l = a_obj as guiLocation;
            if (l == null)
                return false;
            if (!Tab.Equals(l.Tab) || !PageType.Equals(l.PageType))
                return false;
            switch (PageType)
            {
                case ePageType.Tool:
                    return PageId.Equals(l.PageId);
                case ePageType.Document:
                    return DocumentType.Equals(l.DocumentType) && DocumentId.Equals(l.DocumentId);
                default:
                    return false;
            }
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #region Properties

        public eTab Tab 
        {
            get { return m_tab; }
            set { m_tab = value; }
        }
        
        public ePageType PageType 
        {
            get { return m_pageType; }
            set { m_pageType = value; }
        }

        public string PageId 
        {
            get { return m_pageId; }
            set { m_pageId = value; }
        }

        public object Document 
        {
            get { return m_document; }
            set { m_document = value; }
        }

        /// <summary>
        /// Unlike Equals, ignores tab, page type and id and compares the document objects by
        /// reference; two locations without a document are equal here.
        /// </summary>
        public bool EqualDocument(guiLocation a_other)
        {
            if (a_other == null)
            {
                // Document != other
                return false;
            }
            if (a_other.Document == null) 
            {
                // null = null
                return Document == null;
            }
            if (Document == null)
            {
                // other != null
                return false;
            }
            // document == other
            return Document == a_other.Document;
        }

        /// <summary>
        /// Simple type name without namespace; empty when there is no document.
        /// </summary>
        public string DocumentType 
        {
            get
            {
                if (m_document != null) 
                {
                    return m_document.GetType().Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Empty both for a null document and for one that does not implement IIdentified.
        /// </summary>
        public string DocumentId
        {
            get
            {
                IIdentified document = m_document as IIdentified;
                if (document != null) 
                {
                    return document.Id;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only the Command, Table, Structure and Script view visits set this; the others leave it
        /// unchanged, which is null on a fresh location.
        /// </summary>
        public object Selection
        {
            get { return m_selection; }
            set { m_selection = value; }
        }

        #endregion
        #region IDocumentVisitor

        /// <summary>
        /// Each Visit sets the tab, page type Document and the view's document; the PT command view
        /// maps to the editor tab and the PT optfile view to the post-processor tab.
        /// </summary>
        public void Visit(guiPTCommandView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        public void Visit(guiPTOptfileView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        #region 'Editor'

        public void Visit(guiCommandView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
            Selection = a_obj.DocumentSelection;
        }

        public void Visit(guiTableView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
            Selection = a_obj.DocumentSelection;
        }

        public void Visit(guiStructureView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
            Selection = a_obj.DocumentSelection;
        }

        public void Visit(guiScriptView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
            Selection = a_obj.DocumentSelection;
        }

       
        public void Visit(guiFormatView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        public void Visit(guiTextView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        public void Visit(guiHelpDocumentView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        public void Visit(guiHelpDocumentWebBrowserView a_obj)
        {
            Tab = eTab.Editor;
            PageType = ePageType.Document;
            Document = a_obj.Document;
        }

        #endregion
        #region 'Post-Processor'

        /// <summary>
        /// These post-processor views carry no document, so their locations hold only tab and page
        /// type.
        /// </summary>
        public void Visit(guiOutputView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = null; // Only singleton  
        }

        public void Visit(guiDebugOutputView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = null; // Only singleton  
        }

        /// <summary>
        /// One of two virtual overloads, with the comparison debug view, so a derived visitor can
        /// map these views differently.
        /// </summary>
        public virtual void Visit(guiDebugGraphicalView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = null; // Only singleton  
        }

        #endregion
        #region 'Comparison'
        public void Visit(guiComparisonOutputView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = null; // Only singleton  
        }
        public virtual void Visit(guiComparisonDebugOutputView a_obj)
        {
            Tab = eTab.PostProcessor;
            PageType = ePageType.Document;
            Document = null; // Only singleton 
        }
        #endregion

        #endregion
    }
}
