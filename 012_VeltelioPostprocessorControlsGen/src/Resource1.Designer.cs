namespace Veltelio.Postprocessor.Controls
{
    /// <summary>
    /// Strongly typed access to Resource1.resx: the drop-down arrow of uicSelectFileTextBox and the
    /// texture font of the OpenGL views (atlas and glyph table).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Controls.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap downArrowImage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("downArrowImage"); }
        }

        internal static global::System.Drawing.Bitmap FontBitmap
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FontBitmap"); }
        }

        /// <summary>
        /// Glyph table of FontBitmap: one line per character, "code width height a c".
        /// </summary>
        internal static string FontInfo
        {
            get { return ResourceManager.GetString("FontInfo"); }
        }
    }
}
