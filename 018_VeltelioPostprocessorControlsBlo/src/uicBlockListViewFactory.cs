using System;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	/// <summary>
	/// Makes the grid cell of each kind of block item. A cell shows the name of what the item
	/// refers to (a text item: its text) and holds the item in Tag.
	/// </summary>
	public static class uicBlockListViewFactory
	{
		public static ItemCell CreateCell(domBlockNestedCommand a_obj)
		{
			return CreateCell(a_obj, a_obj.Reference);
		}

		public static ItemCell CreateCell(domBlockItemStructure a_obj)
		{
			return CreateCell(a_obj, a_obj.Reference);
		}

		public static ItemCell CreateCell(domBlockTable a_obj)
		{
			return CreateCell(a_obj, a_obj.Reference);
		}

		public static ItemCell CreateCell(domBlockNestedText a_obj)
		{
			return CreateCell(a_obj, a_obj.Reference);
		}

		public static ItemCell CreateCell(domBlockItemParameter a_obj)
		{
			return CreateCell(a_obj, a_obj.Reference);
		}

		/// <summary>
		/// A column shows its caption, or its name while it has none.
		/// </summary>
		public static ItemCell CreateCell(domColumn a_obj)
		{
			ItemCell l_cell = new ItemCell(string.IsNullOrEmpty(a_obj.Caption) ? a_obj.Name : a_obj.Caption);
			l_cell.Tag = a_obj;
			return l_cell;
		}

		/// <summary>
		/// An editable text cell gets a text editor for its value.
		/// </summary>
		public static ItemCell CreateCell(domBlockItemText a_obj, bool a_editable)
		{
			ItemCell l_cell = a_editable ? new ItemCell(a_obj.Text, typeof(string)) : new ItemCell(a_obj.Text);
			l_cell.Tag = a_obj;
			return l_cell;
		}

		/// <summary>
		/// The notes of a block list (its description) are one cell; clicking it raises
		/// BlockNotesController.Default.Executed.
		/// </summary>
		public static ItemCell CreateCell(domBlockDescription a_obj)
		{
			ItemCell l_cell = new ItemCell(Strings.sDescriptionBlock);
			l_cell.Tag = a_obj;
			l_cell.AddController(BlockNotesController.Default);
			return l_cell;
		}

		private static ItemCell CreateCell(object a_item, object a_reference)
		{
			INamedRO l_named = a_reference as INamedRO;
			ItemCell l_cell = new ItemCell(l_named == null ? string.Empty : l_named.Name);
			l_cell.Tag = a_item;
			return l_cell;
		}
	}
}
