// Stand-in for SourceGrid's Cells.Controllers.ControllerContainer (vendored grid library, no registry serves it):
// the controllers of a cell or grid, each added once, called in the order added.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class ControllerContainer : IController
	{
		private readonly List<IController> m_controllers = new List<IController>();

		public int Count
		{
			get { return m_controllers.Count; }
		}

		public void AddController(IController a_controller)
		{
			if(a_controller != null && !m_controllers.Contains(a_controller))
				m_controllers.Add(a_controller);
		}

		public void RemoveController(IController a_controller)
		{
			m_controllers.Remove(a_controller);
		}

		private void Each(Action<IController> a_action)
		{
			// A controller may add or remove controllers while it runs.
			foreach(IController l_controller in m_controllers.ToArray())
				a_action(l_controller);
		}

		public void OnMouseEnter(CellContext sender, EventArgs e)
		{
			Each(o => o.OnMouseEnter(sender, e));
		}

		public void OnMouseLeave(CellContext sender, EventArgs e)
		{
			Each(o => o.OnMouseLeave(sender, e));
		}

		public void OnMouseDown(CellContext sender, MouseEventArgs e)
		{
			Each(o => o.OnMouseDown(sender, e));
		}

		public void OnMouseUp(CellContext sender, MouseEventArgs e)
		{
			Each(o => o.OnMouseUp(sender, e));
		}

		public void OnMouseMove(CellContext sender, MouseEventArgs e)
		{
			Each(o => o.OnMouseMove(sender, e));
		}

		public void OnClick(CellContext sender, EventArgs e)
		{
			Each(o => o.OnClick(sender, e));
		}

		public void OnDoubleClick(CellContext sender, EventArgs e)
		{
			Each(o => o.OnDoubleClick(sender, e));
		}

		public void OnKeyDown(CellContext sender, KeyEventArgs e)
		{
			Each(o => { if(!e.Handled) o.OnKeyDown(sender, e); });
		}
	}
}
