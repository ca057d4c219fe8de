// Stand-in for SourceGrid's Cells.Controllers.ControllerBase (vendored grid library, no registry serves it): a
// controller that does nothing until a subclass overrides what it needs.
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class ControllerBase : IController
	{
		public virtual void OnMouseEnter(CellContext sender, EventArgs e)
		{
		}

		public virtual void OnMouseLeave(CellContext sender, EventArgs e)
		{
		}

		public virtual void OnMouseDown(CellContext sender, MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(CellContext sender, MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(CellContext sender, MouseEventArgs e)
		{
		}

		public virtual void OnClick(CellContext sender, EventArgs e)
		{
		}

		public virtual void OnDoubleClick(CellContext sender, EventArgs e)
		{
		}

		public virtual void OnKeyDown(CellContext sender, KeyEventArgs e)
		{
		}
	}
}
