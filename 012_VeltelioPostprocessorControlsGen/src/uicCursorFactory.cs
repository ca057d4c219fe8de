/*
 * Creates a Cursor from an image embedded as a manifest resource, by loading the image into a
 * Bitmap and converting that to an icon handle.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public static class uicCursorFactory
    {
        #region Public methods

        public static Cursor CreateCursor(Assembly a_assembly, string a_resourseName)
        {
            // The Bitmap is disposed on leaving the using block, after the cursor has been built
            // from its icon handle.
            using (Bitmap bmp = new Bitmap(a_assembly.GetManifestResourceStream(a_resourseName)))
            {
                if (bmp == null)
                {
                    return null;
                }
                // GetHicon creates a new icon handle from the bitmap, and the returned Cursor
                // wraps that handle.
                return new Cursor(bmp.GetHicon());
            }
        }

        #endregion
    }
}
