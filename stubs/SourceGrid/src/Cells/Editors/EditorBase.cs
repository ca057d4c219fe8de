// Stand-in for SourceGrid's Cells.Editors.EditorBase (vendored grid library, no registry serves it): edits a cell's
// value of a given type. The base has no edit control, so it only converts values; TextBox edits in place.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors
{
	public class EditorBase
	{
		private Control m_control;
		private CellContext m_context;

		public EditorBase(Type a_valueType)
		{
			ValueType = a_valueType;
			EnableEdit = true;
		}

		/// <summary>A text box for types that convert from text, else an editor that cannot open.</summary>
		public static EditorBase Create(Type a_type)
		{
			if(a_type == null)
				return null;
			if(a_type == typeof(string) || TypeDescriptor.GetConverter(a_type).CanConvertFrom(typeof(string)))
				return new TextBox(a_type);
			return new EditorBase(a_type);
		}

		public Type ValueType { get; private set; }

		public bool EnableEdit { get; set; }

		public bool IsEditing
		{
			get { return m_context != null; }
		}

		/// <summary>The control placed over the cell while editing; null when the editor has none.</summary>
		protected virtual Control CreateControl()
		{
			return null;
		}

		protected virtual void SetEditValue(Control a_control, object a_value)
		{
		}

		protected virtual object GetEditedValue(Control a_control)
		{
			return null;
		}

		/// <summary>Opens the edit control over the cell; false if the editor is off or has no control.</summary>
		public bool StartEdit(CellContext a_context)
		{
			ICell l_cell = a_context.Cell as ICell;
			if(!EnableEdit || l_cell == null || IsEditing)
				return false;
			if(m_control == null)
				m_control = CreateControl();
			if(m_control == null)
				return false;
			Rectangle l_rect = a_context.Grid.PositionToRectangle(a_context.Position);
			if(l_rect == Rectangle.Empty)
				return false;
			m_context = a_context;
			a_context.Grid.OnEditStarted(this, a_context);
			SetEditValue(m_control, l_cell.Value);
			m_control.Bounds = l_rect;
			if(m_control.Parent != a_context.Grid)
				a_context.Grid.Controls.Add(m_control);
			m_control.Visible = true;
			m_control.BringToFront();
			m_control.Focus();
			return true;
		}

		/// <summary>Closes the edit; unless cancelled the typed value, converted to ValueType, goes to the cell.</summary>
		public void EndEdit(bool a_cancel)
		{
			if(m_context == null)
				return;
			CellContext l_context = m_context;
			m_context = null;
			if(!a_cancel)
			{
				object l_value;
				if(TryConvert(GetEditedValue(m_control), out l_value))
					((ICell) l_context.Cell).Value = l_value;
			}
			m_control.Visible = false;
			l_context.Grid.OnEditEnded();
			if(l_context.Grid.CanFocus)
				l_context.Grid.Focus();
		}

		/// <summary>Converts to ValueType; text that does not convert leaves the value unchanged.</summary>
		protected bool TryConvert(object a_value, out object a_result)
		{
			a_result = a_value;
			if(a_value == null || ValueType == null || ValueType.IsInstanceOfType(a_value))
				return true;
			try
			{
				a_result = TypeDescriptor.GetConverter(ValueType).ConvertFrom(a_value);
				return true;
			}
			catch(Exception l_ex) when(l_ex is FormatException || l_ex is NotSupportedException || l_ex.InnerException is FormatException)
			{
				return false;
			}
		}
	}
}
