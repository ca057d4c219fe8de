using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Shared default colours for compared text: normal uses system window colours, replaced red on
    /// light sky blue, inserted red on light green.
    /// </summary>
    public class uicComparerTextVisualStyles
    {
        #region Static members

        /// <summary>
        /// Default text style for normal text.
        /// </summary>
        private static uicVisualStyle m_defaultTextStyleNormal = new uicVisualStyle(Color.FromKnownColor(KnownColor.WindowText), Color.FromKnownColor(KnownColor.Window));

        /// <summary>
        /// Default text style for replaced text.
        /// </summary>
        private static uicVisualStyle m_defaultTextStyleReplaced = new uicVisualStyle(Color.FromKnownColor(KnownColor.Red), Color.FromKnownColor(KnownColor.LightSkyBlue));

        /// <summary>
        /// Default text style for inserted text.
        /// </summary>
        private static uicVisualStyle m_defaultTextStyleInserted = new uicVisualStyle(Color.FromKnownColor(KnownColor.Red), Color.FromKnownColor(KnownColor.LightGreen));

        /// <summary>
        /// Default text style for normal text.
        /// </summary>
        public static uicVisualStyle DefaultTextStyleNormal
        {
            get { return m_defaultTextStyleNormal; }
        }

        /// <summary>
        /// Default text style for replaced text.
        /// </summary>
        public static uicVisualStyle DefaultTextStyleReplaced
        {
            get { return m_defaultTextStyleReplaced; }
        }
        
        /// <summary>
        /// Default text style for inserted text.
        /// </summary>
        public static uicVisualStyle DefaultTextStyleInserted
        {
            get { return m_defaultTextStyleInserted; }
        }

        #endregion
    }
}
