using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Dock page that hosts one window (a document or a tool window). The window fills the page;
    /// a search toolbar can be shown along its top edge.
    /// </summary>
    public class guiControlPageBase : DockContent
    {
        #region Fields

        private Control m_content;
        private string m_sId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The hosted window. Setting it removes the previous one and fills the page with the new one.
        /// </summary>
        public Control Content
        {
            get { return m_content; }
            set
            {
                if (m_content == value)
                {
                    return;
                }
                if (m_content != null)
                {
                    Controls.Remove(m_content);
                }
                m_content = value;
                if (m_content != null)
                {
                    m_content.Dock = DockStyle.Fill;
                    Controls.Add(m_content);
                    m_content.BringToFront();
                }
            }
        }

        /// <summary>
        /// Id of the page; it is the string a saved layout keeps for the page.
        /// </summary>
        public string Id
        {
            get { return m_sId; }
            set { m_sId = value; }
        }

        #endregion Properties

        #region Methods

        protected override string GetPersistString()
        {
            return string.IsNullOrEmpty(m_sId) ? base.GetPersistString() : m_sId;
        }

        /// <summary>
        /// Shows a strip (the search toolbar) along the top edge of the page, above the hosted window.
        /// </summary>
        public void ShowTopStrip(Control a_strip)
        {
            if (a_strip.Parent != this)
            {
                a_strip.Dock = DockStyle.Top;
                Controls.Add(a_strip);
                a_strip.SendToBack();
            }
            a_strip.Visible = true;
        }

        #endregion Methods
    }
}
