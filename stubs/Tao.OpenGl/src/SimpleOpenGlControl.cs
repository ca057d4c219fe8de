// Stand-in for Tao.Platform.Windows.SimpleOpenGlControl, the WinForms control that hosts an
// OpenGL rendering context, which these machines lack. It is a plain UserControl: it creates no
// context, paints its BackColor and raises the usual Paint, mouse and size events.
using System.Windows.Forms;

namespace Tao.Platform.Windows
{
    public class SimpleOpenGlControl : UserControl
    {
        public byte AccumBits { get; set; }
        public byte ColorBits { get; set; }
        public byte DepthBits { get; set; }
        public byte StencilBits { get; set; }
        public bool AutoCheckErrors { get; set; }
        public bool AutoFinish { get; set; }
        public bool AutoMakeCurrent { get; set; }
        public bool AutoSwapBuffers { get; set; }

        public void InitializeContexts() { }
        public void DestroyContexts() { }
    }
}
