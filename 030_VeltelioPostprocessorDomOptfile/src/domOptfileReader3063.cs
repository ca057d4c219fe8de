/*
 * Reads one version of the optfile XML format and extends the previous reader with column values,
 * block-item buffers and table column lists. PreLoadColumn reads a column's pmp:item-value child
 * and builds the column's value holder through the block list factory, using the optfile's
 * parameters and commands. LoadBlockItemsBuffer checks the name of the root's first child and
 * hands the root to the base block loader, LoadStructureDefinition or LoadTableDefinition. Those
 * two read the children of that same first child. LoadColumnList adds each column that loads to a
 * table.
 */
using System.Xml;
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3063 : domOptfileReader3061
	{
		public domOptfileReader3063( INotifierInteractive a_notifier ) : base( a_notifier )	{	}

		public override bool PreLoadColumn( XmlElement a_node, domColumn a_column )
		{
			// A column with no pmp:item-value child is rejected with false, and its value holder
			// is left unset.
			XmlElement nodeValue = SelectNode( a_node, "pmp:item-value" );
			if( nodeValue == null ) { return false; }

			// A missing type attribute gives an empty string, which Convert.ToInt32 rejects with a
			// FormatException.
			int iType = Convert.ToInt32( nodeValue.GetAttribute( "type" ) );
			// Type 4 is read as type 2 before the cast, so type="4" builds the same kind of value
			// holder as type="2".
			if( iType == 4 ) { iType = 2; }

			eParameterValueHolderType parameterValueHolderType = ( eParameterValueHolderType )iType;

			object data;
			if( parameterValueHolderType == eParameterValueHolderType.Parameter )
			{
				// The stored name first goes through the obsolete-parameter replacement map. If no
				// parameter is found under the resulting name, the column is rejected.
				domParameterBase parameter = GetParameter( a_node, m_obsoleteParameters.GetReplacement( nodeValue.InnerText ) );
				if( parameter == null ) { return false; }
				data = parameter;
			}
			else
			{
				data = nodeValue.InnerText;
			}

			a_column.ValueHolder = domFactory< domBlockListFactory >.Instance.CreateColumnValueHolder
				( parameterValueHolderType, data, m_optfile.Parameters, m_optfile.Commands );

			return true;
		}

		protected override IBlockAggregator LoadBlockItemsBuffer( XmlElement a_root )
		{
			// A root with no children gives an empty block list rather than null.
			if( a_root.FirstChild == null ) { return domFactory< domBlockListFactory >.Instance.CreateBlockList(); }

			switch( a_root.FirstChild.Name )
			{
				case "pmp:block":			return base.LoadBlockItemsBuffer( a_root );
				case "pmp:block-item-list":	return LoadStructureDefinition( a_root );
				case "pmp:column-list":		return LoadTableDefinition( a_root );
				// An unrecognised first child gives null, so callers must handle a null
				// aggregator.
				default:					return null;
			}
		}

		public domBlockItemList LoadStructureDefinition( XmlElement a_root )
		{
			domBlockItemList blockItemList = domFactory< domBlockListFactory >.Instance.CreateBlockItemList();
			foreach( XmlElement nodeBlockItem in a_root.FirstChild.ChildNodes )
			{
				blockItemList.Add( LoadBlockItem( nodeBlockItem ) );
			}
			return blockItemList;
		}

		public domColumnList LoadTableDefinition( XmlElement a_root )
		{
			domColumnList columnList = domFactory< domBlockListFactory >.Instance.CreateColumnList();
			foreach( XmlElement nodeColumn in a_root.FirstChild.ChildNodes )
			{
				columnList.Add( LoadColumn( nodeColumn ) );
			}
			return columnList;
		}

		public override void LoadColumnList( XmlElement a_node, domTable a_table )
		{
			// The path is relative to a_node, so only columns under that node's own
			// pmp:column-list are read.
			XmlNodeList nodeList = a_node.SelectNodes( "pmp:column-list/pmp:column", m_namespaceManager );
			if( nodeList == null ) { return; }

			foreach( XmlElement nodeColumn in nodeList )
			{
				domColumn column = LoadColumn( nodeColumn );
				// A column that fails to load is skipped, so the table can end up with fewer
				// columns than the XML lists.
				if( column != null )
				{
					a_table.Columns.Add( column );
				}
			}
		}

		protected override string BlockItemListNode				{ get { return "pmp:definition/pmp:block-item-list"; } }
	}
}
