/*
 * Turns a domClipboard into an XmlDocument built from an empty clipboard template held in the
 * resources. Write stamps version, creator version and session id onto the template header, then
 * hands itself to the clipboard as a visitor. During the walk, lists whose direct parent is the
 * clipboard are redirected under the template's block-list-buffer node. Every generic parameter
 * and every command is written, drilling parameters go through the generic parameter path, and
 * protection is skipped.
 */
using System;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domClipboardWriter: domOptfileWriter
	{
		public domClipboardWriter()
		{		
		}
		
		/// <summary>
		/// Builds a new document, composer and namespace manager on every call. The header is
		/// filled in before Accept starts the visit.
		/// </summary>
		public XmlDocument Write( domClipboard a_clipboard )
		{
			m_document = new XmlDocument();
			m_document.LoadXml(Properties.Resources.EmptyClipboardXml);
			m_composer = new domOptfileDataComposerXml(m_document);
			m_namespaceManager = new XmlNamespaceManager(m_document.NameTable);
			// XPath lookups use this prefix; nodes in the template sit in the "urn:dorvitro"
			// namespace.
			m_namespaceManager.AddNamespace("pmp","urn:dorvitro");

			XmlElement element = SelectNode("pmp:header/pmp:version");
			element.SetAttribute("value", CurrentVersionAsString);
			element.SetAttribute("pmpost", a_clipboard.FileCreatorVersion);
			element.SetAttribute("sessionId", a_clipboard.Guid);
			a_clipboard.Accept(this);

			return m_document;
		}


		protected override bool CheckGenericParameterForWritting(IParameterGenericRO a_param)
		{
			return true;
		}


		public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
		{
			CreateBlockItemListBuffer(a_list as Fundamental.IChild);
			return base.VisitBlockListStart(a_list);
		}


		public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			CreateBlockItemListBuffer(a_list as Fundamental.IChild);
			return base.VisitBlockItemListStart(a_list);
		}


		public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
		{
			CreateBlockItemListBuffer(a_list as Fundamental.IChild);
			return base.VisitColumnListStart(a_list);
		}


		/// <summary>
		/// Only a list whose immediate parent is the clipboard pushes block-list-buffer as the
		/// current parent node. Lists nested deeper leave the parent stack as it is.
		/// </summary>
		private void CreateBlockItemListBuffer(Fundamental.IChild a_list)
		{
			if (a_list.Parent is domClipboard)
			{
				PushLastParentNode(SelectNode("pmp:block-list-buffer"));
			}
		}


		public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
		{
			// The drilling parameter is cast to domParameterGeneric and written exactly like a
			// generic parameter.
			return VisitParameterGenericStart(a_param as domParameterGeneric);
		}


		protected override bool IsNeedCommandOutput(ICommandGenericRO a_cmd)
		{
			return true;
		}

		/// <summary>
		/// Left empty so that protection data is never written to the clipboard.
		/// </summary>
		public override void VisitProtection(IProtectionRO a_protection)
		{
		}

	}	// class domClipboardWriter

}	// namespace Veltelio.Postprocessor.Dom.Optfile
