/*
 * Builds a comparison document that stacks a two-sided block list above a two-sided property panel
 * and keeps the vertical splitters of both halves aligned. A subclass supplies the block list
 * controller, which runs the comparison update in the background. Its Started, ProgressChanged,
 * Canceled and Completed events drive progress reporting; on completion the view fills the list,
 * clears the property panel and sets the page title from the two names. Selecting an item sends
 * its pair of elements to the property controller, and notification handlers refresh either one
 * edited item or the whole list. The command view creates its controller in its constructor before
 * wiring it, and adds rulers and a go-to-line dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.uicDialogs;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public partial class guiComparisonBlockItemListViewBase : guiComparerDocumentBase
    {
        private SplitContainer m_splitContainerHorisontal;
        protected guiComparisonBlockListControl m_comparisonControl;
        /// <summary>
        /// The base class only reads this field; a subclass must assign it before
        /// InitBlockListViewController, the notification handlers, Clear or UpdateDocument run.
        /// </summary>
        protected guiComparerBlockListControllerBase m_blockListViewController;
        private guiComparerPropertyController m_propertyController;
        /// <summary>
        /// Created in the field initialiser, which runs before the constructor body, so it exists
        /// when InitialiseControls puts it in Panel2 and when the constructor reads Control1 and
        /// Control2.
        /// </summary>
        private guiComparisonPropertyControl m_propertyControl = new guiComparisonPropertyControl();
        public guiComparisonBlockItemListViewBase(Object a_obj, domComparerApplication a_application)
            : base(a_obj)
        {
            // Must come first, because it creates m_comparisonControl, which the following lines
            // use.
            InitialiseControls();
            m_propertyController = new guiComparerPropertyController(a_application,
                m_propertyControl.Control1, m_propertyControl.Control2);
            m_comparisonControl.Application = a_application;
            m_comparisonControl.Dock = DockStyle.Fill;
        }
        private void InitialiseControls()
        {
            // Layout is suspended on the form, the split container and both panels while children
            // are added, then resumed in reverse order with false so no layout pass is forced at
            // once.
            SuspendLayout();
            m_comparisonControl = new guiComparisonBlockListControl();
            m_splitContainerHorisontal = new SplitContainer();
            m_splitContainerHorisontal.Panel1.SuspendLayout();
            m_splitContainerHorisontal.Panel2.SuspendLayout();
            m_splitContainerHorisontal.SuspendLayout();
            m_splitContainerHorisontal.BackColor = System.Drawing.SystemColors.ControlLight;
            m_splitContainerHorisontal.Panel1.Controls.Add(m_comparisonControl);
            m_splitContainerHorisontal.Panel2.Controls.Add(m_propertyControl);
            m_splitContainerHorisontal.Dock = System.Windows.Forms.DockStyle.Fill;
            m_splitContainerHorisontal.Location = new System.Drawing.Point(0, 0);
            m_splitContainerHorisontal.Name = "m_splitContainerHorisontal1";
            m_splitContainerHorisontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            m_splitContainerHorisontal.TabStop = false;
            m_splitContainerHorisontal.Size = new System.Drawing.Size(348, 498);
            // With horizontal orientation Panel1 (the list) sits above Panel2 (properties); 400 of
            // the 498 pixel height gives the list about four fifths.
            m_splitContainerHorisontal.SplitterDistance = 400;
            m_splitContainerHorisontal.TabIndex = 0;
            m_comparisonControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_propertyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // Child events are re-raised with this document as sender, so listeners see the
            // document rather than the inner control.
            m_comparisonControl.Copy += (sender, args) => { OnCopy(this, args); };
            m_comparisonControl.RemoveElement += (sender, args) => { OnRemoveElement(this, args); };
            // The inequality check stops an endless echo: dragging the list splitter to 250 sets
            // the property splitter to 250, whose own handler then finds 250 equal to 250 and does
            // nothing. Created skips syncing before the control exists.
            m_comparisonControl.SplitContainerVertical.SplitterMoved += (sender, args) => 
                {
                    if (Created && m_propertyControl.SplitContainerVertical.SplitterDistance != args.SplitX)
                    {
                        m_propertyControl.SplitContainerVertical.SplitterDistance = args.SplitX;
                    }
                };
            m_propertyControl.SplitContainerVertical.SplitterMoved += (sender, args) =>
            {
                if (Created && m_comparisonControl.SplitContainerVertical.SplitterDistance != args.SplitX)
                {
                    m_comparisonControl.SplitContainerVertical.SplitterDistance = args.SplitX;
                }
            };
            m_propertyControl.CopyList += (sender, args) => { OnCopyList(this, args); };
            m_propertyControl.RemoveElementList += (sender, args) => { OnRemoveElementList(this, args); };
            Controls.Add(m_splitContainerHorisontal);
            m_splitContainerHorisontal.Panel1.ResumeLayout(false);
            m_splitContainerHorisontal.Panel2.ResumeLayout(false);
            m_splitContainerHorisontal.ResumeLayout(false);

            ResumeLayout(false);
        }
        public override void InitializeNotificationHandlers()
        {
            // Each handler is keyed by context and action; Parameters is cast to object[] and its
            // first element taken as the changed object.
            Handlers.Add(eContext.CommandProperty, eAction.PropertyValueRename,
                (notif) =>
                {
                     UpdateCellProperty(((object[])notif.Parameters)[0]);
                });
            Handlers.Add(eContext.CommandProperty, eAction.Rename,
                (notif) =>
                {
                    UpdateCellProperty(((object[])notif.Parameters)[0]);
                });
            Handlers.Add(eContext.CellProperty, eAction.Unlink,
                (notif) =>
                {
                    // Here the first parameter is a domLink, and its grandparent is passed on as
                    // the block item to refresh.
                    UpdateCellProperty((((object[])notif.Parameters)[0] as domLink)
                       .Parent.Parent);
                });
            Handlers.Add(eContext.CellProperty, eAction.Assign, OnCellPropertyAssign);
            Handlers.Add(eContext.CellProperty, eAction.Value,
                (notif) =>
                {
                    UpdateCellProperty((((object[])notif.Parameters)[0] as domLink)
                        .Parent.Parent);
                });
            // Insertions change the shape of the list, so the whole controller is updated instead
            // of a single item.
            Handlers.Add(eContext.CommandSuffix, eAction.Insert,
                (notif) =>
                {
                    m_blockListViewController.Update();
                });
            Handlers.Add(eContext.DataBlock, eAction.Insert,
                (notif) =>
                {
                    m_blockListViewController.Update();
                });
            Handlers.Add(eContext.CommandBlock, eAction.Insert,
                (notif) =>
                {
                    m_blockListViewController.Update();
                });
        }
        /// <summary>
        /// The property panel is refreshed in every case; only an IBlockItem parameter also updates
        /// its row in the controller and redraws the list, and any other value stops after the
        /// property refresh.
        /// </summary>
        protected void UpdateCellProperty(Object a_param)
        {
            m_propertyController.Update();
            IBlockItem param = a_param as IBlockItem;
            if (param == null)
                return;
            m_blockListViewController.UpdateBlockItem(param);
            m_comparisonControl.UpdateView();
        }
        public override bool IsLeftActive
        {
            get
            {
                // True only when the last focused side is the left control; a null
                // LastActiveControl gives false.
                return m_comparisonControl.Control1 == m_comparisonControl.LastActiveControl;
            }
        }
        public override void CancelUpdate()
        {
            m_blockListViewController.Cancel();
        }
        public override void UpdateDocument(domComparisonOptFile a_comparison)
        {
            // Old results are cleared before the new comparison is assigned; Update starts the
            // work, and the Completed handler wired in InitBlockListViewController finishes it.
            Clear();
            m_blockListViewController.OptFileComparison = a_comparison;
            m_blockListViewController.Update(a_comparison.First, a_comparison.Second);
        }
        protected virtual void PostUpdate()
        {
            m_comparisonControl.SetComparison(m_blockListViewController.Comparison);
        }
        /// <summary>
        /// Call once per controller, since each call adds another set of event handlers.
        /// </summary>
        protected virtual void InitBlockListViewController(domComparisonTuple<String> a_names)
        {
            m_blockListViewController.Started += (sender, args) => { OnUpdateStarted(); };
            m_blockListViewController.ProgressChanged += (sender, args) =>
            { OnUpdateProgress(args.ProgressPercentage); };
            m_blockListViewController.Canceled += OnUpdateCanceled;
            m_blockListViewController.Completed += (sender, args) =>
                {
                    OnUpdateCompleted();
                    // When both sides are null the page is closed, but the steps below still run.
                    if (m_blockListViewController.ComparisonTuple.First == null &&
                        m_blockListViewController.ComparisonTuple.Second == null)
                    {
                        DockPage.Close();
                    }
                    PostUpdate();
                    m_propertyController.Clear();
                    // A side whose element is null shows Strings.sEmpty instead of its name, so a
                    // missing second side yields the first name, " - ", then Strings.sEmpty.
                    UpdateTitle(m_blockListViewController.ComparisonTuple.First != null ?
                        m_blockListViewController.NamesTuple.First : Strings.sEmpty,
                        m_blockListViewController.ComparisonTuple.Second != null ?
                        m_blockListViewController.NamesTuple.Second : Strings.sEmpty);
                };
            m_blockListViewController.ItemSelected += (sender, args) =>
            {
                m_propertyController.Update(args.Element.First, args.Element.Second);
            };
            // Stored after wiring; the Completed handler reads NamesTuple when building the title.
            m_blockListViewController.NamesTuple = a_names;
        }
        public override void Clear()
        {
            base.Clear();
            m_blockListViewController.Clear();
            m_propertyController.Clear();
        }
        private void UpdateTitle(String a_name1, String a_name2)
        {
            Text = a_name1 + " - " + a_name2;
            // Without a dock page only the form Text is set; with one, tab text, caption and
            // tooltip all take the same title.
            if (DockPage != null)
            {
                DockPage.TabText = DockPage.Text = DockPage.ToolTipText = this.Text;
            }
        }
        public override bool IsUpdateCompleted
        {
            get
            {
                // Reports completion whenever the controller is not busy.
                return !m_blockListViewController.IsBusy;
            }
        }
    }

    public class guiComparisonCommandView : guiComparisonBlockItemListViewBase
    {

        public guiComparisonCommandView(domCommandTuple a_obj,
            domComparerApplication a_application)
            : base(a_obj, a_application)
        {
            // Created here, after the base constructor, because it needs the comparison control
            // that the base has already built.
            m_blockListViewController = new guiComparerCommandViewController(a_application, m_comparisonControl);
            InitBlockListViewController(new domComparisonTuple<string>(
                a_obj.First == null ? Strings.sEmpty : a_obj.First.Name,
                a_obj.Second == null ? Strings.sEmpty : a_obj.Second.Name));
        }
        public override void UpdateDocument(domComparisonOptFile a_comparison)
        {
            // Rulers are enabled on both sides before the base update starts filling the lists.
            m_comparisonControl.Control1.BlockListVisitor.ShowVerticalRuller = true;
            m_comparisonControl.Control2.BlockListVisitor.ShowVerticalRuller = true;
            base.UpdateDocument(a_comparison);
        }
        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // Renaming a property value or renumbering a command can affect many rows, so the
            // whole list is rebuilt.
            Handlers.Add(eContext.Command, eAction.PropertyValueRename,
                (notif) =>
                {
                    m_blockListViewController.Update();
                });
            Handlers.Add(eContext.Command, eAction.Renumber,
                (notif) =>
                {
                    m_blockListViewController.Update();
                });
        }
        public override void GoToLine()
        {
            base.GoToLine();
            using (uicGoToLineDlg dlg = new uicGoToLineDlg())
            {
                // The dialog's maximum is the number of blocks in the list bound to the active
                // grid's Tag.
                dlg.MaxLineValue = (m_comparisonControl.LastActiveControl.Grid.Tag
                    as domBlockList).Count;
                // ActivePosition.Row is zero-based, so adding 1 gives the one-based line, which is
                // converted to a block number for display.
                dlg.Line = m_comparisonControl.LastActiveControl.LineNumberToBlockNumber(
                    m_comparisonControl.LastActiveControl.ActivePosition.Row + 1);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // The one-based entry becomes a zero-based block index clamped to 0..Count-1: with
                // 10 blocks, 15 becomes 14 then 9, and 0 becomes -1 then 0.
                int line = dlg.Line - 1;
                line = Math.Max(line, 0);
                line = Math.Min(line, (m_comparisonControl.LastActiveControl.Grid.Tag
                    as domBlockList).Count - 1);
                // The block index is converted back to a grid line and selected at column 0.
                m_comparisonControl.LastActiveControl.SetSelection(
                    m_comparisonControl.LastActiveControl.BlockNumberToLineNumber(line), 0);
            }
        }
        /// <summary>
        /// Double dispatch: the visitor's overload for guiComparisonCommandView is chosen here.
        /// </summary>
        public override void Accept(IComparisonDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
