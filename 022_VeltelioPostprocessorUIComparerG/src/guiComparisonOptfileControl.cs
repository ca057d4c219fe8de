/*
 * Compares option files in two side-by-side panes, each holding a tree view above its own property
 * grid. The two horizontal splitters mirror each other's position. Focus in a property grid marks
 * the tree on the same side as the last active control. Copy-list and remove-list requests from
 * both trees and both property grids leave through one pair of events. Dropped option files, or a
 * list given to OpenDocumentList, are filtered by CheckPasswordPredicate and assigned to the left
 * and right sides through LeftFileChanged and RightFileChanged. A Recompare event follows unless a
 * subscriber cancels a change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Controls.TreeView.NodeControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.UI.ComparerGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
	public class guiComparisonOptfileControl : uicComparisonControlBase<guiComparerTree>
	{
		private TreeModel m_treeModel1;
		private TreeModel m_treeModel2;
		private NodeIcon m_nodeIcon1;
		private NodeTextBox m_nodeTextBox1;
		private NodeIcon m_nodeIcon2;
		private NodeTextBox m_nodeTextBox2;
		private SplitContainer m_splitContainerHorisontal1;
		private SplitContainer m_splitContainerHorisontal2;
		private guiPropertyGrid m_propertyGrid1;
		private guiPropertyGrid m_propertyGrid2;
		/// <summary>
		/// OpenDocumentList calls this without a null check, so it must be assigned before files
		/// are dropped or opened.
		/// </summary>
		private Predicate<string> m_checkPasswordPredicate;

		public guiComparisonOptfileControl()
		{
			AllowDrop = true;

			InitialiseControls();

			// Moving either splitter sets the other to the same SplitY. The inequality check skips
			// setting an equal distance, so the mirrored handlers stop instead of setting each
			// other again.
			m_splitContainerHorisontal1.SplitterMoved += (sender, args) =>
			{
				if (m_splitContainerHorisontal2.SplitterDistance != args.SplitY)
					m_splitContainerHorisontal2.SplitterDistance = args.SplitY;
			};

			m_splitContainerHorisontal2.SplitterMoved += (sender, args) =>
			{
				if (m_splitContainerHorisontal1.SplitterDistance != args.SplitY)
					m_splitContainerHorisontal1.SplitterDistance = args.SplitY;
			};

			// Focus in a property grid counts as activity on its side's tree, so later actions act
			// on that side.
			m_propertyGrid1.GotFocus += (sender, args) =>
			{
				LastActiveControl = Control1;
			};

			m_propertyGrid2.GotFocus += (sender, args) =>
			{
				LastActiveControl = Control2;
			};
		}

		public void UpdateView()
		{
			// The property grids are reloaded before the trees are repainted, so both parts show
			// the same current state.
			m_propertyGrid1.ReloadProperties();
			m_propertyGrid2.ReloadProperties();

			Control1.Refresh();
			Control2.Refresh();
		}

		public guiPropertyGrid PropertyGrid1
		{
			get { return m_propertyGrid1; }
		}

		public guiPropertyGrid PropertyGrid2
		{
			get { return m_propertyGrid2; }
		}

		private void InitialiseControls()
		{
			// treeModel1
			m_treeModel1 = new TreeModel();

			// treeModel2
			m_treeModel2 = new TreeModel();

			// splitContainerHorisontal1
			m_splitContainerHorisontal1 = new SplitContainer();

			// splitContainerHorisontal2
			m_splitContainerHorisontal2 = new SplitContainer();

			// m_propertyGridLeft
			m_propertyGrid1 = new guiPropertyGrid();

			// m_propertyGridRight
			m_propertyGrid2 = new guiPropertyGrid();

			// m_propertyGridLeft CopyList
			m_propertyGrid1.CopyList += OnCopyList;

			// m_propertyGridRight CopyList
			m_propertyGrid2.CopyList += OnCopyList;

			// m_propertyGridLeft RemoveElementList
			m_propertyGrid1.RemoveElementList += OnRemoveElementList;

			// m_propertyGridRight RemoveElementList
			m_propertyGrid2.RemoveElementList += OnRemoveElementList;

			// Control1 CopyList
			Control1.CopyList += OnCopyList;

			// Control2 CopyList
			Control2.CopyList += OnCopyList;

			// Control1 RemoveElementList
			Control1.RemoveElementList += OnRemoveElementList;

			// Control2 RemoveElementList
			Control2.RemoveElementList += OnRemoveElementList;

			// m_nodeIcon1
			m_nodeIcon1 = new NodeIcon();
			// The node controls bind to node properties by these names: "Icon" for the image and
			// "Text" for the label.
			m_nodeIcon1.DataPropertyName = "Icon";

			// m_nodeTextBox1
			m_nodeTextBox1 = new NodeTextBox();
			m_nodeTextBox1.DataPropertyName = "Text";

			// m_nodeIcon2
			m_nodeIcon2 = new NodeIcon();
			m_nodeIcon2.DataPropertyName = "Icon";

			// m_nodeTextBox2
			m_nodeTextBox2 = new NodeTextBox();
			m_nodeTextBox2.DataPropertyName = "Text";

			// Control1
			Control1.FullRowSelect = true;

			// Control2
			Control2.FullRowSelect = true;

			// Control1
			Control1.AllowDrop = true;
			Control2.AllowDrop = true;

			// Control1
			Control1.DragEnter += DragEnterHandler;
			// Both trees use the same drag handlers. The sender tells DragDropHandler which tree
			// received the drop.
			Control2.DragEnter += DragEnterHandler;

			// Control1
			Control1.DragDrop += DragDropHandler;
			Control2.DragDrop += DragDropHandler;

			// splitContainerHorisontal
			m_splitContainerHorisontal1.Panel1.SuspendLayout();
			m_splitContainerHorisontal1.Panel2.SuspendLayout();
			m_splitContainerHorisontal1.SuspendLayout();
			m_splitContainerHorisontal2.Panel1.SuspendLayout();
			m_splitContainerHorisontal2.Panel2.SuspendLayout();
			m_splitContainerHorisontal2.SuspendLayout();
			SuspendLayout();

			// panel1
			SplitContainerVertical.Panel1.Controls.Add(m_splitContainerHorisontal1);

			// panel2
			SplitContainerVertical.Panel2.Controls.Add(m_splitContainerHorisontal2);

			// m_splitContainerHorisontal1
			m_splitContainerHorisontal1.Panel1.Controls.Add(Control1);
			// Horizontal orientation stacks the panels, so the tree sits on top and the property
			// grid below.
			m_splitContainerHorisontal1.Panel2.Controls.Add(m_propertyGrid1);
			m_splitContainerHorisontal1.Dock = DockStyle.Fill;
			m_splitContainerHorisontal1.Location = new Point(0, 0);
			m_splitContainerHorisontal1.Name = "m_splitContainerHorisontal1";
			m_splitContainerHorisontal1.Orientation = Orientation.Horizontal;
			m_splitContainerHorisontal1.TabStop = false;
			m_splitContainerHorisontal1.Size = new Size(348, 498);
			// A distance of 400 out of a height of 498 gives the tree most of the pane at start.
			m_splitContainerHorisontal1.SplitterDistance = 400;
			m_splitContainerHorisontal1.TabIndex = 0;

			// m_splitContainerHorisontal2
			m_splitContainerHorisontal2.Panel1.Controls.Add(Control2);
			m_splitContainerHorisontal2.Panel2.Controls.Add(m_propertyGrid2);
			m_splitContainerHorisontal2.Dock = DockStyle.Fill;
			m_splitContainerHorisontal2.Location = new Point(0, 0);
			m_splitContainerHorisontal2.Name = "m_splitContainerHorisontal2";
			m_splitContainerHorisontal2.Orientation = Orientation.Horizontal;
			m_splitContainerHorisontal2.TabStop = false;
			m_splitContainerHorisontal2.Size = new Size(343, 498);
			m_splitContainerHorisontal2.SplitterDistance = 400;
			m_splitContainerHorisontal2.TabIndex = 1;

			// m_propertyGridLeft
			m_propertyGrid1.Dock = DockStyle.Fill;
			m_propertyGrid1.Location = new Point(0, 0);
			m_propertyGrid1.Name = "Left";
			m_propertyGrid1.NameOpposite = "Right";
			m_propertyGrid1.Size = new Size(0, 0);
			m_propertyGrid1.TabIndex = 0;
			m_propertyGrid1.TabStop = true;

			// m_propertyGridRight
			m_propertyGrid2.Dock = DockStyle.Fill;
			m_propertyGrid2.Location = new Point(0, 0);
			m_propertyGrid2.Name = "Right";
			m_propertyGrid2.NameOpposite = "Left";
			m_propertyGrid2.Size = new Size(0, 0);
			m_propertyGrid2.TabIndex = 0;
			m_propertyGrid2.TabStop = true;

			// Control1
			Control1.AlwaysActiveSelection = true;
			Control1.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
			Control1.Cursor = Cursors.Default;
			Control1.Dock = DockStyle.Fill;
			Control1.DragDropMarkColor = Color.Black;
			Control1.EnableDragging = false;
			Control1.FirstVisibleRow = 0;
			Control1.LineColor = SystemColors.ControlDark;
			Control1.Location = new Point(0, 0);
			Control1.LockedScrollTo = false;
			Control1.Model = m_treeModel1;
			Control1.Name = "uicTreeView1";
			Control1.SelectedNode = null;
			Control1.Size = new Size(0, 0);
			Control1.NodeControls.Add(m_nodeIcon1);
			Control1.NodeControls.Add(m_nodeTextBox1);
			Control1.TabIndex = 0;
			Control1.Text = "uicTreeView1";
			Control1.VScrollValue = 0;

			// Control2
			Control2.AlwaysActiveSelection = true;
			Control2.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
			Control2.Dock = DockStyle.Fill;
			Control2.DragDropMarkColor = Color.Black;
			Control2.EnableDragging = false;
			Control2.FirstVisibleRow = 0;
			Control2.LineColor = SystemColors.ControlDark;
			Control2.Location = new Point(0, 0);
			Control2.LockedScrollTo = false;
			Control2.Model = m_treeModel2;
			Control2.Name = "uicTreeView2";
			Control2.SelectedNode = null;
			Control2.Size = new Size(0, 0);
			Control2.TabIndex = 0;
			Control2.NodeControls.Add(m_nodeIcon2);
			Control2.NodeControls.Add(m_nodeTextBox2);
			Control2.Text = "uicTreeView2";
			Control2.VScrollValue = 0;

			ClientSize = new Size(695, 401);
			m_splitContainerHorisontal1.Panel1.ResumeLayout(false);
			m_splitContainerHorisontal1.Panel2.ResumeLayout(false);
			m_splitContainerHorisontal1.ResumeLayout(false);
			m_splitContainerHorisontal2.Panel1.ResumeLayout(false);
			m_splitContainerHorisontal2.Panel2.ResumeLayout(false);
			m_splitContainerHorisontal2.ResumeLayout(false);

			ResumeLayout(false);
		}

		public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> CopyList;
		public void OnCopyList(object a_sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> a_args)
		{
			if (CopyList == null)
				return;

			CopyList(a_sender, a_args);
		}

		public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> RemoveElementList;
		public void OnRemoveElementList(object a_sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> a_args)
		{
			if (RemoveElementList == null)
				return;

			RemoveElementList(a_sender, a_args);
		}

		private void DragEnterHandler(object sender, DragEventArgs e)
		{
			// The effect becomes Move as soon as one dragged file has an option-file extension.
			// Otherwise it is None, which refuses the drop.
			foreach (var a_filename in uicDragDropFileHelper.GetFileNames(e.Data, uicDragDropFileHelper.OptfileExtensions))
			{
				e.Effect = DragDropEffects.Move;
				return;
			}

			e.Effect = DragDropEffects.None;
		}

		public Predicate<string> CheckPasswordPredicate
		{
			get { return m_checkPasswordPredicate; }
			set { m_checkPasswordPredicate = value; }
		}

		private void DragDropHandler(object sender, DragEventArgs e)
		{
			// The sender is the tree that got the drop, and it decides which side the first file
			// goes to.
			OpenDocumentList(uicDragDropFileHelper.GetFileNames(e.Data, uicDragDropFileHelper.OptfileExtensions), sender);
		}

		public void OpenDocumentList(IEnumerable<string> a_fileNames, object a_sender = null)
		{
			// Calls without a sender, such as an open from a file list, treat the first file as
			// the left one.
			if (a_sender == null)
				a_sender = Control1;

			// Only files the predicate accepts are counted. From the left tree the first accepted
			// file goes left and the second goes right. From the right tree the order is reversed.
			// A third accepted file ends the loop. For example, dropping a, b and c on the right
			// tree when a fails gives b to the right and c to the left.
			var icount = 0;
			var blockRecompare = false;
			foreach (var a_fileName in a_fileNames)
			{
				if (!m_checkPasswordPredicate(a_fileName))
					continue;

				icount++;
				if (a_sender == Control1)
				{
					if (icount == 1)
						blockRecompare = !OnLeftFileChanged(a_fileName);
					else if (icount == 2)
						blockRecompare = !OnRightFileChanged(a_fileName);
					else
						break;
				}
				else if (a_sender == Control2)
				{
					if (icount == 1)
						blockRecompare = !OnRightFileChanged(a_fileName);
					else if (icount == 2)
						blockRecompare = !OnLeftFileChanged(a_fileName);
					else
						break;
				}

				// A canceled change returns at once with no Recompare. If no file is accepted,
				// Recompare is still raised.
				if (blockRecompare)
					return;
			}

			OnRecompare();
		}

		public event EventHandler Recompare;
		private void OnRecompare()
		{
			if (Recompare != null)
				Recompare(this, EventArgs.Empty);
		}


		public event ParameterizedEventHandler<string> LeftFileChanged;
		/// <summary>
		/// Returns true unless a subscriber sets Canceled on the shared args. With no subscribers
		/// it returns true, so recomparing goes ahead.
		/// </summary>
		protected bool OnLeftFileChanged(string a_fileName)
		{
			var args = new uicParameterizedEventArgs<string>(a_fileName);
			if (LeftFileChanged != null)
				LeftFileChanged(this, args);

			return !args.Canceled;
		}

		public event ParameterizedEventHandler<string> RightFileChanged;
		protected bool OnRightFileChanged(string a_fileName)
		{
			var args = new uicParameterizedEventArgs<string>(a_fileName);
			if (RightFileChanged != null)
				RightFileChanged(this, args);

			return !args.Canceled;
		}
	}
}
