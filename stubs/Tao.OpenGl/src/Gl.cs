// Stand-in for the Tao.OpenGl bindings (class Gl) of the OpenGL renderer, which these machines
// lack. The constants carry their real OpenGL values; every call does nothing and the glGet*
// calls leave the arrays they are given unchanged (zeroed), so 3D views run but draw nothing.
namespace Tao.OpenGl
{
    public static class Gl
    {
        public const int GL_FALSE = 0;
        public const int GL_TRUE = 1;
        public const int GL_POINTS = 0x0000;
        public const int GL_LINES = 0x0001;
        public const int GL_LINE_STRIP = 0x0003;
        public const int GL_TRIANGLES = 0x0004;
        public const int GL_QUADS = 0x0007;
        public const int GL_ONE = 1;
        public const int GL_DEPTH_BUFFER_BIT = 0x0100;
        public const int GL_LESS = 0x0201;
        public const int GL_ONE_MINUS_SRC_COLOR = 0x0301;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_FRONT_AND_BACK = 0x0408;
        public const int GL_LINE_SMOOTH = 0x0B20;
        public const int GL_LINE_STIPPLE = 0x0B24;
        public const int GL_POLYGON_SMOOTH = 0x0B41;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_LIGHT_MODEL_LOCAL_VIEWER = 0x0B51;
        public const int GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const int GL_COLOR_MATERIAL = 0x0B57;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int GL_NORMALIZE = 0x0BA1;
        public const int GL_VIEWPORT = 0x0BA2;
        public const int GL_MODELVIEW_MATRIX = 0x0BA6;
        public const int GL_PROJECTION_MATRIX = 0x0BA7;
        public const int GL_ALPHA_TEST = 0x0BC0;
        public const int GL_BLEND = 0x0BE2;
        public const int GL_LINE_SMOOTH_HINT = 0x0C52;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int GL_NICEST = 0x1102;
        public const int GL_AMBIENT = 0x1200;
        public const int GL_DIFFUSE = 0x1201;
        public const int GL_SPECULAR = 0x1202;
        public const int GL_POSITION = 0x1203;
        public const int GL_UNSIGNED_BYTE = 0x1401;
        public const int GL_UNSIGNED_INT = 0x1405;
        public const int GL_FLOAT = 0x1406;
        public const int GL_SHININESS = 0x1601;
        public const int GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_RGBA = 0x1908;
        public const int GL_SMOOTH = 0x1D01;
        public const int GL_LINEAR = 0x2601;
        public const int GL_TEXTURE_MAG_FILTER = 0x2800;
        public const int GL_TEXTURE_MIN_FILTER = 0x2801;
        public const int GL_COLOR_BUFFER_BIT = 0x4000;
        public const int GL_LIGHT0 = 0x4000;
        public const int GL_VERTEX_ARRAY = 0x8074;
        public const int GL_NORMAL_ARRAY = 0x8075;

        public static void glBegin(int mode) { }
        public static void glEnd() { }
        public static void glBlendFunc(int sfactor, int dfactor) { }
        public static void glClear(int mask) { }
        public static void glClearColor(float red, float green, float blue, float alpha) { }
        public static void glClearDepth(double depth) { }
        public static void glColor3f(float red, float green, float blue) { }
        public static void glColor4f(float red, float green, float blue, float alpha) { }
        public static void glColorMaterial(int face, int mode) { }
        public static void glDepthFunc(int func) { }
        public static void glEnable(int cap) { }
        public static void glDisable(int cap) { }
        public static void glEnableClientState(int array) { }
        public static void glDisableClientState(int array) { }
        public static void glDrawElements(int mode, int count, int type, object indices) { }
        public static void glNormalPointer(int type, int stride, object pointer) { }
        public static void glVertexPointer(int size, int type, int stride, object pointer) { }
        public static void glGetDoublev(int pname, double[] parameters) { }
        public static void glGetIntegerv(int pname, int[] parameters) { }
        public static void glHint(int target, int mode) { }
        public static void glLightModeli(int pname, int param) { }
        public static void glLightfv(int light, int pname, float[] parameters) { }
        public static void glLineStipple(int factor, short pattern) { }
        public static void glLineWidth(float width) { }
        public static void glLoadIdentity() { }
        public static void glLoadMatrixd(double[] m) { }
        public static void glMaterialfv(int face, int pname, float[] parameters) { }
        public static void glMateriali(int face, int pname, int param) { }
        public static void glMatrixMode(int mode) { }
        public static void glNormal3f(float nx, float ny, float nz) { }
        public static void glPointSize(float size) { }
        public static void glShadeModel(int mode) { }
        public static void glVertex2f(float x, float y) { }
        public static void glVertex3f(float x, float y, float z) { }
        public static void glViewport(int x, int y, int width, int height) { }
        /// <summary>
        /// In Tao this asks the driver to write n new texture names into textures. This stub writes
        /// nothing, so the caller keeps whatever the array already held, which is zero in a newly
        /// created array, and passes that value to later glBindTexture and glDeleteTextures calls.
        /// </summary>
        public static void glGenTextures(int n, int[] textures) { }
        public static void glDeleteTextures(int n, int[] textures) { }
        public static void glBindTexture(int target, int texture) { }
        public static void glTexParameteri(int target, int pname, int param) { }
        public static void glTexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, object pixels) { }
        public static void glTexCoord2f(float s, float t) { }
    }
}
