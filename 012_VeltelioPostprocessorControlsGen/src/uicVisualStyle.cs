/*
 * Pairs a fore color and a back color for one run of text; the text control's DrawString fills
 * behind the run with BackColor and draws the glyphs in ForeColor.
 */
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicVisualStyle
    {
        private Color m_foreColor;
        private Color m_backColor;

        public uicVisualStyle(Color a_foreColor, Color a_backColor)
        {
            this.m_foreColor = a_foreColor;
            this.m_backColor = a_backColor;
        }

        public Color ForeColor
        {
            get
            {
                return this.m_foreColor;
            }
            set
            {
                this.m_foreColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.m_backColor;
            }
            set
            {
                this.m_backColor = value;
            }
        }
    }
}
