/*
 * Renders a machine tool's kinematics as a lit OpenGL scene. The visitor callbacks turn a
 * kinematics object into a uicGeometry held in m_geometry, and the paint handler draws it.
 * VisitKinematicsStart picks a builder from the machine type. For External and unlisted types it
 * starts an empty geometry instead: VisitGeometryElement fills it, and VisitKinematicsEnd falls
 * back to building table and head parts from the linear/rotary pattern of each axis chain. After
 * building, axis lines are added and the geometry's bounding box is copied to BoundingBox.
 * Painting draws the shapes with depth testing, then draws the axis lines and the projected text
 * labels on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Tao.OpenGl;

namespace Veltelio.Postprocessor.Controls.MachineView
{
  public class uicMachineView : uicOpenGLViewBase,
    IKinematicsWithAxesOrderVisitor
  {
     /// <summary>
     /// Stays null until VisitKinematicsStart runs, and each call replaces it. While it is null,
     /// painting shows only the cleared background.
     /// </summary>
     private uicGeometry m_geometry;
  
		public uicMachineView()
		{
     
    }

    //----------------------------------------------------------------------------
    protected override void InitOpenGl()
    {
      base.InitOpenGl();

      float[] ambient = { 0.5f, 0.5f, 0.5f, 1.0f };
      float[] diffuse = { 0.5f, 0.5f, 0.5f, 1.0f };
      // A w of 1 makes LIGHT0 a positional light at (0,0,2). That position is transformed by the
      // modelview matrix that is current when the GL_POSITION call is made. Ambient and diffuse
      // are both mid gray.
      float[] position = { 0.0f, 0.0f, 2.0f, 1.0f };

      // light attributes
      Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_AMBIENT, ambient);
      Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_DIFFUSE, diffuse);
      Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_POSITION, position);

      // switch on
      Gl.glEnable(Gl.GL_LIGHTING);
      Gl.glEnable(Gl.GL_LIGHT0);

      // light model
      Gl.glLightModeli(Gl.GL_LIGHT_MODEL_LOCAL_VIEWER, Gl.GL_FALSE);
      // Two-sided lighting also lights the back faces of surfaces, using reversed normals. With
      // local viewer off, specular terms are computed as if the eye were infinitely far away.
      Gl.glLightModeli(Gl.GL_LIGHT_MODEL_TWO_SIDE, Gl.GL_TRUE);
    }

    //----------------------------------------------------------------------------
    protected override void OnOpenGlPaint(object sender, PaintEventArgs e)
    {
      // The flag stops a paint that starts during another paint from drawing. It must be cleared
      // on every return path, as the early exit and the final line do.
      if (m_isPainting)
        return;
      m_isPainting = true;

      Gl.glClearColor(0.9f, 0.9f, 1.0f, 1.0f);
      Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

      // Clearing and matrix setup happen before the null check, so an empty view still shows the
      // background.
      InitMatrixes();

      if (m_geometry == null)
      {
        m_isPainting = false;
        return;
      }

      Gl.glEnable(Gl.GL_LIGHTING);
      // Depth testing is on for the shapes so that nearer surfaces hide farther ones.
      Gl.glEnable(Gl.GL_DEPTH_TEST);

      //Shapes
      foreach (domGeometryElement shape in m_geometry.GeometryElements)
      {
        if (shape.Surfaces != null)
          DrawShape(shape);
      }

      // Depth test and lighting are turned off before the axes, so the lines draw over the shapes
      // in their plain glColor colours.
      Gl.glDisable(Gl.GL_DEPTH_TEST);
      Gl.glDisable(Gl.GL_LIGHTING);
      Gl.glEnable(Gl.GL_LINE_SMOOTH);

      //Axes
      if (m_geometry != null)
      {
        Gl.glLineWidth(1.2f);
        // All axis lines go into one GL_LINES batch, so DrawLines may only issue vertex and colour
        // calls; each pair of vertices forms one segment.
        Gl.glBegin(Gl.GL_LINES);
        DrawLines(m_geometry.AxesCentre, Color.Black);
        foreach (string uid in m_geometry.AxisVectors.Keys)
          DrawLines(m_geometry.AxisVectors[uid], m_geometry.GetAxisColor(uid));
        Gl.glEnd();
        Gl.glLineWidth(1.0f);
      }
      
      #region X, Y, Z/Axes
			
			// The 3D matrices and viewport are read before SetupOrthoMatrices replaces them,
			// because gluProject needs the 3D view to map model points to window coordinates.
			double[] modelMatrix = new double[16];
      Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, modelMatrix);
      double[] projMatrix = new double[16];
      Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projMatrix);
      int[] viewport = new int[16];
      Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);
      
      SetupOrthoMatrices();
      
      m_font.Activate();
			double x, y, z;

      // Projects the end of the X axis of the centre cross. For example, with AxesCentreSize 50
      // the point (50,0,0) is projected, and the label is printed 5 units further along each
      // window coordinate.
      Glu.gluProject(m_geometry.AxesCentreSize, 0, 0, modelMatrix,
        projMatrix, viewport, out x, out y, out z);
      m_font.Print(x + 5, y + 5, "X", Color.Black);

      Glu.gluProject(0, m_geometry.AxesCentreSize, 0, modelMatrix,
        projMatrix, viewport, out x, out y, out z);
      m_font.Print(x + 5, y + 5, "Y", Color.Black);

      Glu.gluProject(0, 0, m_geometry.AxesCentreSize, modelMatrix,
        projMatrix, viewport, out x, out y, out z);
      m_font.Print(x + 5, y + 5, "Z", Color.Black);


      // Each axis name is printed at its projected centre in the same colour as its line in the
      // axis batch.
      foreach (string axis in m_geometry.AxisCenters.Keys)
      {
      	var point = m_geometry.AxisCenters[axis];
        Glu.gluProject(point.X, point.Y, point.Z, modelMatrix,
          projMatrix, viewport, out x, out y, out z);
        m_font.Print(x + 5, y + 5, axis,
          m_geometry.GetAxisColor(axis));
      }

      m_font.Deactivate();
      #endregion
			
			m_isPainting = false;
    }


    //----------------------------------------------------------------------------
    private void DrawShape(domGeometryElement a_shape)
    {
      if (a_shape.Surfaces == null)
        return;

      // Colour bytes are scaled to the 0..1 range OpenGL expects. For example, R 255 gives 1.0 and
      // 128 gives about 0.502.
      Gl.glColor3f(a_shape.Color.R / 255.0f, a_shape.Color.G / 255.0f, a_shape.Color.B / 255.0f);

      foreach (domSurface surf in a_shape.Surfaces)
        DrawSurface(surf);
    }

    #region kinematics visitor
    //----------------------------------------------------------------------------
    public bool VisitKinematicsStart(IKinematicsRO a_obj)
    {
      // Init must be called with the kinematics before any Build method.
      uicMachineGenerator builder = new uicMachineGenerator();
			
			domKinematics kinematics = a_obj as domKinematics;
			
      builder.Init(kinematics);
      // Typed machines get their geometry from one dedicated builder and then get axes added here.
      switch (a_obj.MtdType)
      {
        case eMtdType.Mtd3Axis:       m_geometry = builder.Build3Axis (kinematics); break;
        case eMtdType.Mtd4AxisHead:   m_geometry = builder.Build4AxisHead (kinematics); break;
        case eMtdType.Mtd4AxisTable:  m_geometry = builder.Build4AxisTable (kinematics); break;
        case eMtdType.Mtd5AxisHeadHead: m_geometry = builder.Build5AxisHeadHead (kinematics); break;
        case eMtdType.Mtd5AxisTableHead:      m_geometry = builder.Build5AxisTableHead (kinematics); break;
        case eMtdType.Mtd5AxisTableTable:   m_geometry = builder.Build5AxisTableTable (kinematics); break;
        case eMtdType.External:   m_geometry = new uicGeometry(); return true;
        // Any other machine, of no type or of a type with no builder here, is made the same way:
        // from its geometry elements or, when it has none, from its axis chains.
        default: m_geometry = new uicGeometry(); return true;
      }
      builder.BuildAxes(m_geometry, kinematics);

      BoundingBox = m_geometry.BoundingBox;
     
			// Returns false once a builder has filled m_geometry. The true paths leave the empty
			// geometry to be filled by VisitGeometryElement and VisitKinematicsEnd.
			return false;
    }

    //----------------------------------------------------------------------------
    private string get_chain_type(domAxisList a_list)
    {
      // Builds one letter per axis in chain order: Linear gives L and Rotary gives R, and other
      // axis types add nothing. For example, linear, linear, rotary gives "LLR", and an empty list
      // gives "".
      string chain="";
      foreach (domAxisBase item in a_list)
      {
        if (item.Type == eAxisType.Linear)
          chain += "L";
        else if (item.Type == eAxisType.Rotary)
          chain += "R";
      }
      return chain;
    }

    //----------------------------------------------------------------------------
    public void VisitKinematicsEnd(IKinematicsRO a_obj)
    {
      uicMachineGenerator builder = new uicMachineGenerator();
      domKinematics kinematics = a_obj as domKinematics;

      builder.Init(kinematics);

      // Chain-based building runs only when m_geometry has no elements, so elements collected from
      // the kinematics or made by a typed builder are kept.
      if (m_geometry.GeometryElements.Count == 0)
      {
        // Table patterns not listed here, such as "RL" or "RRR", build no table part.
        switch (get_chain_type(kinematics.Table.Axes))
        {
          case ""   : builder.BuildTable(kinematics, m_geometry); break;
          case "L"  : builder.BuildTableL(kinematics, m_geometry); break;
          case "R"  : builder.BuildTableR(kinematics, m_geometry); break;
          case "LL" : builder.BuildTableLL(kinematics, m_geometry); break;
          case "LR" : builder.BuildTableLR(kinematics, m_geometry); break;
          case "RR" : builder.BuildTableRR(kinematics, m_geometry); break;
          case "LLL": builder.BuildTableLLL(kinematics, m_geometry); break;
          case "LLR": builder.BuildTableLLR(kinematics, m_geometry); break;
          case "LRR": builder.BuildTableLRR(kinematics, m_geometry); break;
        }
      
        switch (get_chain_type(kinematics.Head.Axes))
        {
          // An empty head chain still gets a spindle.
          case "": builder.BuildSpindle(kinematics, m_geometry); break;
          case "L": builder.BuildHeadL(kinematics, m_geometry); break;
          case "R": builder.BuildHeadR(kinematics, m_geometry); break;
          case "LL": builder.BuildHeadLL(kinematics, m_geometry); break;
          case "LR": builder.BuildHeadLR(kinematics, m_geometry); break;
          case "RR": builder.BuildHeadRR(kinematics, m_geometry); break;
          case "LLL": builder.BuildHeadLLL(kinematics, m_geometry); break;
          case "LLR": builder.BuildHeadLLR(kinematics, m_geometry); break;
          case "LRR": builder.BuildHeadLRR(kinematics, m_geometry); break;
          
          // Head chains of four or five axes reuse the three-axis builders: LLLR maps to
          // BuildHeadLLR, and both LLRR and LLLRR map to BuildHeadLRR.
          case "LLLR": builder.BuildHeadLLR(kinematics, m_geometry); break;
          case "LLRR": builder.BuildHeadLRR(kinematics, m_geometry); break;
          case "LLLRR": builder.BuildHeadLRR(kinematics, m_geometry); break;
        }     
      }

      // Axes are added whether or not the fallback ran, and the bounding box is refreshed
      // afterwards so it includes them.
      builder.BuildAxes(m_geometry, kinematics);

      BoundingBox = m_geometry.BoundingBox;
    }

    //----------------------------------------------------------------------------
    public bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj)
    {
      // The remaining list, axis, chain and attach-point hooks are not used for drawing: each
      // Start returns true and each End or attach-point method does nothing.
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj)
    {
    
    }

    //----------------------------------------------------------------------------
    public bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj)
    {

    }

    //----------------------------------------------------------------------------
    public void VisitGeometryElement(IGeometryElementRO a_obj)
    {
      // Elements without surfaces are not collected, because DrawShape could not draw them anyway.
      if (a_obj.Surfaces == null)
        return;
      
      m_geometry.GeometryElements.Add(a_obj as domGeometryElement);
    }

    //----------------------------------------------------------------------------
    public bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj)
    {
      
    }

    //----------------------------------------------------------------------------
    public bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
    {
      
    }

    //----------------------------------------------------------------------------
    public bool VisitAxisLinearStart(IAxisRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitAxisLinearEnd(IAxisRO a_obj)
    {
      
    }

    //----------------------------------------------------------------------------
    public bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
    {
      
    }

    //----------------------------------------------------------------------------
    public bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
    {
      return true;
    }

    //----------------------------------------------------------------------------
    public void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
    {

    }

    //----------------------------------------------------------------------------
    public void VisitAttachPointHead(IAttachPointHeadRO a_obj)
    {

    }

    //----------------------------------------------------------------------------
    public void VisitAttachPointTable(IAttachPointRO a_obj)
    {

    }
    #endregion
  }
}
