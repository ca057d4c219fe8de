// Stand-in for the Tao.OpenGl bindings (class Glu) of the OpenGL utility library, which these
// machines lack. Every call does nothing; gluProject reports success and gives the origin.
namespace Tao.OpenGl
{
    public static class Glu
    {
        public static void gluOrtho2D(double left, double right, double bottom, double top) { }
        public static void gluPerspective(double fovy, double aspect, double zNear, double zFar) { }

        public static int gluProject(double objx, double objy, double objz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winx, out double winy, out double winz)
        {
            winx = 0;
            winy = 0;
            winz = 0;
            return Gl.GL_TRUE;
        }
    }
}
