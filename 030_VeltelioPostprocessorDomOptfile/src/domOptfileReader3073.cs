/*
 * Loads the optfile's named texts and resolves nested-text block items against them.
 * LoadElementLists loads the text list before the base element lists. Each text gets its id and
 * corrected name from the XML, but its content comes from the data provider's TextEntries, keyed
 * by the corrected name. A nested-text block looks up its text in m_optfile.Texts by id.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3073 : domOptfileReader3072
	{
		public domOptfileReader3073( INotifierInteractive a_notifier ) : base( a_notifier ) { }

		protected override void LoadElementLists( XmlElement a_root, IOptfileDataProvider a_dataProvider )
		{
			LoadTextList( a_root, a_dataProvider );
			base.LoadElementLists( a_root, a_dataProvider );
		}

		public virtual void LoadTextList( XmlElement a_root, IOptfileDataProvider a_dataProvider )
		{
			// The pmp:texts element is used without a null check, so it must be present.
			foreach( XmlElement nodeColumn in SelectNode( a_root, @"pmp:texts" ).ChildNodes )
			{
				LoadText( nodeColumn, a_dataProvider );
			}
		}

		public virtual void LoadText( XmlElement a_node, IOptfileDataProvider a_dataProvider )
		{
			string id = a_node.GetAttribute( "id" );
			// The name is corrected before it is used both for the new text and for the content
			// lookup.
			string name = m_optfile.Texts.CorrectUserName( a_node.GetAttribute( "name" ) );

			domText text = domFactory<domTextFactory>.Instance.CreateText( id, name );
			// The content is looked up by the corrected name, not by id, so the provider's entries
			// must use those names.
			text.Text = a_dataProvider.TextEntries[name].Value;
			m_optfile.Texts.Add( text );
		}

		public override domBlock LoadBlockReferring( XmlElement a_node )
		{
			domBlock block = base.LoadBlockReferring( a_node );
			if( block == null && a_node.Name == "pmp:cmd-item-nested-text" )
			{
				block = LoadBlockNestedText( a_node );
			}
			return block;
		}

		public virtual domBlockNestedText LoadBlockNestedText( XmlElement a_node )
		{
			string id = a_node.GetAttribute( "id" );
			// The text is found by id, so a block refers to a text already added by LoadText.
			domBlockNestedText block = domFactory<domBlockListFactory>.Instance.CreateBlockItemNestedText( m_optfile.Texts[id] );
			return block;
		}
	}
}
