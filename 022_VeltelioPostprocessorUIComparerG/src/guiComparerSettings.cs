using System.Drawing;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.UI.ComparerGui.Properties;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// The comparer's colours for normal, replaced and inserted text. The three style objects are
    /// made once and kept: views hold references to them, so Load only changes their colours.
    /// </summary>
    public class guiComparerSettings
    {
        #region Static members

        private static guiComparerSettings s_instance = new guiComparerSettings();

        public static guiComparerSettings Instance
        {
            get { return s_instance; }
        }

        #endregion

        #region Private members

        private uicVisualStyle m_textStyleNormal;
        private uicVisualStyle m_textStyleReplaced;
        private uicVisualStyle m_textStyleInserted;

        #endregion

        private guiComparerSettings()
        {
            m_textStyleNormal = CreateStyle(uicComparerTextVisualStyles.DefaultTextStyleNormal);
            m_textStyleReplaced = CreateStyle(uicComparerTextVisualStyles.DefaultTextStyleReplaced);
            m_textStyleInserted = CreateStyle(uicComparerTextVisualStyles.DefaultTextStyleInserted);
        }

        #region Public properties

        public uicVisualStyle TextStyleNormal
        {
            get { return m_textStyleNormal; }
        }

        public uicVisualStyle TextStyleReplaced
        {
            get { return m_textStyleReplaced; }
        }

        public uicVisualStyle TextStyleInserted
        {
            get { return m_textStyleInserted; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Takes the back colours from the user settings.
        /// </summary>
        public void Load()
        {
            m_textStyleNormal.BackColor = Settings.Default.ColorNormal;
            m_textStyleReplaced.BackColor = Settings.Default.ColorReplaced;
            m_textStyleInserted.BackColor = Settings.Default.ColorInserted;
        }

        /// <summary>
        /// Writes the back colours into the user settings and saves them.
        /// </summary>
        public void Save()
        {
            Settings.Default.ColorNormal = m_textStyleNormal.BackColor;
            Settings.Default.ColorReplaced = m_textStyleReplaced.BackColor;
            Settings.Default.ColorInserted = m_textStyleInserted.BackColor;
            Settings.Default.Save();
        }

        #endregion

        private static uicVisualStyle CreateStyle(uicVisualStyle a_default)
        {
            return new uicVisualStyle(a_default.ForeColor, a_default.BackColor);
        }
    }
}
