using System.Windows.Forms;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// This class provides a control for editing a substitution list item.
    /// </summary>
    public class guiSettingsFSubstitutionItemEditor : UserControl
    {
        private System.ComponentModel.IContainer components;
        private MaskedTextBox m_tbItem;
        /// <summary>
        /// Parent container
        /// </summary>
        public guiSettingsFormatSubstitutions m_container;
        /// <summary>
        /// Old item value
        /// </summary>
        private KeyValuePair<string, string> m_oldValue = new KeyValuePair<string, string>(string.Empty, string.Empty);

        /// <summary>
        /// Create a new guiSettingsFSubstitutionItemEditor
        /// </summary>
        public guiSettingsFSubstitutionItemEditor()
        {
            this.InitializeComponent();

            this.m_tbItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbItem_KeyDown);

            guiLocaliser.LocaliseControl(this);
        }

        /// <summary>
        /// Called when the text box receives a key down event
        /// </summary>
        void m_tbItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // m_container must be assigned through ParentContainer before the user can
                    // press Enter here.
                    this.m_container.CommitChanges();
                    break;
            }
        }

        /// <summary>
        /// Sets the font of the expression editor to use
        /// </summary>
        /// <param name="a_font">Font to use</param>
        public void SetFont(System.Drawing.Font a_font)
        {
            this.m_tbItem.Font = a_font;
        }

        /// <summary>
        /// Parent container control
        /// </summary>
        public guiSettingsFormatSubstitutions ParentContainer
        {
            get
            {
                return this.m_container;
            }
            set
            {
                this.m_container = value;
            }
        }

        /// <summary>
        /// Returns true if a substitution has been fully specified
        /// </summary>
        public bool IsValid()
        {
            // Only the first mask position is required. The ten after the arrow are optional, so
            // an empty replacement still counts as complete.
            return this.m_tbItem.MaskCompleted;
        }

        /// <summary>
        /// Gets and Sets the current Item that the editor represents
        /// </summary>
        public KeyValuePair<string, string> Item
        {
            get
            {
                // TextMaskFormat excludes the prompt dots and the arrow literal, so Text holds
                // just the typed characters. Position 0 is the key and the rest is the
                // replacement, e.g. "axy" gives ("a", "xy"). The key position must be filled (see
                // IsValid).
                string key = this.m_tbItem.Text.Substring(0, 1);
                string value = string.Empty;

                if (this.m_tbItem.Text.Length > 1)
                {
                    value = this.m_tbItem.Text.Substring(1, this.m_tbItem.Text.Length - 1);
                }

                return new KeyValuePair<string, string>(key, value); 
            }
            set
            {
                // An empty key leaves the displayed text as it was, yet it is still recorded below
                // as the old value.
                if (value.Key != string.Empty)
                {
                    // The arrow lines up with the mask literal, so the key fills the single
                    // required slot. Only ten optional slots follow the arrow for the replacement.
                    this.m_tbItem.Text = string.Format("{0}→{1}", value.Key, value.Value);
                }
                // Kept as passed in, so OldItem reports what was loaded even after the user edits
                // the text.
                this.m_oldValue = value; 
            }
        }

        /// <summary>
        /// Returns the previous Item before editing
        /// </summary>
        public KeyValuePair<string, string> OldItem
        {
            get { return this.m_oldValue; }
        }

        /// <summary>
        /// Clears the item
        /// </summary>
        public void Clear()
        {
            this.m_tbItem.Text = string.Empty;
            // Resets the old value as well, so a cleared editor reports no prior item.
            this.m_oldValue = new KeyValuePair<string,string>(string.Empty, string.Empty);
        }

        /// <summary>
        /// Cleans up any resources being used
        /// </summary>
        /// <param name="disposing">Flag to state whether to dispose of managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the control contents
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.m_tbItem = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // m_tbItem
            // 
            this.m_tbItem.Culture = new System.Globalization.CultureInfo("");
            this.m_tbItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_tbItem.Location = new System.Drawing.Point(0, 0);
            this.m_tbItem.Mask = "&→CCCCCCCCCC";
            this.m_tbItem.Name = "m_tbItem";
            this.m_tbItem.PromptChar = '·';
            this.m_tbItem.ResetOnSpace = false;
            this.m_tbItem.Size = new System.Drawing.Size(100, 34);
            this.m_tbItem.TabIndex = 0;
            this.m_tbItem.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // guiSettingsFSubstitutionItemEditor
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tbItem);
            this.Name = "guiSettingsFSubstitutionItemEditor";
            this.Size = new System.Drawing.Size(200, 34);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
