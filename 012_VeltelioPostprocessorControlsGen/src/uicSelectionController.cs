/*
 * Handles mouse selection in a uicTextControlBase. A left press outside the selection starts a new
 * one, dragging with the left button moves its End, and a press inside the selection arms a text
 * drag. The first move after an armed press starts DoDragDrop with SelectedText; releasing without
 * moving clears the selection instead.
 */
using System.Linq;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    internal class uicSelectionController : uicControllerBase 
    {
        public uicSelectionController(uicTextControlBase a_control)
        {
            m_control = a_control;
        }

        uicTextControlBase m_control;
        private bool m_needDragDrop = false;
        private bool m_enabled = true;

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);

            if (m_needDragDrop)
            {
                // A release while still armed means the press inside the selection was a click
                // rather than a drag, so the selection is cleared.
                m_control.Selection = uicTextSelection.Empty;
                m_needDragDrop = false;
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            if (!m_control.IsLeftMouseButtonsPressed)
            {
                return;
            }

            uicTextSelectionPosition textSelectionPosition = m_control.GetCharPositionFromPoint(m_control.MousePosition, true);

            if (!m_control.Selection.ContainsPosition(textSelectionPosition))
            {
                m_control.Selection = new uicTextSelection(textSelectionPosition);
            }

            m_needDragDrop = m_control.Selection.ContainsPosition(m_control.GetCharPositionFromPoint(m_control.MousePosition, false));

            m_control.Refresh();
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);

            if (!m_enabled)
            {
                return;
            }

            if (m_needDragDrop)
            {
                // DoDragDrop returns only when the drag ends; the flag is then cleared so that
                // later moves extend the selection instead.
                m_control.DoDragDrop(m_control.SelectedText, DragDropEffects.All);
                m_needDragDrop = false;
            }
            else if (m_control.IsLeftMouseButtonsPressed)
            {
                m_control.Selection.End = m_control.GetCharPositionFromPoint(m_control.MousePosition, true);
            }

            m_control.Refresh();
        }
        
    }
}
