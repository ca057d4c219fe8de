/*
 * A WinForms user control that hosts a Tao SimpleOpenGlControl, sets up lighting and depth state,
 * draws triangle surfaces and point lists, and turns mouse drags into camera changes. Two pieces
 * of camera state are shared by all methods. m_matrix holds the accumulated rotation, and m_shift
 * holds the pan in X/Y and the zoom in Z. A mouse-down picks a Transformation from the current
 * keys and buttons, each mouse-move applies it to that state, and mouse-up ends it. InitMatrixes
 * turns the state and the optional BoundingBox into the GL projection and model-view matrices, and
 * a size change recreates the GL context and reruns InitOpenGl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Tao.OpenGl;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Drawing;
using System.Drawing.Imaging;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public partial class uicOpenGLViewBase: System.Windows.Forms.UserControl
    {
        //*****************************************************************************************
        //*****************************************************************************************      
        //*****************************************************************************************
        //*****************************************************************************************  
        //*****************************************************************************************   
        protected double[] m_matrix = new double[16];
        /// <summary>
        /// X and Y are pan offsets, clamped to [-1, 1] in InitMatrixes. Z is the camera distance in
        /// bounding radii, clamped to [1, 100]; it starts at 4.
        /// </summary>
        protected domVector3D m_shift = new domVector3D(0, 0, 4);
        /// <summary>
        /// Vertical field of view in degrees passed to gluPerspective; viewAngleRad is the same 30°
        /// in radians (pi/6).
        /// </summary>
        protected const double viewAngle = 30.0;
        protected const double viewAngleRad = 0.5235987755982988;
        //*****************************************************************************************           
        protected int m_mouseX;
        protected int m_mouseY;
        /// <summary>
        /// Drag mode chosen at mouse-down; None means mouse-moves change nothing.
        /// </summary>
        private Transformation m_transformation;
        //*****************************************************************************************         
        protected uicFont m_font = new uicFont();
        //*****************************************************************************************   
        protected Tao.Platform.Windows.SimpleOpenGlControl m_simpleOpenGlControl;
        protected BackgroundWorker m_backgroundWorker;
        protected System.ComponentModel.IContainer components;
        protected bool m_isPainting = false;
        //*****************************************************************************************              
        //*****************************************************************************************   
        //*****************************************************************************************   
        public uicOpenGLViewBase()
        {
            InitializeComponent();
            InitOpenGl();
            
            // Indices 0, 5, 10 and 15 satisfy i % 5 == 0, so this loads the 4x4 identity.
            for (int i = 0; i < 16; i++)
            {
                m_matrix[i] = (i % 5 == 0) ? 1 : 0;
            }
            // Quaternion with half-angle 30° about Z, which is a 60° turn about Z, giving the
            // initial oblique view.
            rotate_matrix(0, 0, Math.Sin(viewAngleRad), Math.Cos(viewAngleRad));
            // Then a 60° turn about X in the opposite sense, composed onto the previous rotation.
            rotate_matrix(Math.Sin(-0.5235987755982988), 0, 0, Math.Cos(-0.5235987755982988)); 
        }
        //*****************************************************************************************   
        //*****************************************************************************************   
        //*****************************************************************************************   
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        //*****************************************************************************************   
        //*****************************************************************************************   
        //*****************************************************************************************   
        private void InitializeComponent()
        {
            this.m_simpleOpenGlControl = new Tao.Platform.Windows.SimpleOpenGlControl();
            this.m_backgroundWorker = new BackgroundWorker();
            this.SuspendLayout();
            //
            // m_simpleOpenGlControl
            // 
            this.m_simpleOpenGlControl.AccumBits = ((byte)(0));
            this.m_simpleOpenGlControl.AutoCheckErrors = false;
            this.m_simpleOpenGlControl.AutoFinish = false;
            this.m_simpleOpenGlControl.AutoMakeCurrent = true;
            this.m_simpleOpenGlControl.AutoSwapBuffers = true;
            this.m_simpleOpenGlControl.BackColor = System.Drawing.Color.Black;
            this.m_simpleOpenGlControl.ColorBits = ((byte)(32));
            this.m_simpleOpenGlControl.DepthBits = ((byte)(16));
            this.m_simpleOpenGlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleOpenGlControl.Location = new System.Drawing.Point(0, 0);
            this.m_simpleOpenGlControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleOpenGlControl.Name = "m_simpleOpenGlControl";
            this.m_simpleOpenGlControl.Size = new System.Drawing.Size(237, 255);
            this.m_simpleOpenGlControl.StencilBits = ((byte)(0));
            this.m_simpleOpenGlControl.TabIndex = 0;
            this.m_simpleOpenGlControl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnOpenGlPaint);
            this.m_simpleOpenGlControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnOpenGlMouseDown);
            this.m_simpleOpenGlControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnOpenGlMouseMove);
            this.m_simpleOpenGlControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnOpenGlMouseUp);
            this.m_simpleOpenGlControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnOpenGlMouseWheel);
            this.m_simpleOpenGlControl.SizeChanged += new System.EventHandler(this.OnOpenGlSizeChanged);
            // 
            // m_backgroundWorker
            // 
            this.m_backgroundWorker.WorkerReportsProgress = true;
            this.m_backgroundWorker.WorkerSupportsCancellation = true;
            //
            //uicOpenGLViewBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(m_simpleOpenGlControl);
            this.DoubleBuffered = true;
            this.Name = "uicOpenGLViewBase";
            this.Size = new System.Drawing.Size(237, 255);
            this.ResumeLayout(false);
        }
        //*****************************************************************************************            
        //*****************************************************************************************
        protected void DrawSurface(domSurface a_surface)
        {
            // Smoothed surfaces carry one normal per vertex and use vertex arrays. Otherwise there
            // is one normal per triangle, drawn in immediate mode.
            if (a_surface.IsSmoothed)
            {
                // Stride 0 means the normal and vertex data are read as tightly packed floats,
                // three per entry, so Normals must be as long as Vertexes.
                Gl.glNormalPointer(Gl.GL_FLOAT, 0, a_surface.Normals);
                Gl.glVertexPointer(3, Gl.GL_FLOAT, 0, a_surface.Vertexes);
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glEnableClientState(Gl.GL_NORMAL_ARRAY);
                Gl.glDrawElements(Gl.GL_TRIANGLES, a_surface.Indexes.Length, Gl.GL_UNSIGNED_INT, a_surface.Indexes);
                // The client states are enabled only around the draw so that later immediate-mode
                // calls do not pull from these arrays.
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glDisableClientState(Gl.GL_NORMAL_ARRAY);
            }
            else
            {                
                Gl.glBegin(Gl.GL_TRIANGLES);
                // Indexes holds three entries per triangle, so its length must be a multiple of
                // three.
                for (int triangle = 0; triangle < a_surface.Indexes.Length; triangle += 3)
                {
                    // Flat normals are indexed per triangle, e.g. the triangle starting at index 6
                    // uses Normals[2].
                    domVector3D normal = a_surface.Normals[triangle / 3];

                    domVector3D v1 = a_surface.Vertexes[(int)a_surface.Indexes[triangle]];
                    domVector3D v2 = a_surface.Vertexes[(int)a_surface.Indexes[triangle + 1]];
                    domVector3D v3 = a_surface.Vertexes[(int)a_surface.Indexes[triangle + 2]];

                    Gl.glNormal3f(normal.X, normal.Y, normal.Z);

                    Gl.glVertex3f(v1.X, v1.Y, v1.Z);
                    Gl.glVertex3f(v2.X, v2.Y, v2.Z);
                    Gl.glVertex3f(v3.X, v3.Y, v3.Z);
                }
                Gl.glEnd();
            }
        }
        //*****************************************************************************************            
        //*****************************************************************************************
        protected void DrawLines(List<domVector3D> a_list, System.Drawing.Color a_color)
        {
            // Maps 0-255 channels to 0-1, e.g. R 255 gives 1.0. With GL_COLOR_MATERIAL on, this
            // colour also sets the ambient and diffuse material.
            Gl.glColor3f((float)a_color.R / 255.0f, (float)a_color.G / 255.0f, (float)a_color.B / 255.0f);
            // Only vertices are emitted, so the caller must wrap this call in glBegin and glEnd
            // with the primitive it wants.
            for (int i = 0; i < a_list.Count; i++)
            {
                Gl.glVertex3f(a_list[i].X, a_list[i].Y, a_list[i].Z); 
            }
        }
        //*****************************************************************************************               
        //*****************************************************************************************
        protected virtual domBoundingBox BoundingBox { get; set; }
        //*****************************************************************************************
        /// <summary>
        /// Draws the view; derived views override it. Also called directly with no paint
        /// arguments after a wheel zoom.
        /// </summary>
        protected virtual void OnOpenGlPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }
        //*****************************************************************************************
        protected virtual void InitOpenGl()
        {
            // Grey specular highlight. The int cast turns a shininess of 89.6 into 89.
            float[] color = new float[] { 0.6F, 0.6F, 0.6F };
            float shininess = 89.6f;

            // Both matrix stacks are reset here; InitMatrixes or SetupOrthoMatrices set the real
            // ones later.
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
            Gl.glMaterialfv(Gl.GL_FRONT_AND_BACK, Gl.GL_SPECULAR, color);
            Gl.glMateriali(Gl.GL_FRONT_AND_BACK, Gl.GL_SHININESS, (int)shininess);
            // Depth clears to the farthest value and a fragment passes only when strictly nearer.
            Gl.glClearDepth(1.0f);
            Gl.glEnable(Gl.GL_DEPTH_TEST);
            Gl.glDepthFunc(Gl.GL_LESS);
            // Rescales normals to unit length, since GL lighting expects unit normals.
            Gl.glEnable(Gl.GL_NORMALIZE);
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);
            // Lets glColor drive the ambient and diffuse material, so lit surfaces take the
            // current colour.
            Gl.glColorMaterial(Gl.GL_FRONT_AND_BACK, Gl.GL_AMBIENT_AND_DIFFUSE);
            Gl.glEnable(Gl.GL_POLYGON_SMOOTH);
            Gl.glShadeModel(Gl.GL_SMOOTH);
            Gl.glHint(Gl.GL_LINE_SMOOTH_HINT, Gl.GL_NICEST);

            // Reloaded on every call, including after each size change, because the font lives in
            // the current GL context.
            m_font.Load(Resource1.FontBitmap, Resource1.FontInfo);
        }        
        //*****************************************************************************************
        protected void SetupOrthoMatrices()
        {
            // A 2D pixel projection with the origin at the bottom-left corner; (Width, Height) is
            // the top-right.
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            Glu.gluOrtho2D(0, this.Width, 0, this.Height);
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
        }
        //*********************************************************************************************
        protected virtual void InitMatrixes()
        {
            // The viewport covers the whole control.
            Gl.glViewport(0, 0, this.Width, this.Height);
            double xyRatio = 1;        
            // Aspect ratio, e.g. 400x200 gives 2. A zero height keeps 1 and avoids dividing by
            // zero.
            if(Height > 0) xyRatio = (double)Width / Height;
            
            double radius = 1.0;
            domVector3D modelCenter = new domVector3D(0, 0, 0);
            if (BoundingBox != null)
            {
                // Rotates the box centre by the 3x3 rotation (in column-major order, elements 0,
                // 4, 8 form the first row). Subtracting the result in the translation then brings
                // the rotated centre to the eye axis.
                modelCenter.Init((float)(BoundingBox.XCenter * m_matrix[0] + BoundingBox.YCenter * m_matrix[4] + BoundingBox.ZCenter * m_matrix[8]),
                                 (float)(BoundingBox.XCenter * m_matrix[1] + BoundingBox.YCenter * m_matrix[5] + BoundingBox.ZCenter * m_matrix[9]),
                                 (float)(BoundingBox.XCenter * m_matrix[2] + BoundingBox.YCenter * m_matrix[6] + BoundingBox.ZCenter * m_matrix[10]));
                radius = BoundingBox.Radius;
            }

            m_shift.X = Math.Max(-1, Math.Min(1, m_shift.X));
            m_shift.Y = Math.Max(-1, Math.Min(1, m_shift.Y));
            m_shift.Z = Math.Max(1, Math.Min(100, m_shift.Z));
            // The camera sits radius*Z from the centre, so the near and far planes enclose the
            // bounding sphere. E.g. Z=4 and radius=1 give near 3.001 and far 5.001. Z=1 puts the
            // near plane at 0.001, which keeps it positive.
            double dist = 0.001 + (m_shift.Z - 1) * radius;
            double zMax = dist + 2 * radius;

            Gl.glMatrixMode(Gl.GL_PROJECTION); 
            Gl.glLoadIdentity(); 
            Glu.gluPerspective(viewAngle, xyRatio, dist, zMax);
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();

            // Pan scales with the viewing distance radius*Z times sin(15°), and X also with the
            // aspect ratio. A shift of 1 therefore moves the centre by about half the visible
            // height or width.
            m_matrix[12] = -modelCenter.X + radius * m_shift.X * m_shift.Z * Math.Sin(viewAngleRad / 2.0) * xyRatio;
            m_matrix[13] = -modelCenter.Y + radius * m_shift.Y * m_shift.Z * Math.Sin(viewAngleRad / 2.0); 
            m_matrix[14] = -modelCenter.Z - radius * m_shift.Z;
            // Loads rotation plus translation as one column-major matrix.
            Gl.glLoadMatrixd(m_matrix);

            // Clears the translation again, so between calls m_matrix holds only the rotation and
            // the translation is rebuilt from m_shift each time.
            m_matrix[12] = 0;
            m_matrix[13] = 0;
            m_matrix[14] = 0;
        }
        //*********************************************************************************************
        protected virtual void OnOpenGlMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_transformation != Transformation.None)
            {
                // Clamping to the client area keeps the trackball square roots below non-negative.
                int x = Math.Max(0, Math.Min(e.X, this.Width));
                int y = Math.Max(0, Math.Min(e.Y, this.Height));

                if (m_transformation == Transformation.Zoom)
                {
                    // Dragging up by 40 pixels lowers Z by 1, which moves the camera closer.
                    m_shift.Z -= (float)(m_mouseY - y) / 40;
                }
                else if (m_transformation == Transformation.Move)
                {
                    // Dragging across the full width changes X by 1. Y's sign is flipped because
                    // screen y grows downward.
                    m_shift.X -= (float)(m_mouseX - x) / (float)this.Width;
                    m_shift.Y += (float)(m_mouseY - y) / (float)this.Height;
                }
                else if (m_transformation == Transformation.Rotate)
                {                    
                    // cx and cy are (size+1)/2, so rr reaches every clamped point. Each pointer
                    // position is lifted onto a sphere of radius sqrt(rr) around the control's
                    // centre.
                    float cx = ((float)this.Width + 1.0f) / 2;
                    float cy = ((float)this.Height + 1.0f) / 2;
                    float rr = cx * cx + cy * cy;

                    domVector3D v1 = new domVector3D(0, 0, 0);
                    v1.X = (float)m_mouseX - cx;
                    v1.Y = cy - (float)m_mouseY;
                    v1.Z = (float)Math.Sqrt(rr - v1.X * v1.X - v1.Y * v1.Y);
                    v1.Normalise();

                    domVector3D v2 = new domVector3D(0, 0, 0);
                    v2.X = (float)x - cx;
                    v2.Y = cy - (float)y;
                    v2.Z = (float)Math.Sqrt(rr - v2.X * v2.X - v2.Y * v2.Y);
                    v2.Normalise();

                    // The cross product of the previous and current directions gives the rotation
                    // axis. If the pointer did not move, the axis is zero and rotate_matrix
                    // normalises the quaternion to (0,0,0,1), leaving the rotation unchanged.
                    domVector3D axis = new domVector3D(v1.Y * v2.Z - v1.Z * v2.Y, -v1.X * v2.Z + v1.Z * v2.X, v1.X * v2.Y - v1.Y * v2.X);

                    double angle = (v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z) / 2.0f;
                    double sinAngle = Math.Sin(angle);
                    double cosAngle = Math.Cos(angle);
                    rotate_matrix(axis.X * sinAngle, axis.Y * sinAngle, axis.Z * sinAngle, cosAngle);
                }
                // The current position becomes the start of the next step. Invalidate(true) also
                // repaints the child GL control.
                m_mouseX = x;
                m_mouseY = y;
                Invalidate(true);
            }
        }
        //*****************************************************************************************      
        //*****************************************************************************************  
        protected void rotate_matrix(double a_dQx, double a_dQy, double a_dQz, double a_dQw)
        {
            // Normalising accepts a quaternion of any non-zero length; an all-zero input yields
            // NaN entries.
            double s = Math.Sqrt(a_dQx * a_dQx + a_dQy * a_dQy + a_dQz * a_dQz + a_dQw * a_dQw);
            a_dQx = a_dQx / s;
            a_dQy = a_dQy / s;
            a_dQz = a_dQz / s;
            a_dQw = a_dQw / s;
            double[] mm = new double[9];

            // Rotation matrix of the unit quaternion (x, y, z, w).
            mm[0] = 1 - 2 * a_dQy * a_dQy - 2 * a_dQz * a_dQz; mm[1] = 2 * a_dQx * a_dQy + 2 * a_dQw * a_dQz; mm[2] = 2 * a_dQx * a_dQz - 2 * a_dQw * a_dQy;
            mm[3] = 2 * a_dQx * a_dQy - 2 * a_dQw * a_dQz; mm[4] = 1 - 2 * a_dQx * a_dQx - 2 * a_dQz * a_dQz; mm[5] = 2 * a_dQy * a_dQz + 2 * a_dQw * a_dQx;
            mm[6] = 2 * a_dQx * a_dQz + 2 * a_dQw * a_dQy; mm[7] = 2 * a_dQy * a_dQz - 2 * a_dQw * a_dQx; mm[8] = 1 - 2 * a_dQx * a_dQx - 2 * a_dQy * a_dQy;

            // The product goes into a temporary first, so no entry of m_matrix is overwritten
            // while still being read.
            double[] m = new double[9];
            m[0] = m_matrix[0] * mm[0] + m_matrix[1] * mm[3] + m_matrix[2] * mm[6];
            m[1] = m_matrix[0] * mm[1] + m_matrix[1] * mm[4] + m_matrix[2] * mm[7];
            m[2] = m_matrix[0] * mm[2] + m_matrix[1] * mm[5] + m_matrix[2] * mm[8];
            m[3] = m_matrix[4] * mm[0] + m_matrix[5] * mm[3] + m_matrix[6] * mm[6];
            m[4] = m_matrix[4] * mm[1] + m_matrix[5] * mm[4] + m_matrix[6] * mm[7];
            m[5] = m_matrix[4] * mm[2] + m_matrix[5] * mm[5] + m_matrix[6] * mm[8];
            m[6] = m_matrix[8] * mm[0] + m_matrix[9] * mm[3] + m_matrix[10] * mm[6];
            m[7] = m_matrix[8] * mm[1] + m_matrix[9] * mm[4] + m_matrix[10] * mm[7];
            m[8] = m_matrix[8] * mm[2] + m_matrix[9] * mm[5] + m_matrix[10] * mm[8];

            // Only the upper-left 3x3 block (indices 0-2, 4-6, 8-10) changes; the translation and
            // last row stay as they were.
            m_matrix[0] = m[0];
            m_matrix[1] = m[1];
            m_matrix[2] = m[2];
            m_matrix[4] = m[3];
            m_matrix[5] = m[4];
            m_matrix[6] = m[5];
            m_matrix[8] = m[6];
            m_matrix[9] = m[7];
            m_matrix[10] = m[8];
        }
        protected virtual void OnOpenGlMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_transformation != Transformation.None)
            {
                // Ends the drag, so later mouse-moves do nothing until the next qualifying
                // mouse-down.
                m_transformation = Transformation.None;
            }
            Invalidate(true);
        }
        //*****************************************************************************************  
        private Transformation GetTransformation(System.Windows.Forms.MouseEventArgs a_eventArgs)
        {
            // Modifiers and buttons are read as they are at the moment of the call.
            bool ctrl = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0;
            bool alt = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) != 0;
            bool shift = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0;
            bool middleButton = (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle) != 0;
            bool rightButton = (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right) != 0;

            // Ctrl with the right or middle button zooms.
            if (ctrl && !alt && !shift && !middleButton && rightButton) { return Transformation.Zoom; }
            if (ctrl && !alt && !shift && middleButton && !rightButton) { return Transformation.Zoom; }
            // Shift with the right or middle button pans.
            if (!ctrl && !alt && shift && !middleButton && rightButton) { return Transformation.Move; }
            if (!ctrl && !alt && shift && middleButton && !rightButton) { return Transformation.Move; }
            // Ctrl+Shift+right, or the middle button alone, rotates. Any press with Alt, with both
            // buttons, or with the left button alone gives None.
            if (ctrl && !alt && shift && !middleButton && rightButton) { return Transformation.Rotate; }
            if (!ctrl && !alt && !shift && middleButton && !rightButton) { return Transformation.Rotate; }

            return Transformation.None;
        }
        //*****************************************************************************************  
        protected virtual void OnOpenGlMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The drag mode is fixed at the press; changing keys mid-drag does not switch it.
            m_transformation = GetTransformation(e);
            if (m_transformation != Transformation.None)
            {
                // Stores the start point for the first mouse-move delta.
                m_mouseX = e.X;
                m_mouseY = e.Y;
                Invalidate(true);
            }
        }
        //*****************************************************************************************  
        protected virtual void OnOpenGlMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // One notch (Delta 120) lowers Z by 0.1, zooming in when the wheel rolls forward.
            m_shift.Z -= e.Delta / 1200.0f;
            // Called with null arguments, so overrides of OnOpenGlPaint must accept a null
            // PaintEventArgs.
            OnOpenGlPaint(this, null);
            Invalidate(true);
        }
        //*****************************************************************************************
        protected virtual void OnOpenGlSizeChanged(object sender, EventArgs e)
        {
            // Resizing recreates the GL context, and the new context starts with default state.
            if (m_simpleOpenGlControl.Visible)
            {
                m_simpleOpenGlControl.DestroyContexts();
            }
            m_simpleOpenGlControl.InitializeContexts();
            // Reapplies the lighting, depth and material settings and reloads the font in the new
            // context.
            InitOpenGl();
        }
    }
}
