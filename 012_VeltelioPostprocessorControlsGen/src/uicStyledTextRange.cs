namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Class to store the text range for the uicTextControl class
    /// </summary>
    public struct uicStyledTextRange
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="a_position">Start of the text range</param>
        /// <param name="a_text">The text in this range</param>
        /// <param name="a_style">The style of this text range</param>
        public uicStyledTextRange( int a_position, string a_text, uicVisualStyle a_style )
        {
            // The range is read-only after construction, so a changed style or text needs a new
            // value.
            m_position = a_position;
            m_text = a_text;
            m_style = a_style;
        }

        /// <summary>
        /// Gets the text of this range
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
        }
        
        /// <summary>
        /// Gets the start of this range
        /// </summary>
        public int Position
        {
            get
            {
                return m_position;
            }
        }

        /// <summary>
        /// Gets the style of this text range
        /// </summary>
        public uicVisualStyle Style
        {
            get
            {
                return m_style;
            }
        }

        /// <summary>
        /// A default-constructed value has null text, position 0 and a default style, and none of
        /// these checks run.
        /// </summary>
        private string m_text;
        private int m_position;
        private uicVisualStyle m_style;
    }
}
