/*
 * Gives every IController input method an empty virtual body, so a derived controller overrides
 * only the mouse, key or drag events it reacts to. Every other event is simply dropped.
 * uicControllerCollection derives from it to forward each call to several controllers.
 */
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Base of the input controllers: every IController call does nothing, so a controller
    /// overrides only the events it handles.
    /// </summary>
    public class uicControllerBase : IController
    {
        /// <summary>
        /// Overrides need no base call, since each base body is empty.
        /// </summary>
        public virtual void OnMouseMove(object sender, MouseEventArgs e) { }

        public virtual void OnMouseEnter(object sender, EventArgs e) { }

        public virtual void OnMouseHover(object sender, EventArgs e) { }

        public virtual void OnMouseLeave(object sender, EventArgs e) { }

        public virtual void OnMouseDown(object sender, MouseEventArgs e) { }

        public virtual void OnMouseUp(object sender, MouseEventArgs e) { }

        public virtual void OnMouseClick(object sender, MouseEventArgs e) { }

        public virtual void OnMouseDoubleClick(object sender, MouseEventArgs e) { }

        public virtual void OnMouseWheel(object sender, MouseEventArgs e) { }

        public virtual void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { }

        public virtual void OnKeyDown(object sender, KeyPressEventArgs e) { }

        public virtual void OnKeyPress(object sender, KeyPressEventArgs e) { }

        public virtual void OnKeyUp(object sender, KeyPressEventArgs e) { }

        public virtual void OnDragEnter(object sender, DragEventArgs drgevent) { }
    }
}
