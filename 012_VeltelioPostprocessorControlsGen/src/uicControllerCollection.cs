/*
 * Forwards mouse, key and drag-enter calls to a list of IController instances, in the order they
 * were added. The collection is itself a uicControllerBase, and so an IController. One collection
 * can therefore be added to another, and the owning control needs only one controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Passes each input event on to every added controller, in the order they were added.
    /// </summary>
    public class uicControllerCollection : uicControllerBase
    {
        /// <summary>
        /// Keeps insertion order and allows duplicates; nothing here removes an entry.
        /// </summary>
        private List<IController> m_controllers = new List<IController>();

        /// <summary>
        /// Adding the same controller twice makes it receive every event twice. A null entry is
        /// stored as given, and the next forwarded event then throws NullReferenceException.
        /// </summary>
        public void Add(IController a_controller)
        {
            m_controllers.Add(a_controller);
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The same sender and event args go to each controller in turn, so a change one makes
            // to e is seen by the next. If a controller adds to this collection while an event is
            // being forwarded, the foreach throws InvalidOperationException.
            foreach (IController controller in m_controllers) { controller.OnMouseMove(sender, e); }
        }

        public override void OnMouseEnter(object sender, EventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseEnter(sender, e); }
        }

        public override void OnMouseHover(object sender, EventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseHover(sender, e); }
        }

        public override void OnMouseLeave(object sender, EventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseLeave(sender, e); }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseDown(sender, e); }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseUp(sender, e); }
        }

        public override void OnMouseClick(object sender, MouseEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseClick(sender, e); }
        }

        public override void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseDoubleClick(sender, e); }
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnMouseWheel(sender, e); }
        }

        public override void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnPreviewKeyDown(sender, e); }
        }

        public override void OnKeyDown(object sender, KeyPressEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnKeyDown(sender, e); }
        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled on the KeyPressEventArgs does not stop the loop; later controllers
            // still receive the call.
            foreach (IController controller in m_controllers) { controller.OnKeyPress(sender, e); }
        }

        public override void OnKeyUp(object sender, KeyPressEventArgs e)
        {
            foreach (IController controller in m_controllers) { controller.OnKeyUp(sender, e); }
        }

        public override void OnDragEnter(object sender, DragEventArgs drgevent)
        {
            foreach (IController controller in m_controllers) { controller.OnDragEnter(sender, drgevent); }
        }
    }
}
