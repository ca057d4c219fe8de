/*
 * Drives uicTreeView through a small subclass that feeds it mouse, key and paint events directly,
 * against a TreeModel built fresh for each test. CreateModel builds the node tree. CreateTree adds
 * an icon and a text node control, attaches the model and creates the control. RowTexts reads the
 * visible rows back as node texts. Each test compares the rows, draw callbacks,
 * expand/collapse/selection events or FindNode results with what the model's shape predicts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Controls.TreeView.NodeControls;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The TreeView stand-in: a TreeModel shows as rows, expand/collapse and selection raise uicTreeView's events, paths find nodes.</summary>
	public class TreeViewTests
	{
		/// <summary>
		/// Exposes the protected event handlers, so tests can click, press keys and paint without a
		/// message loop or a real mouse.
		/// </summary>
		private class TestTree : uicTreeView
		{
			public void ClickAt(int a_x, int a_y)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, a_x, a_y, 0));
			}

			public void PressKey(Keys a_keys)
			{
				OnKeyDown(new KeyEventArgs(a_keys));
			}

			public void PaintTo(Graphics a_graphics)
			{
				// Paints the whole client rectangle, so every row that fits in the 300x200 control
				// passes through drawing onto the caller's Graphics.
				OnPaint(new PaintEventArgs(a_graphics, ClientRectangle));
			}
		}

		// a (expanded): a1, a2 (collapsed): a2x; b
		private static TreeModel CreateModel(out Node a_a, out Node a_a2x)
		{
			TreeModel l_model = new TreeModel();
			a_a = new Node("a");
			Node l_a2 = new Node("a2");
			a_a2x = new Node("a2x");
			l_a2.Nodes.Add(a_a2x);
			a_a.Nodes.Add(new Node("a1"));
			a_a.Nodes.Add(l_a2);
			l_model.Nodes.Add(a_a);
			l_model.Nodes.Add(new Node("b"));
			// Only a is expanded; a2 stays collapsed, so a2x is known to the view but has no row.
			a_a.Expanded = true;
			return l_model;
		}

		private static TestTree CreateTree(TreeModel a_model)
		{
			TestTree l_tree = new TestTree { Size = new Size(300, 200) };
			l_tree.NodeControls.Add(new NodeIcon());
			l_tree.NodeControls.Add(new NodeTextBox { DataPropertyName = "Text" });
			l_tree.Model = a_model;
			l_tree.CreateControl();
			return l_tree;
		}

		private static string[] RowTexts(TreeViewAdv a_tree)
		{
			// RowMap lists the visible rows top to bottom, and each view node's Tag is the model
			// Node it shows.
			return a_tree.RowMap.Select(o => ((Node)o.Tag).Text).ToArray();
		}

		[Fact]
		public void NestedModelShowsItsExpandedRowsAndFollowsModelChanges()
		{
			Node l_a, l_a2x;
			TreeModel l_model = CreateModel(out l_a, out l_a2x);
			using (TestTree l_tree = CreateTree(l_model))
			using (Bitmap l_bitmap = new Bitmap(300, 200))
			using (Graphics l_graphics = Graphics.FromImage(l_bitmap))
			{
				List<string> l_drawn = new List<string>();
				l_tree.BeforeItemDraw += (sender, args) => l_drawn.Add(((Node)args.Node.Tag).Text);
				l_tree.PaintTo(l_graphics);
				Assert.Equal(new[] { "a", "a1", "a2", "b" }, RowTexts(l_tree));
				Assert.Equal(new[] { "a", "a1", "a2", "b" }, l_drawn);
				// a2x lies under the collapsed a2, so FindNode still returns its view node, but
				// its Row is -1 because it is not shown.
				Assert.Equal(-1, l_tree.FindNode(l_model.GetPath(l_a2x)).Row);

				// No refresh call follows: adding c at the end and removing a1 must reach the rows
				// through the model's change events alone, giving a, a2, b, c.
				l_model.Nodes.Add(new Node("c"));
				l_a.Nodes.RemoveAt(0);
				Assert.Equal(new[] { "a", "a2", "b", "c" }, RowTexts(l_tree));
			}
		}

		[Fact]
		public void GlyphClickExpandsAndCollapsesAndRowSelectionRaisesEvents()
		{
			Node l_a, l_a2x;
			using (TestTree l_tree = CreateTree(CreateModel(out l_a, out l_a2x)))
			{
				List<string> l_events = new List<string>();
				l_tree.Expanded += (sender, args) => l_events.Add("expanded " + ((Node)args.Node.Tag).Text);
				l_tree.Collapsed += (sender, args) => l_events.Add("collapsed " + ((Node)args.Node.Tag).Text);
				l_tree.SelectionChanged += (sender, args) => l_events.Add((args.Node.IsSelected ? "selected " : "deselected ") + ((Node)args.Node.Tag).Text);

				// Point (4, 2) is on the first row at its left edge, where a's expand glyph is
				// drawn, so the first click collapses a and the second expands it again.
				l_tree.ClickAt(4, 2);
				Assert.False(l_a.Expanded);
				Assert.Equal(new[] { "a", "b" }, RowTexts(l_tree));
				l_tree.ClickAt(4, 2);
				// x = 60 lies past the glyph and the icon, on a's text, so this click selects a;
				// Down then deselects a and selects a1, in that order.
				l_tree.ClickAt(60, 2);
				l_tree.PressKey(Keys.Down);

				Assert.Equal(new[] { "collapsed a", "expanded a", "selected a", "deselected a", "selected a1" }, l_events);
				Assert.Equal("a1", ((Node)l_tree.SelectedNode.Tag).Text);
				Assert.Same(l_tree.SelectedNode, l_tree.CurrentNode);
			}
		}

		[Fact]
		public void FindNodeOfThePathOfAModelNodeGivesItsViewNode()
		{
			Node l_a, l_a2x;
			TreeModel l_model = CreateModel(out l_a, out l_a2x);
			using (TestTree l_tree = CreateTree(l_model))
			{
				TreeNodeAdv l_found = l_tree.FindNode(l_model.GetPath(l_a2x));
				Assert.Same(l_a2x, l_found.Tag);
				Assert.Same(l_a2x.Parent, l_found.Parent.Tag);

				// Once a2's children are cleared, the path a, a2, a2x no longer leads to a view
				// node, so FindNode returns null.
				l_a2x.Parent.Nodes.Clear();
				Assert.Null(l_tree.FindNode(new TreePath(new object[] { l_a, l_a.Nodes[1], l_a2x })));
			}
		}
	}
}
