/*
 * Shows two files side by side in a split container, the left one under the "previous" title and
 * the right one under the "current" title, with both text boxes reading from one shared
 * uicComparerDataProviderNormal. The constructor connects the provider's progress events to
 * UpdateControls, which reloads both boxes and redraws their diff rulers while a load runs. It
 * also re-raises each box's search start and finish events as this control's own events. LoadFiles
 * empties both boxes and both rulers before it passes the paths to the provider. Find, SelectAll
 * and copy act only on LastActiveControl, which starts as the left box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Controls.OutputView;


namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicComparerOutputFileControl : uicComparisonTextControl<uicComparerOutputFileTextBox>, IComparerTextControl<uicComparerOutputFileTextBox>, IComparerFileControl
    {
        /// <summary>
        /// Title labels docked at the top of each panel; their texts come from the string resources
        /// set in InitialiseControls.
        /// </summary>
        Label m_titleLabel1 = new Label();
        Label m_titleLabel2 = new Label();

        /// <summary>
        /// One provider instance is handed to both text boxes, so both sides load and read through
        /// the same object; Dispose cancels it if it is still busy.
        /// </summary>
        uicComparerDataProviderNormal m_dataProvider;

        public uicOutputDataList<uicTextLineInfo> Lines1 { get { return Control1.Lines; } }
        public uicOutputDataList<uicTextLineInfo> Lines2 { get { return Control2.Lines; } }
        public List<uicComparisonTextBlockDiff> DiffItemList1 { get { return Control1.DiffItemList; } }
        public List<uicComparisonTextBlockDiff> DiffItemList2 { get { return Control2.DiffItemList; } }

        

        /// <summary>
        /// The base class builds its vertical splitter through this hook. The constructor's cast
        /// and the explicit TextBoxSplitter property depend on it returning a
        /// uicComparerTextBoxSplitContainer.
        /// </summary>
        protected override SplitContainer CreateSplitContainer() { return new uicComparerTextBoxSplitContainer(true, 0); }

        public uicComparerOutputFileControl()
        {
            Control1.ShowLineNumbers = true;
            Control2.ShowLineNumbers = true;

            m_dataProvider = new uicComparerDataProviderNormal(this, true);
            m_dataProvider.ProgressChanged += m_dataProvider_ProgressChanged;
            // Each side gets its own styled-range factory, left and right, bound to its own box.
            Control1.StyleFactory = new uicComparerStyledRangesFactoryLeft(Control1);
            Control2.StyleFactory = new uicComparerStyledRangesFactoryRight(Control2);
            InitialiseControls();
            Control1.DataProvider = m_dataProvider;
            Control2.DataProvider = m_dataProvider;
            Control1.SearchFinished += OnSearchFinishedHandler;
            Control2.SearchFinished += OnSearchFinishedHandler;
            Control1.SearchStarted += OnSearchStartedHandler;
            Control2.SearchStarted += OnSearchStartedHandler;
            ((uicComparerTextBoxSplitContainer)SplitContainerVertical).LineHeight = Control1.LineHeight; 
            // The left box starts as the target so Find, SelectAll and copy have somewhere to act
            // before the user focuses either box.
            LastActiveControl = Control1;
        }

        private void OnSearchStartedHandler(object sender, EventArgs e) { OnSearchStarted(); }
        /// <summary>
        /// Unwraps the result from the box's event arguments and raises it again with this control
        /// as the sender.
        /// </summary>
        private void OnSearchFinishedHandler(object sender, uicParameterizedEventArgs<eSearchResultType> e) { OnSearchFinished(e.Element); }
        public event ParameterizedEventHandler<eSearchResultType> SearchFinished;
        /// <summary>
        /// Raised on whatever thread the box raised its own event on, unlike SearchStarted.
        /// </summary>
        protected void OnSearchFinished(eSearchResultType a_result)
        {
            if (SearchFinished != null)
                SearchFinished(this, new uicParameterizedEventArgs<eSearchResultType>(a_result));
        }

        public event EventHandler SearchStarted;
        /// <summary>
        /// Invoke runs the handlers on the thread that owns this control's window handle, so the
        /// control must already have a handle when a search starts.
        /// </summary>
        protected void OnSearchStarted()
        {
            if (SearchStarted != null)
                Invoke((System.Threading.ThreadStart)(() =>
                    {
                        SearchStarted(this, EventArgs.Empty); 
                    }));
        }


        /// <summary>
        /// Every progress report refreshes both views, so lines appear while the provider is still
        /// loading.
        /// </summary>
        void m_dataProvider_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateControls();
        }

        // Initialises all the controls
        void InitialiseControls()
        {
            Control1.Dock = DockStyle.Fill;
            Control1.Location = new System.Drawing.Point(0, 0);
            Control1.Name = "Control1";
            Control1.Size = new System.Drawing.Size(0, 0);
            Control1.TabIndex = 0;
            Control1.TabStop = true;
            Control1.BorderStyle = BorderStyle.Fixed3D;

            // When Consolas is not installed, GDI+ substitutes another family and Font.Name
            // differs, so Courier New is used instead; both boxes share this one Font object.
            string fontname = "Consolas";
            Font tempFont = new System.Drawing.Font(fontname, 10);
            if (tempFont.Name != fontname)
                tempFont = new Font("Courier New", 10);
            Control1.Font = tempFont;
            Control2.Dock = DockStyle.Fill;
            Control2.Location = new System.Drawing.Point(0, 0);
            Control2.Name = "Control2";
            Control2.Size = new System.Drawing.Size(0, 0);
            Control2.TabIndex = 1;
            Control2.TabStop = true;
            Control2.BorderStyle = BorderStyle.Fixed3D;
            Control2.Font = tempFont;

            m_titleLabel1.Dock = DockStyle.Top;
            m_titleLabel1.Visible = true;
            m_titleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_titleLabel1.Text = Veltelio.Postprocessor.CommonResources.Properties.Strings.sPrevious;
            m_titleLabel2.Dock = DockStyle.Top;
            m_titleLabel2.Visible = true;
            m_titleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_titleLabel2.Text = Veltelio.Postprocessor.CommonResources.Properties.Strings.sCurrent;

            
            

            // Windows Forms docks children from the end of the collection backwards, so the label
            // added last takes the top strip first and the Fill text box added first gets the
            // space that is left.
            SplitContainerVertical.Panel1.Controls.AddRange(new Control[] { Control1, DiffRuler1, m_titleLabel1});
            SplitContainerVertical.Panel2.Controls.AddRange(new Control[] { Control2, DiffRuler2, m_titleLabel2});
            
        }

        /// <summary>
        /// Redraws both boxes once a background run has completed.
        /// </summary>
        void TextController_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            Control1.UpdateView(false);
            Control2.UpdateView(false);
        }

        /// <summary>
        /// Reloads the views only when the event comes from a control other than the one that
        /// currently has focus.
        /// </summary>
        void UpdateTextBox(object sender, EventArgs e)
        {
            if (sender != ActiveControl)
                UpdateControls();
        }

        public void UpdateControls()
        {
            Control1.UpdateData();
            Control2.UpdateData();
            DiffRuler1.Refresh();
            DiffRuler2.Refresh();
            // The ruler's bottom offset grows from 32 to 48 while that box's vertical scroll bar
            // is visible, and shrinks back when the bar is hidden.
            DiffRuler1.BottomOffset = Control1.VScrollBar.Visible ? 48 : 32;
            DiffRuler2.BottomOffset = Control2.VScrollBar.Visible ? 48 : 32;
        }

        /// <summary>
        /// A resize can show or hide the scroll bars, so the rulers' offsets are computed again.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateControls();
        }

        /// <summary>
        /// Disabling this control also disables both boxes, and a disabled box paints only a wait
        /// message.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Control1.Enabled = Enabled;
            Control2.Enabled = Enabled;
            SplitContainerVertical.Enabled = Enabled;
        }

        /// <summary>
        /// UpdateData runs after Clear so the boxes take up their emptied line lists before the
        /// base class clears its own state.
        /// </summary>
        public override void Clear()
        {
            Control1.Clear();
            Control2.Clear();
            Control1.UpdateData();
            Control2.UpdateData();
            base.Clear();
            Refresh();
        }

        public void Find(string a_searchString, uicSearchSettings a_settings)
        {
            if (LastActiveControl != null)
                LastActiveControl.SearchProvider.FindText(a_searchString, a_settings);
        }

        public void SelectAll()
        {
            if (LastActiveControl != null)
                LastActiveControl.SelectAll();
        }

        public void CopyTextToClipBoard()
        {
            if (LastActiveControl != null)
                LastActiveControl.CopyTextToClipboard();
        }

        protected override void Dispose(bool disposing)
        {
            if (m_dataProvider.IsBusy)
                m_dataProvider.Cancel();
            m_dataProvider.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each box keeps its FileInfo so that it can later read text at a position in that file.
        /// Old lines and ruler diffs are cleared before the provider starts loading the new pair.
        /// </summary>
        public void LoadFiles(string a_file1, string a_file2)
        {
            Control1.File = new System.IO.FileInfo(a_file1);
            Control2.File = new System.IO.FileInfo(a_file2);
            Control1.Lines.Clear();
            Control2.Lines.Clear();
            DiffRuler2.DiffItemList.Clear();
            DiffRuler2.LinesCount = 0;
            DiffRuler1.DiffItemList.Clear();
            DiffRuler1.LinesCount = 0;

            m_dataProvider.LoadFiles(a_file1, a_file2);
        }

        /// <summary>
        /// Explicit interface members expose the splitter, boxes and rulers without making them
        /// part of the public surface of this class.
        /// </summary>
        uicComparerTextBoxSplitContainer IComparerTextControl<uicComparerOutputFileTextBox>.TextBoxSplitter { get { return this.SplitContainerVertical as uicComparerTextBoxSplitContainer; } }
        uicComparerOutputFileTextBox IComparerTextControl<uicComparerOutputFileTextBox>.Control1 { get { return Control1; } }
        uicComparerOutputFileTextBox IComparerTextControl<uicComparerOutputFileTextBox>.Control2 { get { return Control2; } }
        uicDiffRuler IComparerTextControl<uicComparerOutputFileTextBox>.DiffRuler1 { get { return DiffRuler1; } }
        uicDiffRuler IComparerTextControl<uicComparerOutputFileTextBox>.DiffRuler2 { get { return DiffRuler2; } }
        SplitContainer IComparerFileControl.SplitContainerVertical { get { return SplitContainerVertical; } }
        uicDiffRuler IComparerFileControl.DiffRuler1 { get { return DiffRuler1; } }
        uicDiffRuler IComparerFileControl.DiffRuler2 { get { return DiffRuler2; } }

    }
}
