using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// What the windows of the program share: the running application (set by the main window).
    /// </summary>
    public class guiGlobal
    {
        private static readonly guiGlobal s_instance = new guiGlobal();

        private IApplication m_application;

        public static guiGlobal Instance
        {
            get { return s_instance; }
        }

        public IApplication Application
        {
            get { return m_application; }
            set { m_application = value; }
        }
    }
}
