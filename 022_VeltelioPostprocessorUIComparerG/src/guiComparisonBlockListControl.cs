/*
 * Shows two block-list grids in the halves of the vertical split, links each grid to the other as
 * its opposite, and forwards their copy and remove requests to this control's own events. Each
 * grid gets its own difference-highlighting decorator. SetComparison gives both decorators the
 * same comparison, so both sides highlight from one result. The Application setter and UpdateView
 * apply to both grids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.UI.ComparerGui;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
	public class guiComparisonBlockListControl : uicComparisonControlBase<guiComparisonBlockListGrid>
	{
		private guiDecoratorDifferenceHighlighting m_decorator1 = new guiDecoratorDifferenceHighlighting();
		private guiDecoratorDifferenceHighlighting m_decorator2 = new guiDecoratorDifferenceHighlighting();

		public guiComparisonBlockListControl()
		{
			// Both grids are placed into the split panels before their sides, links and handlers
			// are set up below.
			InitialiseControls();

			// NameOpposite holds the label of the other side, so the left grid names "Right".
			Control1.NameOpposite = "Right";
			Control2.NameOpposite = "Left";

			Control1.IsLeft = true;
			Control2.IsLeft = false;

			Control1.OppositeGrid = Control2;
			Control2.OppositeGrid = Control1;

			Control1.Grid.Decorators.Add(m_decorator1);
			Control2.Grid.Decorators.Add(m_decorator2);

			// Only one selection is allowed per grid, so copy and remove always act on a single
			// item.
			Control1.Grid.Selection.EnableMultiSelection = false;
			Control2.Grid.Selection.EnableMultiSelection = false;

			Control1.Grid.AllowDrop = false;
			Control2.Grid.AllowDrop = false;

			Control1.Copy += OnCopy;
			Control2.Copy += OnCopy;
			Control1.RemoveElement += OnRemoveElement;
			Control2.RemoveElement += OnRemoveElement;
		}

		public domComparerApplication Application
		{
			set
			{
				Control1.Application = value;
				Control2.Application = value;
			}
		}

		public void UpdateView()
		{
			Control1.Refresh();
			Control2.Refresh();
		}

		public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> RemoveElement;
		/// <summary>
		/// Re-raises a grid's request with the grid as sender, so subscribers can tell which side
		/// it came from. Without subscribers it does nothing.
		/// </summary>
		public void OnRemoveElement(object a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
		{
			if (RemoveElement == null)
				return;

			RemoveElement(a_sender, a_args);
		}

		public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> Copy;
		public void OnCopy(object a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
		{
			if (Copy == null)
				return;

			Copy(a_sender, a_args);
		}

		/// <summary>
		/// Both decorators share the same comparison object.
		/// </summary>
		public void SetComparison(IBlockAggregatorTuple a_comparison)
		{
			m_decorator1.Comparison = a_comparison;
			m_decorator2.Comparison = a_comparison;
		}

		private void InitialiseControls()
		{
			SuspendLayout();

			// Control1
			Control1.Dock = DockStyle.Fill;

			// Control2
			Control2.Dock = DockStyle.Fill;

			// panel1
			this.SplitContainerVertical.Panel1.Controls.Add(Control1);

			// panel2
			this.SplitContainerVertical.Panel2.Controls.Add(Control2);

			ClientSize = new Size(695, 401);

			SplitContainerVertical.Panel1.Controls.AddRange(new Control[]
			{
				Control1
			});

			SplitContainerVertical.Panel2.Controls.AddRange(new Control[]
			{
				Control2
			});


			ResumeLayout(false);
		}
	}
}
