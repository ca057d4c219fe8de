/*
 * Shows two wrapped objects side by side in two property grids. It links the grids as opposites
 * and mirrors vertical scrolling and row selection between them. Update(a, b) stores the pair, and
 * Update() clears both grids and rebuilds them. The rebuild comes from CreateProperyLines, which
 * builds two parallel trees of lines so that each row on one side has its counterpart at the same
 * position on the other.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.Dom.ComparerApplication;
	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.Optfile;
	using Veltelio.Postprocessor.Dom.OptfileComparer;
	using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
	using Veltelio.Postprocessor.UI.ApplicationGui;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Reflection;

	public class guiComparerPropertyController
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public guiComparerPropertyController(domComparerApplication a_application, guiPropertyGrid a_grid1, guiPropertyGrid a_grid2)
		{
			m_application = a_application;
			m_grid1 = a_grid1;
			m_grid2 = a_grid2;

			m_grid1.OppositePropertyGrid = m_grid2;
			m_grid2.OppositePropertyGrid = m_grid1;

			m_grid1.VScrollBar.ValueChanged += (sender, args) =>
			{
				// The value is clamped to the other grid's maximum because the grids may hold
				// different row counts: a value of 50 against a maximum of 30 gives 30.
				m_grid2.VScrollBar.Value = Math.Min(m_grid1.VScrollBar.Value, m_grid2.VScrollBar.Maximum);
			};
			m_grid2.VScrollBar.ValueChanged += (sender, args) =>
			{
				m_grid1.VScrollBar.Value = Math.Min(m_grid2.VScrollBar.Value, m_grid1.VScrollBar.Maximum);
			};

			m_grid1.Selection.SelectionChanged += (sender, args) =>
			{
				// The cast yields null for other argument types, and OnSelectionChanged then
				// treats the event as a plain selection.
				OnSelectionChanged(m_grid1, m_grid2, args as SelectionEventArgs);
			};

			m_grid2.Selection.SelectionChanged += (sender, args) =>
			{
				OnSelectionChanged(m_grid2, m_grid1, args as SelectionEventArgs);
			};
		}

		private void OnSelectionChanged(guiPropertyGrid a_gridSource, guiPropertyGrid a_gridDestination, SelectionEventArgs a_eventArgs)
		{
			// Selection is mirrored only when the source has no selected row (-1) or its selected
			// line allows merging. Any other row is deselected again in the else branch.
			if (a_gridSource.SelectedRow == -1 || a_gridSource.AllLines.ElementAt(a_gridSource.SelectedRow).IsMergeAvailable)
			{
				if (a_eventArgs != null && a_eventArgs.IsDeselectRow)
				{
					// On a deselect, the destination drops the same row when the two grids'
					// selected-row counts differ. This keeps both selections the same size.
					int[] rows1 = a_gridDestination.Selection.GetSelectionRegion().GetRowsIndex();
					if (rows1.Count() > 0)
					{
						int[] rows2 = a_gridSource.Selection.GetSelectionRegion().GetRowsIndex();
						if (rows1.Count() != rows2.Count())
						{
							a_gridDestination.Selection.SelectRow(a_eventArgs.RowToHandle, false);
							return;
						}
					}
				}
				else if (a_gridDestination.SelectedRow != a_gridSource.SelectedRow)
				{
					// The equality guard means that if this assignment raises the destination's
					// SelectionChanged, the reverse call finds equal indices and changes nothing.
					a_gridDestination.SelectedRow = a_gridSource.SelectedRow;
				}
			}
			else
			{
				a_gridSource.Selection.SelectRow(a_gridSource.SelectedRow, false);
			}
		}
		/// <summary>
		/// Clears grid.
		/// </summary>
		public void Clear()
		{
			m_grid1.Clear();
			m_grid2.Clear();
		}
		/// <summary>
		/// Updates grid and fills it with wrappers of specified objects.
		/// </summary>
		/// <param name="a_first">First property object</param>
		/// <param name="a_second">Second property object</param>
		public void Update(
			IWrapper a_first,
			IWrapper a_second)
		{
			// The grids are cleared before the null check, so a pair of nulls leaves both grids
			// empty. The previously stored pair is kept and reused by a later Update().
			Clear();
			if (a_first == null && a_second == null)
				return;

			m_first = a_first;
			m_second = a_second;

			Update();
		}
		/// <summary>
		/// Обновить свойства.
		/// </summary>
		public void Update()
		{
			Clear();
			if (m_first == null && m_second == null)
				return;

			// Only the sub-lines of the two root lines go into the grids, so the roots themselves
			// are never shown as rows.
			var line = CreateProperyLines(m_first, m_second);

			m_grid1.SetLines(line.First.SubLines);
			m_grid2.SetLines(line.Second.SubLines);
		}

		private domComparisonTuple<guiPropertyLineBase> CreateProperyLines(IWrapper a_first, IWrapper a_second)
		{
			return CreateProperyLines(a_first, a_second, new domComparisonTuple<guiPropertyLineBase>());
		}

		/// <summary>
		/// Recursively fills the two parent lines. The type is taken from whichever wrapper exists,
		/// and if both are null the parents come back unchanged. Roots are created only when
		/// missing, which happens in the top-level call. Collection elements and then
		/// DisplayName-marked properties are paired by sequence comparers. Each pair is linked as
		/// opposites and appended to both parents in the same order, which keeps the two grids
		/// row-aligned.
		/// </summary>
		private domComparisonTuple<guiPropertyLineBase> CreateProperyLines(IWrapper a_first, IWrapper a_second, domComparisonTuple<guiPropertyLineBase> a_parents)
		{
			Type type1;
			if (a_first != null)
				type1 = a_first.GetType();
			else if (a_second != null)
				type1 = a_second.GetType();
			else
				return a_parents;

			if (a_parents.First == null)
			{
				a_parents.First = new guiPropertyLineDomObject(m_application, a_first, true, null);
				a_parents.First.Expanded = true;
			}

			if (a_parents.Second == null)
			{
				a_parents.Second = new guiPropertyLineDomObject(m_application, a_second, false, null);
				a_parents.Second.Expanded = true;
			}

			IEnumerable<domComparisonTuple<IWrapper>> wrapperLines = null;

			// The lookup by simple name matches the non-generic IList. Dictionaries are compared
			// by their values only, copied into lists.
			if (type1.GetInterface("IList") != null)
			{
				wrapperLines = domSequenceComparor<IWrapper>.Create().CreateComparerSequence(a_first as IList, a_second as IList);
			}
			else if (type1.GetInterface("IDictionary") != null)
			{
				// A null object on one side passes a null collection, as in the list case.
				wrapperLines = domSequenceComparor<IWrapper>.Create().CreateComparerSequence(
					(a_first == null ? null : new ArrayList((a_first as IDictionary).Values)),
					(a_second == null ? null : new ArrayList((a_second as IDictionary).Values)));
			}
			if (wrapperLines != null)
			{
				foreach (var line in wrapperLines)
				{
					// Each paired element gets list-object lines on both sides, which become the
					// parents for that element's own nested lines.
					var kv = CreateProperyLines(line.First, line.Second, new domComparisonTuple<guiPropertyLineBase>(new guiPropertyLineListObject(m_application, line.First, true), new guiPropertyLineListObject(m_application, line.Second, false)));

					if (kv.First != null)
						kv.First.OppositeLine = kv.Second;

					if (kv.Second != null)
						kv.Second.OppositeLine = kv.First;

					a_parents.First.SubLines.Add(kv.First);
					a_parents.Second.SubLines.Add(kv.Second);
				}
			}

			var lines1 = domTypePropertyComparer
				.Create()
				.CreateComparerSequence(
					(a_first == null ? (IEnumerable<PropertyInfo>)null : domComparerByContent.FindProperties(a_first.GetType(), typeof(DisplayNameAttribute))),
					(a_second == null ? (IEnumerable<PropertyInfo>)null : domComparerByContent.FindProperties(a_second.GetType(), typeof(DisplayNameAttribute))));

			foreach (var line in lines1)
			{
				// The property type is read from whichever side declares the property.
				Type type = (line.First != null ? line.First.PropertyType : line.Second.PropertyType);
				// Enums, primitives, string, object and DateTime become single leaf lines. Any
				// other type is read as a nested wrapper and expanded recursively.
				bool isSimpleType = type.IsEnum ||
					     type.IsPrimitive ||
					     type == typeof(string) ||
					     type == typeof(object) ||
						 type == typeof(DateTime);
				guiPropertyLineBase newLine1,
							newLine2;
				if (isSimpleType)
				{
					newLine1 = new guiPropertyLineSimple(m_application, a_first, true, line.First);
					newLine2 = new guiPropertyLineSimple(m_application, a_second, false, line.Second);
				}
				else
				{
					// A property value that is not an IWrapper becomes null through the cast, so
					// that side recurses as an absent object.
					IWrapper value1 = (line.First == null ? null : line.First.GetValue(a_first, null) as IWrapper);
					IWrapper value2 = (line.Second == null ? null :line.Second.GetValue(a_second, null) as IWrapper);

					var kv = CreateProperyLines(value1, value2, new domComparisonTuple<guiPropertyLineBase>(new guiPropertyLineDomObject(m_application, a_first, true, line.First), new guiPropertyLineDomObject(m_application, a_second, false, line.Second)));
					newLine1 = kv.First;
					newLine2 = kv.Second;
				}
				// Linking in both directions lets either grid reach its counterpart row for
				// comparison and merging.
				newLine1.OppositeLine = newLine2;
				newLine2.OppositeLine = newLine1;
				a_parents.First.SubLines.Add(newLine1);
				a_parents.Second.SubLines.Add(newLine2);
			}

			return a_parents;
		}

		private guiPropertyGrid m_grid1;
		private guiPropertyGrid m_grid2;
		private domComparerApplication m_application;
		private IWrapper m_first;
		private IWrapper m_second;
	}
}
