using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3039:
	///     * now load the comment settings and the comment start and end block items
	///</summary>
	public class domOptfileReader3041 : domOptfileReader3039
	{
		#region construction
		public domOptfileReader3041(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigGeneral
		///<summary>
		/// Process the General Setup page Section. Each flag is true only for the exact text "true".
		///</summary>
		public override void LoadConfigGeneral(XmlNode a_root)
		{
			base.LoadConfigGeneral(a_root);
			XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-comments");
			m_optfile.General.CommentsEnabled = node.GetAttribute("enable") == "true";
			m_optfile.General.CommentsStart = node.GetAttribute("startToken");
			m_optfile.General.CommentsEnd = node.GetAttribute("endToken");
			m_optfile.General.CommentsEnableMultiLine = node.GetAttribute("enableMultiLine") == "true";
			m_optfile.General.CommentsCase = node.GetAttribute("uppercase") == "true" ? eTextCase.Upper : eTextCase.NotChanged;
		}
		#endregion

		#region LoadBlockItem
		///<summary>
		/// Only element names the base left unrecognised are tried here.
		///</summary>
		public override domBlockItemBase LoadBlockItem(XmlElement a_node)
		{
			domBlockItemBase item = base.LoadBlockItem(a_node);
			if (item == null)
			{
				if (a_node.Name == "pmp:cmd-item-comment-start")
				{
					item = domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart();
				}
				else if (a_node.Name == "pmp:cmd-item-comment-end")
				{
					item = domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd();
				}
			}
			return item;
		}
		#endregion
	}
}
