/*
 * Extends the WinForms ListBox so items can be dragged between lists and removed by key or
 * double-click, but the list never adds or removes items itself. It raises AddAction when a
 * dragged selection is dropped and DeleteAction for items to remove, and leaves the actual change
 * to the handlers. A press recorded in OnMouseDown turns into a drag in OnMouseMove, and WndProc
 * keeps a multi-item selection intact when the press lands on a selected item. OnKeyDown and
 * ProcessKeyMessage share a flag to consume key input the list has already acted on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicListBox : ListBox
    {
        public uicListBox()
        {
            // Turns on AllowDrop; without it the drag enter, over and drop overrides would not be
            // called.
            InitializeComponent();
        }

        public event ParameterizedEventHandler<System.Collections.Generic.IEnumerable<object>> AddAction;
        protected virtual void OnAddAction(System.Collections.Generic.IEnumerable<object> a_objs)
        {
            if (AddAction != null)
                AddAction(this, new uicParameterizedEventArgs<IEnumerable<object>>(a_objs));
        }

        public event ParameterizedEventHandler<System.Collections.Generic.IEnumerable<object>> DeleteAction;
        protected virtual void OnDeleteAction(System.Collections.Generic.IEnumerable<object> a_objs)
        {
            // The index is read before the handlers run so the selection can return to about where
            // it was. After removal it is clamped to the remaining range: index 5 with 3 items
            // left becomes 2, and −1 becomes 0. Nothing is reselected when no handler is attached
            // or the list ends up empty.
            int sel = this.SelectedIndex;
            if (DeleteAction != null)
            {
                DeleteAction(this, new uicParameterizedEventArgs<IEnumerable<object>>(a_objs));
                if (Items.Count > 0)
                    this.SelectedIndex = Math.Min(Math.Max(0, sel), Items.Count - 1);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Where the left button was pressed, or Point.Empty when no drag may start; cleared on
        /// button up and on drag enter.
        /// </summary>
        System.Drawing.Point m_mousedDownPoint = Point.Empty;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_mousedDownPoint == Point.Empty) return;
            // Only horizontal movement counts. The drag starts once the cursor is 5 pixels or more
            // from the press point in x, and only over an item that is already selected.
            if (Math.Abs(m_mousedDownPoint.X - e.Location.X) < 5) return;
            object item = GetItemByPoint(e.Location);
            if (item != null && SelectedItems.Contains(item))
                DoDragDrop(SelectedItems, DragDropEffects.Move);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_mousedDownPoint = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            m_mousedDownPoint = Point.Empty;
            base.OnDragEnter(drgevent);
        }
        
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            ListBox.SelectedObjectCollection col = drgevent.Data.GetData(typeof(ListBox.SelectedObjectCollection)) as ListBox.SelectedObjectCollection;
            if (col == null) return;
            // Handlers receive a one-element array whose only element is the dropped
            // SelectedObjectCollection, so they must unwrap it to reach the items.
            OnAddAction(new ListBox.SelectedObjectCollection[] { col });
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            ListBox.SelectedObjectCollection col = drgevent.Data.GetData(typeof(ListBox.SelectedObjectCollection)) as ListBox.SelectedObjectCollection;
            // Compares by reference with this list's own SelectedItems, which refuses a drop back
            // onto the list the drag came from.
            if (col != null && col != SelectedItems)
                drgevent.Effect = DragDropEffects.Move;
            else drgevent.Effect = DragDropEffects.None;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_mousedDownPoint = Point.Empty;
            base.OnMouseUp(e);
        }

        protected object GetItemByPoint(Point a_point)
        {
            int i = IndexFromPoint(a_point);
            if (i != -1 && i < Items.Count)
                return Items[i];
            return null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double-clicking an item asks for its deletion through DeleteAction.
            if (GetItemByPoint(e.Location) != null)
                OnDeleteAction(new object[] { GetItemByPoint(e.Location) });

            base.OnMouseDoubleClick(e);
        }

        protected IEnumerable<object> SelectedItemsEnum
        {
            get
            {
                // Takes a snapshot, so the sequence passed to DeleteAction does not change while
                // handlers remove items.
                List<object> list = new List<object>();
                foreach (object o in SelectedItems)
                    list.Add(o);
                return list;
            }
        }

        /// <summary>
        /// Set when OnKeyDown acts on Delete or Ctrl+A. The next ProcessKeyMessage call clears it
        /// and reports that message as handled, which consumes it.
        /// </summary>
        bool m_keyHandled = false;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelected();
                m_keyHandled = true;
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAll();
                m_keyHandled = true;
            }
            base.OnKeyDown(e);
        }

        protected override bool ProcessKeyMessage(ref Message m)
        {
            if (m_keyHandled == true)
            {
                m_keyHandled = false;
                return true;
            }
            return base.ProcessKeyMessage(ref m);
        }

        public void SelectAll()
        {
            // BeginUpdate and EndUpdate stop the list from redrawing once per item.
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++)
                SetSelected(i, true);
            EndUpdate();
        }

        public void RemoveSelected()
        {
            OnDeleteAction(SelectedItemsEnum);
        }

        public object ItemMouseOver
        {
            get
            {
                // Cursor.Position is in screen coordinates, so it is converted to client
                // coordinates before the hit test.
                return GetItemByPoint(this.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// On a left press over a selected item, UserMouse is set so that default processing does
        /// not collapse the selection before a drag. The release then sets SelectedItem to the item
        /// under the cursor and turns the style off. Exceptions from default processing, including
        /// any thrown by handlers it raises, are caught and discarded.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201)     //WM_LBUTTONDOWN
            {
                object item = ItemMouseOver;
                this.SetStyle(ControlStyles.UserMouse, (item != null && SelectedItems.Contains(item)));
            }
            else if (m.Msg == 0x202)//WM_LBUTTONUP
            {
                object item = ItemMouseOver;
                if (this.GetStyle(ControlStyles.UserMouse) && item != null)
                {
                    SelectedItem = item;
                    this.SetStyle(ControlStyles.UserMouse, false);
                }
            }
            try
            {
                base.WndProc(ref m);
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // uicListBox
            // 
            this.AllowDrop = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
