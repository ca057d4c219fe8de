// Stand-in for the theme packages of DockPanelSuite (ThemeVS2005, ThemeVS2015...), which NuGet does not serve
// for 3.1.1: DockPanelSuite 3.1.1 refuses to show contents until DockPanel.Theme is set to a theme whose
// factories are all configured. This theme reuses the library's own built-in factories and adds a plain tab
// strip (the built-in one draws nothing) and an auto-hide strip that hides itself while nothing is auto-hidden
// (Mono ignores Control.Region, so a full-size strip would cover the docked windows).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>Plain theme for DockPanelSuite 3.1.1: tabbed documents and docked tool windows.</summary>
	public class DockPanelSuiteTheme : ThemeBase
	{
		public DockPanelSuiteTheme()
		{
			DockPanelExtender builtIn;
			using (DockPanel panel = new DockPanel())
				builtIn = panel.Theme.Extender;
			Extender.DockPaneSplitterControlFactory = builtIn.DockPaneSplitterControlFactory;
			Extender.WindowSplitterControlFactory = builtIn.WindowSplitterControlFactory;
			Extender.DockWindowFactory = builtIn.DockWindowFactory;
			Extender.DockPaneCaptionFactory = builtIn.DockPaneCaptionFactory;
			Extender.AutoHideWindowFactory = builtIn.AutoHideWindowFactory;
			Extender.PaneIndicatorFactory = builtIn.PaneIndicatorFactory;
			Extender.PanelIndicatorFactory = builtIn.PanelIndicatorFactory;
			Extender.DockOutlineFactory = builtIn.DockOutlineFactory;
			Extender.DockIndicatorFactory = builtIn.DockIndicatorFactory;
			Extender.DockPaneStripFactory = new TabStripFactory();
			Extender.AutoHideStripFactory = new AutoHideStripFactory(builtIn.AutoHideStripFactory);
		}

		private class TabStripFactory : DockPanelExtender.IDockPaneStripFactory
		{
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
			{
				return new TabStrip(pane);
			}
		}

		private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
		{
			private readonly DockPanelExtender.IAutoHideStripFactory m_builtIn;

			public AutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory builtIn)
			{
				m_builtIn = builtIn;
			}

			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
			{
				AutoHideStripBase strip = m_builtIn.CreateAutoHideStrip(panel);
				strip.Layout += delegate
				{
					bool bAutoHidden = false;
					foreach (DockPane pane in panel.Panes)
						bAutoHidden |= DockHelper.IsDockStateAutoHide(pane.DockState);
					strip.Visible = bAutoHidden;
				};
				return strip;
			}
		}

		/// <summary>One row of tabs, one per content of the pane; the active one is drawn raised.</summary>
		private class TabStrip : DockPaneStripBase
		{
			private const int TabHeight = 22;

			public TabStrip(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			protected override int MeasureHeight()
			{
				return TabHeight;
			}

			protected override void EnsureTabVisible(IDockContent content)
			{
			}

			protected override int HitTest(Point point)
			{
				for (int i = 0; i < Tabs.Count; i++)
					if (GetTabBounds(Tabs[i]).Contains(point))
						return i;
				return -1;
			}

			public override GraphicsPath GetOutline(int index)
			{
				GraphicsPath path = new GraphicsPath();
				Rectangle bounds = index < 0 || index >= Tabs.Count ? ClientRectangle : GetTabBounds(Tabs[index]);
				path.AddRectangle(RectangleToScreen(bounds));
				return path;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				int x = 0;
				foreach (Tab other in Tabs)
				{
					int width = TextRenderer.MeasureText(other.Content.DockHandler.TabText ?? "", Font).Width + 16;
					if (other == tab)
						return new Rectangle(x, 0, width, TabHeight);
					x += width;
				}
				return Rectangle.Empty;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				foreach (Tab tab in Tabs)
				{
					Rectangle bounds = GetTabBounds(tab);
					bool bActive = tab.Content == DockPane.ActiveContent;
					if (bActive)
						e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
					TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, bounds, SystemColors.ControlText);
				}
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				int index = HitTest(e.Location);
				if (e.Button == MouseButtons.Right && index >= 0)
				{
					DockPane.ActiveContent = Tabs[index].Content;
					if (HasTabPageContextMenu)
						ShowTabPageContextMenu(e.Location);
				}
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}
	}
}
