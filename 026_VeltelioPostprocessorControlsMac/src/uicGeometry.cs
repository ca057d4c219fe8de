/*
 * Holds the geometry shown in a machine simulation view: the geometry elements, a fixed set of
 * arrow points marking +X, +Y and +Z at the machine origin, per-axis arrow point lists, axis
 * centre points, and a colour for each axis name. The constructor clears everything through Init
 * and then sets AxesCentreSize to 50, which fills the origin arrows. BoundingBox merges the
 * element boxes into one cached box, then adds the origin arrows and every axis arrow list. The
 * collections are returned as live instances, so callers fill and change them directly.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using System.Drawing;



namespace Veltelio.Postprocessor.Controls.MachineView
{

    /// <summary>
    /// Class define geometry for Simulation. 
    /// Some of geometry parameters could be changed.
    /// </summary>
    internal class uicGeometry
    {

        #region Initiation

        /// <summary>
        /// Constructor to create initial variables
        /// </summary>
        public uicGeometry()
        {
            // Init runs first because it empties the origin arrow points. Setting the size
            // afterwards refills them; the reverse order would leave them empty.
            Init();
            AxesCentreSize = 50;
        }
        /// <summary>
        /// Init all geometry array variables. Should call when new machine DOM is loaded
        /// </summary>

        public void Init()
        {
            m_geometryElements.Clear();
            // BoundingBox merges element boxes only while this box reports IsEmpty, so resetting
            // it here decides when a newly loaded machine's elements are included.
            m_boundingBox.Init();
            // Once Init empties the origin arrow points, they stay empty until AxesCentreSize is
            // assigned again.
            m_axesCentre.Clear();
            m_axisVectors.Clear();
            m_axisCenters.Clear();
        }
        #endregion
        #region Geometry

        private domGeometryElementList m_geometryElements = new domGeometryElementList();

        /// <summary>
        /// List of geometry elements to display
        /// </summary>

        public domGeometryElementList GeometryElements
        {
            get{
                // This is the same list instance that Init clears and BoundingBox reads, so a
                // caller's additions go straight into it.
                return m_geometryElements;
            }
        }

        #endregion

        /// <summary>
        /// Bounding Box for geometry and some points as axes centers.
        /// Recalculated automatically during first get every time when machine geometry is changed.
        /// </summary>
        domBoundingBox m_boundingBox = new domBoundingBox();
        public domBoundingBox BoundingBox
        {
            get
            {
                // Element boxes are merged only when the cached box is empty and at least one
                // element exists. Later gets reuse the cached result, so elements added after the
                // box stops being empty are not reflected until Init resets it.
                if (m_boundingBox.IsEmpty && m_geometryElements.Count > 0)
                {
                    for (int i = 0; i < m_geometryElements.Count; i++)
                    {
                        m_boundingBox.Extend(m_geometryElements[i].BoundingBox);
                    }
                }
                // The origin arrow points and each axis arrow list are merged on every get, unlike
                // the element boxes, even when there are no geometry elements.
                m_boundingBox.Extend(m_axesCentre);
                foreach (var axisVector in m_axisVectors.Values ){
                    m_boundingBox.Extend(axisVector);
                }
                return m_boundingBox;

            }
        }
        
        /// <summary>
        /// Points for drawing 'arrows' pointed +X+Y+Z directions - machine coordinate center
        /// </summary>
        private List<domVector3D> m_axesCentre = new List<domVector3D>();
        public List<domVector3D> AxesCentre
        {
            get
            {
                return m_axesCentre;
            }
        }

        /// <summary>
        /// Holds the edge length of the origin arrows, which is 50 after construction. Only the
        /// setter regenerates the points.
        /// </summary>
        private float m_axesCentreSize;
        public float AxesCentreSize
        {
            get
            {
                return m_axesCentreSize;
            }
            set
            {
                // Each assignment discards and rebuilds all 42 points, 14 per axis for X, Y and Z
                // in that order. Points repeat so that consecutive pairs share ends, giving seven
                // segments per axis: a shaft from the origin to the tip, and two barbs lying in
                // the two planes that contain the axis, each bent back toward the origin.
                m_axesCentreSize = value;
                m_axesCentre.Clear();
                // With size 50, the X arrow runs from (0,0,0) to (50,0,0). Its first barb goes
                // from the tip to (40,10,0), then to (40,5,0), then back to (5,5,0). The second
                // barb repeats this with Z in place of Y and ends at (5,0,5). A size of zero
                // collapses every point to the origin, and a negative size points the arrows along
                // the minus axes.
                m_axesCentre.Add(new domVector3D(0, 0, 0));
                m_axesCentre.Add(new domVector3D(m_axesCentreSize, 0, 0));
                m_axesCentre.Add(new domVector3D(m_axesCentreSize, 0, 0));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0.2f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0.2f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0.1f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0.1f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0.1f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(m_axesCentreSize, 0, 0));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0, 0.2f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0, 0.2f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0, 0.1f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.8f * m_axesCentreSize, 0, 0.1f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0, 0.1f * m_axesCentreSize));
                // The Y arrow follows the X pattern, with its shaft ending at (0,size,0) and its
                // barbs in the XY and YZ planes.
                m_axesCentre.Add(new domVector3D(0, 0, 0));
                m_axesCentre.Add(new domVector3D(0, m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0, m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.2f * m_axesCentreSize, 0.8f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.2f * m_axesCentreSize, 0.8f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0.8f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0.8f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0.1f * m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0, m_axesCentreSize, 0));
                m_axesCentre.Add(new domVector3D(0, 0.8f * m_axesCentreSize, 0.2f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.8f * m_axesCentreSize, 0.2f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.8f * m_axesCentreSize, 0.1f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.8f * m_axesCentreSize, 0.1f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.1f * m_axesCentreSize, 0.1f * m_axesCentreSize));
                // The Z arrow has its shaft ending at (0,0,size) and its barbs in the XZ and YZ
                // planes.
                m_axesCentre.Add(new domVector3D(0, 0, 0));
                m_axesCentre.Add(new domVector3D(0, 0, m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0, m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.2f * m_axesCentreSize, 0, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.2f * m_axesCentreSize, 0, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0.1f * m_axesCentreSize, 0, 0.1f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0, m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.2f * m_axesCentreSize, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.2f * m_axesCentreSize, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.1f * m_axesCentreSize, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.1f * m_axesCentreSize, 0.8f * m_axesCentreSize));
                m_axesCentre.Add(new domVector3D(0, 0.1f * m_axesCentreSize, 0.1f * m_axesCentreSize));
       
            }
        }
        #region Axis Vectors
        /// <summary>
        /// For each machine axis defines list of points for drawing 'arrow' pointed
        /// +direction for this axis.
        /// Additional arrow is for ToolVector and machine Orientation
        /// </summary>

        private Dictionary<string, List<domVector3D>> m_axisVectors = new Dictionary<string, List<domVector3D>>();

        /// <summary>
        /// Keyed by name. Each list is merged into BoundingBox on every get, and Init clears the
        /// whole dictionary.
        /// </summary>
        public Dictionary<string, List<domVector3D>> AxisVectors
        {
            get
            {
                return m_axisVectors;
            }
        }

        /// <summary>
        /// The axis centers defined as a part of machine geometry
        /// </summary>
        private Dictionary<string, domVector3D> m_axisCenters = new Dictionary<string, domVector3D>();

        /// <summary>
        /// Unlike AxisVectors, these centres are never merged into BoundingBox. Init clears them
        /// along with the other collections.
        /// </summary>
        public Dictionary<string,domVector3D> AxisCenters
        {
            get
            {
                return m_axisCenters;
            }
        }
        #endregion

        #region Axis Colors

        /// <summary>
        /// Define colors for drawing of each axis and also for ToolVector and Orientation
        /// </summary>

        public Color GetAxisColor(string a_name)
        {
            // The match is exact and case-sensitive, so "x", an unlisted name or a null name all
            // fall through to black. Besides the six axis letters, only the names "ToolVector" and
            // "Orientation" get their own colours.
            switch (a_name)
            {
                case "X":
                    return Color.DarkRed;
                case "Y":
                    return Color.DarkGreen;
                case "Z":
                    return Color.DarkBlue;
                case "A":
                    return Color.DeepPink;
                case "B":
                    return Color.DarkOrange;
                case "C":
                    return Color.DarkViolet;
                case "ToolVector":
                    return Color.Brown;
                case "Orientation":
                    return Color.DarkMagenta;
                default:
                    return Color.Black;
            }
        }
        #endregion


    }
}
