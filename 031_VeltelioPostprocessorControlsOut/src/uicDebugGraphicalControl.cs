/*
 * Shows a debug model in an OpenGL view: a gradient background, an optional translucent bound
 * block, and geometry elements such as moves, points, the tool and the axes. Drawing is driven by
 * element type through two dictionaries filled in the constructor. A pre-drawing predicate decides
 * whether an element is drawn and sets the GL state it needs. A post-drawing action then restores
 * or adds to that state after DrawElement. Four flags choose what is shown; the context menu or
 * the properties can toggle them, and each real change raises its event and repaints.
 * InitialiseGeometry must run before the first paint, since the paint reads m_geometry and Block,
 * which only that method sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;
using Tao.OpenGl;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicDebugGraphicalControl : uicOpenGLViewBase
    {
        #region Data
        /// <summary>
        /// Built by InitialiseGeometry from the model; the paint draws its Values in turn.
        /// </summary>
        public uicDebugGeometry m_geometry;

        private ContextMenuStrip m_contextMenu;

        private ToolStripMenuItem m_drawPointsMenuItem;
        private ToolStripMenuItem m_drawToolMenuItem;
        private ToolStripMenuItem m_drawBoundBoxMenuItem;
        private ToolStripMenuItem m_drawAxesMenuItem;

        private bool m_drawPoints = true;
        private bool m_drawTool = true;
        private bool m_drawBoundBox = true;
        private bool m_drawAxes = true;

        /// <summary>
        /// Both dictionaries need an entry for every element type in the geometry. The paint looks
        /// them up by element.Type with no fallback, and a missing type throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<eDebugElementType, Predicate<uicDebugGeometryElement>> m_preDrawingActionList = new Dictionary<eDebugElementType, Predicate<uicDebugGeometryElement>>();
        private Dictionary<eDebugElementType, Action<uicDebugGeometryElement>> m_postDrawingActionList = new Dictionary<eDebugElementType, Action<uicDebugGeometryElement>>();
        #endregion

        #region Constructors
        public uicDebugGraphicalControl()
        {
            // BoundingBox starts as an empty box here and is replaced by the model's box in
            // InitialiseGeometry.
            BoundingBox = new domBoundingBox();
            InitialiseContextMenu();

            m_preDrawingActionList.Add(eDebugElementType.Axes, PreDrawingAction_Axes);
            m_postDrawingActionList.Add(eDebugElementType.Axes, PostDrawingAction_Axes);

            m_preDrawingActionList.Add(eDebugElementType.Tool, PreDrawingAction_Tool);
            m_postDrawingActionList.Add(eDebugElementType.Tool, PostDrawingAction_Tool);

            m_preDrawingActionList.Add(eDebugElementType.MoveLinear, PreDrawingAction_MoveLinear);
            m_postDrawingActionList.Add(eDebugElementType.MoveLinear, PostDrawingAction_MoveLinear);

            m_preDrawingActionList.Add(eDebugElementType.MoveRapid, PreDrawingAction_MoveRapid);
            m_postDrawingActionList.Add(eDebugElementType.MoveRapid, PostDrawingAction_MoveRapid);

            m_preDrawingActionList.Add(eDebugElementType.MoveCircular, PreDrawingAction_MoveCircular);
            m_postDrawingActionList.Add(eDebugElementType.MoveCircular, PostDrawingAction_MoveCircular);

            m_preDrawingActionList.Add(eDebugElementType.DotLineEnd, PreDrawingAction_DotLineEnd);
            m_postDrawingActionList.Add(eDebugElementType.DotLineEnd, PostDrawingAction_DotLineEnd);

            m_preDrawingActionList.Add(eDebugElementType.DotCircleCenter, PreDrawingAction_DotCircleCenter);
            m_postDrawingActionList.Add(eDebugElementType.DotCircleCenter, PostDrawingAction_DotCircleCenter);
        }
        #endregion

        #region Properties
        public domBoundBlock Block
        {
            get;
            private set;
        }

        /// <summary>
        /// Each draw-flag setter acts only on a real change: it stores the value, raises the
        /// matching event and invalidates the GL control so the next paint uses it. Setting the
        /// same value again does nothing.
        /// </summary>
        public bool DrawPoints
        {
            get { return m_drawPoints; }
            set
            {
                if (m_drawPoints != value)
                {
                    m_drawPoints = value;
                    OnDrawPointsChanged();
                    m_simpleOpenGlControl.Invalidate();
                }
            }
        }

        public bool DrawTool
        {
            get { return m_drawTool; }
            set
            {
                if (m_drawTool != value)
                {
                    m_drawTool = value;
                    OnDrawToolChanged();
                    m_simpleOpenGlControl.Invalidate();
                }
            }
        }

        public bool DrawBoundBox
        {
            get { return m_drawBoundBox; }
            set
            {
                if (m_drawBoundBox != value)
                {
                    m_drawBoundBox = value;
                    OnDrawBoundBoxChanged();
                    m_simpleOpenGlControl.Invalidate();
                }
            }
        }

        public bool DrawAxes
        {
            get { return m_drawAxes; }
            set
            {
                if (m_drawAxes != value)
                {
                    m_drawAxes = value;
                    OnDrawAxesChanged();
                    m_simpleOpenGlControl.Invalidate();
                }
            }
        }
        #endregion

        #region Events
        public event EventHandler DrawPointsChanged = null;
        public event EventHandler DrawToolChanged = null;
        public event EventHandler DrawBoundBoxChanged = null;
        public event EventHandler DrawAxesChanged = null;
        #endregion

        #region Methods
        /// <summary>
        /// Each menu item toggles its flag through the property, so a click also raises the change
        /// event and repaints.
        /// </summary>
        private void InitialiseContextMenu()
        {
            m_contextMenu = new ContextMenuStrip();

            m_drawPointsMenuItem = new ToolStripMenuItem(Strings.sPoints);
            m_drawPointsMenuItem.Click += (sender, args) => { DrawPoints = !DrawPoints; };
            m_contextMenu.Items.Add(m_drawPointsMenuItem);

            m_drawToolMenuItem = new ToolStripMenuItem(Strings.sTool);
            m_drawToolMenuItem.Click += (sender, args) => { DrawTool = !DrawTool; };
            m_contextMenu.Items.Add(m_drawToolMenuItem);

            m_drawBoundBoxMenuItem = new ToolStripMenuItem(Strings.sBoundBlock);
            m_drawBoundBoxMenuItem.Click += (sender, args) => { DrawBoundBox = !DrawBoundBox; };
            m_contextMenu.Items.Add(m_drawBoundBoxMenuItem);

            m_drawAxesMenuItem = new ToolStripMenuItem(Strings.sAxes);
            m_drawAxesMenuItem.Click += (sender, args) => { DrawAxes = !DrawAxes; };
            m_contextMenu.Items.Add(m_drawAxesMenuItem);

            m_contextMenu.Opening += m_contextMenu_Opening;
            this.ContextMenuStrip = m_contextMenu;
        }

        /// <summary>
        /// Check marks are refreshed from the flags each time the menu opens, since the properties
        /// can also change the flags from outside.
        /// </summary>
        private void m_contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_drawPointsMenuItem.Checked = DrawPoints;
            m_drawToolMenuItem.Checked = DrawTool;
            m_drawBoundBoxMenuItem.Checked = DrawBoundBox;
            m_drawAxesMenuItem.Checked = DrawAxes;
        }

        private void OnDrawPointsChanged()
        {
            if (DrawPointsChanged != null)
                DrawPointsChanged(this, EventArgs.Empty);
        }

        private void OnDrawToolChanged()
        {
            if (DrawToolChanged != null)
                DrawToolChanged(this, EventArgs.Empty);
        }

        private void OnDrawBoundBoxChanged()
        {
            if (DrawBoundBoxChanged != null)
                DrawBoundBoxChanged(this, EventArgs.Empty);
        }

        private void OnDrawAxesChanged()
        {
            if (DrawAxesChanged != null)
                DrawAxesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// m_geometry, BoundingBox and Block are replaced together from one model; the control is
        /// not invalidated here.
        /// </summary>
        public void InitialiseGeometry(domDebugGraphicalModel a_model)
        {
            m_geometry = uicDebugModelGenerator.Instance.CreateModel(a_model);
            BoundingBox = a_model.BoundingBox;
            this.Block = a_model.BoundBlock;
        }

        /// <summary>
        /// Adds one grey light at (0, 3, 0); a w of 1 makes it a positional light. The paint turns
        /// lighting on only while it draws the bound block.
        /// </summary>
        protected override void InitOpenGl()
        {
            base.InitOpenGl();

            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_AMBIENT, new float[] { 0.5f, 0.5f, 0.5f, 1.0f });
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_DIFFUSE, new float[] { 0.5f, 0.5f, 0.5f, 1.0f });
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_POSITION, new float[] { 0.0f, 3.0f, 0.0f, 1 });
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);
            Gl.glLightModeli(Gl.GL_LIGHT_MODEL_TWO_SIDE, Gl.GL_FALSE);
        }

        /// <summary>
        /// Colour channels in the range 0 to 255 are scaled to 0 to 1; for example, R 128 gives
        /// about 0.502. Each surface is drawn from its own vertex, normal and index arrays in the
        /// element's DrawMode. The vertex array is enabled only for that one draw call.
        /// </summary>
        protected void DrawElement(uicDebugGeometryElement a_element)
        {
            Gl.glColor4f((float)a_element.Color.R / 255f, (float)a_element.Color.G / 255f, (float)a_element.Color.B / 255f, (float)a_element.Color.A / 255f);

            foreach (domSurface surface in a_element.SurfaceList)
            {
                Gl.glNormalPointer(Gl.GL_FLOAT, 0, surface.Normals);
                Gl.glVertexPointer(3, Gl.GL_FLOAT, 0, surface.Vertexes);
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glDrawElements(a_element.DrawMode, surface.Indexes.Length, Gl.GL_UNSIGNED_INT, surface.Indexes);
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            }
        }

        /// <summary>
        /// m_isPainting guards against re-entry: a paint that arrives while another is running
        /// returns at once.
        /// </summary>
        protected override void OnOpenGlPaint(object sender, PaintEventArgs e)
        {
            if (m_isPainting)
                return;
            m_isPainting = true;

            // State is reset at the start so nothing carries over from the last elements drawn in
            // the previous frame. The stipple pattern set here is the one rapid moves use once
            // stipple is enabled.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLineStipple(1, 0x0F0F);
            Gl.glDisable(Gl.GL_ALPHA_TEST);
            Gl.glDisable(Gl.GL_BLEND);
            Gl.glDisable(Gl.GL_LIGHTING);
            Gl.glDisable(Gl.GL_DEPTH_TEST);

            double[] projMatrix = new double[16];
            Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projMatrix);

            double[] mvMatrix = new double[16];
            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, mvMatrix);

            int[] viewport = new int[16];
            Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);

            // The clear colour set here takes effect from the next glClear, not this frame's.
            Gl.glClearColor(1.0f, 1.0f, 1.0f, 1.0f);
            Gl.glLineWidth(1f);

            // The background is a screen-space quad, black along the edge at this.Height and blue
            // along the edge at 0, with the colours blended in between. InitMatrixes then restores
            // the 3D matrices for the model.
            SetupOrthoMatrices();
            Gl.glBegin(Gl.GL_QUADS);
            Gl.glColor3f(0f, 0f, 0f);
            Gl.glVertex2f(0, this.Height);
            Gl.glVertex2f(this.Width, this.Height);
            Gl.glColor3f(0.2f, 0.4f, 0.8f);
            Gl.glVertex2f(this.Width, 0);
            Gl.glVertex2f(0, 0);
            Gl.glEnd();
            InitMatrixes();

            // The bound block is drawn as additive translucent quads with lighting and depth test
            // on, its planes ordered by GetSortedPlanes for the view matrix m_matrix. The blend
            // function and all four states are set back afterwards, so the elements that follow
            // draw unblended and unlit.
            if (DrawBoundBox)
            {
                Gl.glEnable(Gl.GL_ALPHA_TEST);
                Gl.glEnable(Gl.GL_BLEND);
                Gl.glEnable(Gl.GL_LIGHTING);
                Gl.glEnable(Gl.GL_DEPTH_TEST);
                Gl.glBlendFunc(Gl.GL_ONE_MINUS_SRC_COLOR, Gl.GL_ONE);
                Gl.glColor4f(1.0f, 1.0f, 1.0f, 0.1f);
                Gl.glBegin(Gl.GL_QUADS);
                foreach (domBoundPlane plane in Block.GetSortedPlanes(m_matrix))
                {
                    Gl.glNormal3f((float)plane.VectorNormal.X, (float)plane.VectorNormal.Y, (float)plane.VectorNormal.Z);
                    foreach (domVector3D vertex in plane.Corners)
                        Gl.glVertex3f((float)vertex.X, (float)vertex.Y, (float)vertex.Z);
                }
                Gl.glEnd();
                Gl.glBlendFunc(Gl.GL_ONE, Gl.GL_ONE);
                Gl.glDisable(Gl.GL_ALPHA_TEST);
                Gl.glDisable(Gl.GL_BLEND);
                Gl.glDisable(Gl.GL_LIGHTING);
                Gl.glDisable(Gl.GL_DEPTH_TEST);
            }

            // An element is drawn only when its pre-drawing predicate returns true, and only then
            // does its post-drawing action run.
            foreach (uicDebugGeometryElement element in m_geometry.Values)
            {
                if (m_preDrawingActionList[element.Type](element))
                {
                    DrawElement(element);
                    m_postDrawingActionList[element.Type](element);
                }
            }

            m_isPainting = false;
        }

        /// <summary>
        /// Line-end points are drawn only while DrawPoints is on, at 3 pixels; the post action sets
        /// the point size back to 1.
        /// </summary>
        private bool PreDrawingAction_DotLineEnd(uicDebugGeometryElement a_element)
        {
            if (!DrawPoints)
                return false;

            Gl.glPointSize(3f);
            return true;
        }

        private void PostDrawingAction_DotLineEnd(uicDebugGeometryElement a_element)
        {
            Gl.glPointSize(1f);
        }

        /// <summary>
        /// Circle centres follow the same rule as line ends: drawn only while DrawPoints is on, at
        /// 3 pixels, then reset to 1.
        /// </summary>
        private bool PreDrawingAction_DotCircleCenter(uicDebugGeometryElement a_element)
        {
            if (!DrawPoints)
                return false;

            Gl.glPointSize(3f);
            return true;
        }

        private void PostDrawingAction_DotCircleCenter(uicDebugGeometryElement a_element)
        {
            Gl.glPointSize(1f);
        }

        /// <summary>
        /// Linear and circular moves turn stipple off and rapid moves turn it on. Stipple state
        /// stays set from one element to the next, so each move type sets it for itself.
        /// </summary>
        private bool PreDrawingAction_MoveLinear(uicDebugGeometryElement a_element)
        {
            Gl.glDisable(Gl.GL_LINE_STIPPLE);
            return true;
        }

        private void PostDrawingAction_MoveLinear(uicDebugGeometryElement a_element)
        {
        }

        private bool PreDrawingAction_MoveRapid(uicDebugGeometryElement a_element)
        {
            Gl.glEnable(Gl.GL_LINE_STIPPLE);
            return true;
        }

        private void PostDrawingAction_MoveRapid(uicDebugGeometryElement a_element)
        {
        }

        private bool PreDrawingAction_MoveCircular(uicDebugGeometryElement a_element)
        {
            Gl.glDisable(Gl.GL_LINE_STIPPLE);
            return true;
        }

        private void PostDrawingAction_MoveCircular(uicDebugGeometryElement a_element)
        {
        }

        /// <summary>
        /// The tool is skipped while DrawTool is off; otherwise InitMatrixes resets the matrices
        /// before the tool is drawn.
        /// </summary>
        private bool PreDrawingAction_Tool(uicDebugGeometryElement a_element)
        {
            if (!DrawTool)
                return false;

            InitMatrixes();
            return true;
        }

        private void PostDrawingAction_Tool(uicDebugGeometryElement a_element)
        {
        }

        /// <summary>
        /// The axes are drawn only while DrawAxes is on; the post action adds their labels.
        /// </summary>
        private bool PreDrawingAction_Axes(uicDebugGeometryElement a_element)
        {
            return DrawAxes;
        }

        /// <summary>
        /// Prints X, Y and Z offset by 5 in both screen coordinates from the projections of
        /// (length, 0, 0), (0, length, 0) and (0, 0, length), where length is a quarter of the
        /// bounding-box radius. The 3D matrices and the viewport are read before SetupOrthoMatrices
        /// replaces them, so the projection uses the model view. Example: a radius of 40 gives a
        /// length of 10, and the X label goes at the projection of (10, 0, 0).
        /// </summary>
        private void PostDrawingAction_Axes(uicDebugGeometryElement a_element)
        {
            double[] projMatrix = new double[16];
            Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projMatrix);

            double[] mvMatrix = new double[16];
            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, mvMatrix);

            int[] viewport = new int[16];
            Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);

            SetupOrthoMatrices();
            m_font.Activate();
            float length = 0.25f * (float)BoundingBox.Radius;
            double xx, xy, xz;
            Glu.gluProject(length, 0, 0, mvMatrix, projMatrix, viewport, out xx, out xy, out xz);
            m_font.Print(xx + 5, xy + 5, "X", Color.White);
            Glu.gluProject(0, length, 0, mvMatrix, projMatrix, viewport, out xx, out xy, out xz);
            m_font.Print(xx + 5, xy + 5, "Y", Color.White);
            Glu.gluProject(0, 0, length, mvMatrix, projMatrix, viewport, out xx, out xy, out xz);
            m_font.Print(xx + 5, xy + 5, "Z", Color.White);
            m_font.Deactivate();
            // Restores the 3D matrices that the orthographic setup replaced, so the elements drawn
            // after the axes use the model view.
            InitMatrixes();
        }
        #endregion
    }
}
