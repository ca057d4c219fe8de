namespace Veltelio.Postprocessor.Controls.MessageView.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the icons of the message kinds and of the help link.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Controls.MessageView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap iconError
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("iconError"); }
        }

        internal static global::System.Drawing.Bitmap iconWarning
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("iconWarning"); }
        }

        internal static global::System.Drawing.Bitmap iconMessage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("iconMessage"); }
        }

        internal static global::System.Drawing.Bitmap iconHelp
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("iconHelp"); }
        }
    }
}
