// Stand-in for SourceGrid's Cells.Virtual.CellVirtual (vendored grid library, no registry serves it): the base of all
// cells: view, controllers and editor.
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Virtual
{
	public class CellVirtual : ICellVirtual
	{
		private readonly ControllerContainer m_controller = new ControllerContainer();

		public virtual IView View { get; set; }

		public ControllerContainer Controller
		{
			get { return m_controller; }
		}

		public EditorBase Editor { get; set; }

		public void AddController(IController a_controller)
		{
			m_controller.AddController(a_controller);
		}

		public void RemoveController(IController a_controller)
		{
			m_controller.RemoveController(a_controller);
		}
	}
}
