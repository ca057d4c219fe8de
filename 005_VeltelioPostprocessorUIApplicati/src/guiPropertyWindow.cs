using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tool window with one property grid: item properties ("ItemProperties"), item reference
    /// properties ("ItemReferenceProperties") and debug parameter values ("DebugParametersValues").
    /// Registering the window registers its grid.
    /// </summary>
    public class guiPropertyWindow : guiToolWindow
    {
        #region Fields

        private guiPropertyGrid m_propertyGrid;

        #endregion Fields

        #region Constructors

        public guiPropertyWindow(string a_sId, string a_sText)
        {
            m_sId = a_sId;
            m_propertyGrid = new guiPropertyGrid();
            m_propertyGrid.Dock = DockStyle.Fill;
            this.Controls.Add(m_propertyGrid);
            this.DefaultDockState = DockState.DockRight;
            this.Text = a_sText;
            this.DockPage.Content = this;
            this.DockPage.Id = a_sId;
        }

        #endregion Constructors

        #region Properties

        public guiPropertyGrid PropertyGrid
        {
            get { return m_propertyGrid; }
        }

        /// <summary>
        /// The element shown; set it to show the element through its proxy.
        /// </summary>
        public object SelectedObject
        {
            get { return m_propertyGrid.SelectedElement; }
            set { m_propertyGrid.SelectedObject = value; }
        }

        public override domNotificationHandlerList Handlers
        {
            get { return m_propertyGrid.Handlers; }
        }

        #endregion Properties
    }
}
