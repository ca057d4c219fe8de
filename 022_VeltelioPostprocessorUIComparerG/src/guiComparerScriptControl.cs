/*
 * Shows two texts side by side for comparison in a split container. Each box gets its own
 * styled-range factory and line numbers, and the left box gets a left-aligned vertical scrollbar.
 * The constructor sets up the boxes and places them in the splitter panels. It then copies the
 * left box's line height to the splitter and only after that creates the text controller, which
 * reaches this control through its IComparerTextControl members. Update hands both texts to that
 * controller, while selection, copying and search act on whichever box was last active.
 */
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using System.Drawing;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparerScriptControl :
        uicComparisonTextControl<uicComparerTextBox>,
        IComparerTextControl<uicComparerTextBox>
    {
        protected uicComparisonTextController<uicComparerTextBox> m_textController;
        #region Constructors
        public guiComparerScriptControl()
        {
            Control1.VScrollBarLeftAlign = true;
            // The left and right boxes get different factories so each side styles its own ranges.
            Control1.StyleFactory = new uicComparerStyledRangesFactoryLeft(Control1);
            Control2.StyleFactory = new uicComparerStyledRangesFactoryRight(Control2);
            Control1.ShowLineNumbers = true;
            Control2.ShowLineNumbers = true;
            InitialiseControls();
            ((uicComparerTextBoxSplitContainer)this.SplitContainerVertical).LineHeight = Control1.LineHeight;
            // Control1 is the default target for SelectAll, copying and Find until another box
            // becomes active.
            LastActiveControl = Control1;
            m_textController = new uicComparisonTextController<uicComparerTextBox>(this);
        }
        #endregion Constructors
        #region Properties
        public uicComparisonTextController<uicComparerTextBox> TextController
        {
            get { return m_textController; }
        }
        #endregion Properties
        #region Methods

        public virtual void Update(string a_text1, string a_text2)
        {
            // Both trailing arguments are always 0 here.
            m_textController.Update(a_text1, a_text2, 0, 0);
        }

        public override void Clear()
        {
            Control1.Lines.Clear();
            Control2.Lines.Clear();
            // Diff items and line separators are cleared along with the lines, and then UpdateData
            // runs on each box so both reflect the empty state before base.Clear and the repaint.
            Control1.DiffItemList.Clear();
            Control2.DiffItemList.Clear();
            Control1.TextLineSeparators.Clear();
            Control2.TextLineSeparators.Clear();
            Control1.UpdateData();
            Control2.UpdateData();
            base.Clear();
            this.Refresh();
        }

        public void SelectAll()
        {
            // When no box is active, this call and the copy and find calls do nothing.
            if (LastActiveControl != null)
            {
                LastActiveControl.SelectAll();
            }
        }

        public void CopyTextToClipBoard()
        {
            if (LastActiveControl != null)
            {
                LastActiveControl.CopyTextToClipboard();
            }
        }


        public void Find(string a_searchString, uicSearchSettings a_settings)
        {
            if (LastActiveControl != null)
            {
                LastActiveControl.SearchProvider.FindText(a_searchString, a_settings);
            }
        }
        #endregion Methods

        #region Private methods

        private void InitialiseControls()
        {
            this.Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Control1.Location = new System.Drawing.Point(0, 0);
            this.Control1.Name = "Control1";
            this.Control1.Size = new System.Drawing.Size(0, 0);
            this.Control1.TabIndex = 0;
            this.Control1.TabStop = true;
            this.Control1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Control1.Font = new System.Drawing.Font("Courier New", 10F);

            this.Control2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Control2.Location = new System.Drawing.Point(0, 0);
            this.Control2.Name = "Control2";
            this.Control2.Size = new System.Drawing.Size(0, 0);
            this.Control2.TabIndex = 1;
            this.Control2.TabStop = true;
            this.Control2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Control2.Font = new System.Drawing.Font("Courier New", 10F);

            // Control1 goes into the first panel and Control2 into the second, matching the left
            // and right style factories.
            SplitContainerVertical.Panel1.Controls.Add(Control1);
            SplitContainerVertical.Panel2.Controls.Add(Control2);
        }

        #endregion Private methods
        #region IComparerTextControl<uicComparerTextBox> Members

        uicComparerTextBoxSplitContainer IComparerTextControl<uicComparerTextBox>.TextBoxSplitter
        {
            get { return SplitContainerVertical as uicComparerTextBoxSplitContainer; }
        }

        uicComparerTextBox IComparerTextControl<uicComparerTextBox>.Control1
        {
            get { return Control1; }
        }

        uicComparerTextBox IComparerTextControl<uicComparerTextBox>.Control2
        {
            get { return Control2; }
        }
        #endregion
    }
}
