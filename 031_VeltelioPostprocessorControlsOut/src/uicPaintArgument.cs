/*
 * Instances come only from Create, because the constructor is private. Create fixes the view, the
 * graphics and the caption font, which stay read-only, while the body font and the detail and
 * highlight flags can be changed afterwards.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using System.Drawing;

    ////    Simple structure encapsulating debug output view and graphic objects - everything that helps to render visual tree of graphical objects.
    public class uicPaintArgument
    {
        private uicDebugView m_debugOutputView;
        /// <summary>
        /// Both flags start false; bool fields default to false, so the explicit initializer
        /// changes nothing.
        /// </summary>
        private bool m_detailed = false;
        private bool m_highlited;

        private Font m_captionsFont;
        private Font m_font;
        private Graphics m_graphics;

        /// <summary>
        /// Fills the fields through an object initializer and checks no argument, so a null
        /// graphics object or font is stored as given.
        /// </summary>
        public static uicPaintArgument Create(Graphics a_graphics, uicDebugView a_debugOutputView,
            Font a_font, Font a_captionsFont)
        {
            return new uicPaintArgument {m_graphics = a_graphics, m_debugOutputView = a_debugOutputView,
                m_font = a_font, m_captionsFont = a_captionsFont};
        }

        private uicPaintArgument()
        {
        }

        public uicDebugView DebugOutputView
        {
            get { return m_debugOutputView; }
        }

        public bool IsDetailed
        {
            get { return m_detailed; }
            set { m_detailed = value; }
        }

        public bool IsHighlited
        {
            get { return m_highlited; }
            set { m_highlited = value; }
        }

        public Font CaptionsFont
        {
            get { return m_captionsFont; }
        }

        public Font Font
        {
            get { return m_font; }
            // Font is the only Create-supplied value with a setter, so a caller can swap the body
            // font on a shared argument and later readers see the change.
            set { m_font = value; }
        }

        public Graphics Graphics
        {
            get { return m_graphics; }
        }
    }
}
