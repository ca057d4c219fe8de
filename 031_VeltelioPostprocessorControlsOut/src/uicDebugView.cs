/*
 * A scrollable view of debug commands that keeps only the commands near the visible lines in
 * memory, turns them into drawable command controls, and lets the user hover, select, resize level
 * columns, open elements and search them. Loading runs through the data provider: LoadFile
 * replaces it, and its Completed handler calls UpdateData, which reads commands for the visible
 * range into m_data. Painting then calls InitializeControls, which rebuilds m_commandControls from
 * m_data whenever m_invalidateControls is set, and stacks them under a header row of "Level n"
 * columns. Searches run through m_searchProvider: its Started event does the work and its
 * Completed event applies the found selection. GetCommandNumber, GetSelectionByTextLineNumber and
 * GetCommandControlForSearch are virtual and return 0, an empty selection or null here.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using Veltelio.Postprocessor.Controls.GeneralControls;
    using Veltelio.Postprocessor.CommonResources.Properties;
    using Veltelio.Postprocessor.Dom.Optfile;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public partial class uicDebugView : uicCustomScrollControl
    {
        /// <summary>
        /// Its Started and Completed events are wired in the constructor. The search loops poll its
        /// CancellationPending, and its IsBusy backs this view's IsBusy, which picks the cursor and
        /// blocks the go-to-next menu item.
        /// </summary>
        protected Veltelio.Postprocessor.Controls.GeneralControls.uicSearchProvider m_searchProvider = new Veltelio.Postprocessor.Controls.GeneralControls.uicSearchProvider();
        /// <summary>
        /// Set in the constructor to Segoe UI or, as a fallback, Tahoma at 8.25 points. It draws
        /// the column captions and is passed to every command control's Draw call.
        /// </summary>
        protected System.Drawing.Font m_fontForCaptions;
        /// <summary>
        /// The Selection setter repaints, but Clear and OnMouseDown write this field directly and
        /// call Refresh themselves.
        /// </summary>
        private uicDebugSelection m_selection = uicDebugSelection.Empty;
        /// <summary>
        /// Absolute text offset at which the last plain-text search started or matched, and -1
        /// before any such search. SearchText compares it with the selected item's text span to
        /// decide where the control walk starts.
        /// </summary>
        protected long m_currentTextSearchPosition = -1L;
        /// <summary>
        /// InitializeControls sets Width to the widest measured command text. UpdateScrollBars
        /// compares Width and Height with the client area to decide whether each scroll bar is
        /// shown.
        /// </summary>
        private System.Drawing.Size m_scrollableAreaSize = System.Drawing.Size.Empty;
        /// <summary>
        /// Line that RestoreOldVScrollBarValue passes to GoToLine after each completed load.
        /// </summary>
        private int m_oldVScrollValue;
        protected System.Windows.Forms.ToolStripMenuItem m_showInactiveCommandsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_showNestingMenuItem;
        /// <summary>
        /// Turns an element plus an optfile into the object that OpenDocument carries. A null
        /// result means nothing is opened.
        /// </summary>
        private dbgNavigationHelper m_navigationHelper;
        /// <summary>
        /// Holds the window of commands loaded around the visible lines, ordered by their Position
        /// and grown or trimmed at either end as the view scrolls.
        /// </summary>
        private dbgDataModelDebug m_data = new dbgDataModelDebug();
        public event System.EventHandler ShowInactiveCommandsChanged;
        public event System.EventHandler ShowNestingChanged;
        public event System.EventHandler<Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<dbgCommand> > SelectedCommandChanged;
        public event System.EventHandler<Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<object> > OpenDocument;
        /// <summary>
        /// Upper bound for GoToLine. Nothing in this class sets it except through the public
        /// setter.
        /// </summary>
        private int m_totalTextLinesCount;
        /// <summary>
        /// Top visible line at the end of the last UpdateData, or -1 after Clear. UpdateData
        /// compares it with the current top line to choose ScrollDown or ScrollUp.
        /// </summary>
        protected int m_firstLoadedLine = -1;
        /// <summary>
        /// AddCommandToEnd overwrites this with the LinesCount of the command just added.
        /// </summary>
        protected int m_lastLoadedLine = -1;
        private bool m_showInactiveCommands;
        private bool m_bShowNesting;
        protected Dom.Optfile.domOptfile m_optFile;
        private dbgToolTipProvider m_toolTipProvider;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        /// <summary>
        /// Element control under the pointer, found by the last OnMouseMove. It drives
        /// ActiveOptfile, double-click navigation, tooltips and selection on mouse down.
        /// </summary>
        private IDebugElementControl m_mouseOverControl;
        /// <summary>
        /// OnMouseMove skips its work when the location hasn't changed. This is only updated after
        /// the border-drag branch, so it stays put while a column is being dragged.
        /// </summary>
        private System.Drawing.Point m_lastMousePosition = System.Drawing.Point.Empty;
        /// <summary>
        /// Keyed by text line number. SearchText turns a plain-text match line into the value
        /// passed to GetCommandControlForSearch, and SearchPlainText finds its start by searching
        /// the values for the top visible line. Clear empties it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> m_absoluteNumderByTextLineNumber = new System.Collections.Generic.Dictionary<int, int>();
        /// <summary>
        /// Built by InitializeControls in the same order as m_data.Commands. OnPaint and
        /// OnMouseMove both walk it top to bottom, adding each control's Height to find its
        /// vertical position.
        /// </summary>
        protected System.Collections.Generic.List<Veltelio.Postprocessor.Controls.OutputView.uicCommandControl> m_commandControls = new System.Collections.Generic.List<Veltelio.Postprocessor.Controls.OutputView.uicCommandControl>();
        /// <summary>
        /// Equals the data provider's NestingLevel when ShowNesting is on, otherwise 1. It sets how
        /// many default columns InitializeNestingValues creates.
        /// </summary>
        private int m_iNumberOfNestingLevels;
        /// <summary>
        /// Factory that builds a uicCommandControl for each loaded command. Dispose disposes it.
        /// </summary>
        private uicCommandControlFactory m_debugModelHelper;
        /// <summary>
        /// Dirty flag that tells InitializeControls to rebuild the controls. Data loads, Show*
        /// changes and UpdateData set it, and a rebuild clears it.
        /// </summary>
        protected bool m_invalidateControls;
        /// <summary>
        /// True while the pointer is in the header row within a quarter of LineHeight of a column
        /// border. It selects the split cursor and lets the next mouse down start a drag.
        /// </summary>
        private bool m_bColumnNowResizing;
        /// <summary>
        /// Index of the border found by the last border scan. It equals BorderPositions.Count when
        /// no border was near the pointer.
        /// </summary>
        private int m_iColumnNumber;
        /// <summary>
        /// True from a mouse down on a border until mouse up. While it is set, OnMouseMove resizes
        /// the column instead of hit-testing.
        /// </summary>
        private bool m_bResizableBorderMove;
        public event Veltelio.Postprocessor.Controls.GeneralControls.ParameterizedEventHandler<eSearchResultType> SearchFinished;
        public event System.EventHandler SearchStarted;
        public uicDebugView()
            : this(null)
        {
        }

        public uicDebugView(domOptfile a_optFile)
            : base()
        {
            // The container must exist before CreateDataProvider, because the new provider is
            // added to it.
            this.components = new System.ComponentModel.Container();
            this.CreateDataProvider();
            this.m_data.Commands.MinSize = int.MaxValue;
            this.m_data.Commands.MaxSize = int.MaxValue;
            this.m_invalidateControls = true;
            this.m_debugModelHelper = new uicCommandControlFactory(this);
            // Ellipsis trimming without wrapping keeps each caption and measured text to one line.
            this.m_stringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericDefault);
            this.m_stringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.m_stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.m_optFile = a_optFile;
            this.m_navigationHelper = new dbgNavigationHelper();
            this.InitialiseContextMenu();
            this.m_toolTipProvider = new dbgToolTipProvider(this);
            this.m_searchProvider.Started += this.m_searchBackgroundWorker_DoWork;
            this.m_searchProvider.Completed += this.m_searchBackgroundWorker_RunWorkerCompleted;
            // When the requested family isn't installed, System.Drawing substitutes another and
            // the font's Name differs, which is how the Tahoma fallback is detected.
            string defaultFont = "Segoe UI";
            Font fontToCheck = new Font(defaultFont, 8.25f);
            if (fontToCheck.Name != defaultFont)
            {
                fontToCheck = new Font("Tahoma", 8.25f);
            }

            this.m_fontForCaptions = fontToCheck;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        /// <summary>
        /// The new provider is created before Clear, so the old one is detached and cancelled
        /// before view state is reset. The loaded result comes back through
        /// m_dataProvider_RunWorkerCompleted, not from this call.
        /// </summary>
        public virtual void LoadFile(string a_path)
        {
            this.CreateDataProvider();
            this.Clear();
            this.DataProvider.LoadFile(a_path);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Column widths and border positions must exist before the base load and the first
            // paint use them.
            this.InitializeNestingValues();
            base.OnLoad(e);
        }

        public uicDataProviderDebug DataProvider
        {
            get;
            set;
        }

        /// <summary>
        /// A cancelled load leaves the view as it was. Otherwise the controls are marked stale,
        /// visible commands are reread, the scroll bars are resized, the view returns to
        /// m_oldVScrollValue through GoToLine, and the control repaints.
        /// </summary>
        private void m_dataProvider_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            this.m_invalidateControls = true;
            this.UpdateData();
            this.UpdateScrollBars();
            this.RestoreOldVScrollBarValue();
            this.Refresh();
            // Sends itself the same message that WndProc intercepts to choose a cursor, so the
            // wait or busy cursor is replaced at once rather than on the next pointer move.
            if (this.IsHandleCreated)
            {
                Message _wm = Message.Create(this.Handle, 0x20, this.Handle, new IntPtr(1));
                this.WndProc(ref _wm);
            }
        }

        /// <summary>
        /// The old provider is unsubscribed before it is cancelled, so its completion no longer
        /// reaches this view. Only the new provider's Completed event drives UpdateData.
        /// </summary>
        protected void CreateDataProvider()
        {
            if (this.DataProvider != null)
            {
                this.DataProvider.Completed -= this.m_dataProvider_RunWorkerCompleted;
                this.DataProvider.Cancel();
            }

            this.DataProvider = new uicDataProviderDebug(this, this.m_optFile);
            this.components.Add(this.DataProvider);
            this.DataProvider.Completed += this.m_dataProvider_RunWorkerCompleted;
        }

        /// <summary>
        /// The two toggle items only raise ShowInactiveCommandsChanged and ShowNestingChanged. The
        /// owner must set the matching properties, and their check marks are synced in
        /// m_contextMenu_Opening.
        /// </summary>
        private void InitialiseContextMenu()
        {
            this.m_contextMenu = new ContextMenuStrip();

            ToolStripMenuItem openMenuItem = new ToolStripMenuItem(Strings.sOpenInEditor);
            openMenuItem.Click += (sender, args) => this.OnOpenDocument(this.m_navigationHelper.GetElementForNavigation(this.SelectedItem, this.ActiveOptfile));
            this.m_contextMenu.Items.Add(openMenuItem);

            ToolStripMenuItem goNextMenuItem = new ToolStripMenuItem(Strings.sGoToNext);
            goNextMenuItem.Click += (sender, args) =>
                {
                    // Starts no second search while one is running, and does nothing when no
                    // control is selected.
                    if (this.IsBusy || this.SelectedControl == null)
                    {
                        return;
                    }

                    // The settings carry the selected element's exact type. When SearchName
                    // receives a search type, it accepts only elements of that type whose Name
                    // equals the selected control's Name.
                    this.SearchProvider.FindText(this.SelectedControl.Name, new uicSearchSettings(true, true, true, true, this.SelectedItem.GetType()));
                };

            goNextMenuItem.ShortcutKeys = Keys.F3 | Keys.Control;
            this.m_contextMenu.Items.Add(goNextMenuItem);
            this.m_contextMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem copyTextToClipboardMenuItem = new ToolStripMenuItem(Strings.sCopyText);
            copyTextToClipboardMenuItem.Click += (sender, args) => this.CopyTextToClipboard();
            copyTextToClipboardMenuItem.ShortcutKeys = Keys.C | Keys.Control;
            this.m_contextMenu.Items.Add(copyTextToClipboardMenuItem);

            this.m_contextMenu.Items.Add(new ToolStripSeparator());

            this.m_showInactiveCommandsMenuItem = new ToolStripMenuItem(Strings.s71411002);
            this.m_showInactiveCommandsMenuItem.Click += (sender, args) => this.OnShowInactiveCommandsChanged();
            this.m_contextMenu.Items.Add(this.m_showInactiveCommandsMenuItem);
            this.m_showNestingMenuItem = new ToolStripMenuItem(Strings.sShowNesting);
            this.m_showNestingMenuItem.Click += (sender, args) => this.OnShowNestingChanged();
            this.m_contextMenu.Items.Add(this.m_showNestingMenuItem);

            this.m_contextMenu.Opening += this.m_contextMenu_Opening;
            this.ContextMenuStrip = this.m_contextMenu;
        }

        protected void HoldOldVScrollValue()
        {
        }

        /// <summary>
        /// Going through GoToLine also replaces the selection with GetSelectionByTextLineNumber's
        /// result, which is empty in this class, and then scrolls.
        /// </summary>
        protected void RestoreOldVScrollBarValue()
        {
            this.GoToLine(this.m_oldVScrollValue);
        }

        /// <summary>
        /// Re-reads the flags each time the menu opens, because clicking the toggles doesn't change
        /// them here.
        /// </summary>
        private void m_contextMenu_Opening(object sender, CancelEventArgs e)
        {
            this.m_showInactiveCommandsMenuItem.Checked = this.ShowInactiveCommands;
            this.m_showNestingMenuItem.Checked = this.ShowNesting;
        }

        /// <summary>
        /// The control at the selection's end position, read through a fresh iterator, or null for
        /// an empty selection.
        /// </summary>
        public IDebugElementControl SelectedControl
        {
            get
            {
                if (this.Selection.IsEmpty)
                {
                    return null;
                }

                return this.CreateDebugControlIterator(this.Selection.End).Current;
            }
        }

        /// <summary>
        /// Element of the selected control, or null when nothing is selected.
        /// </summary>
        public IDebugElement SelectedItem
        {
            get
            {
                var selectedControl = this.SelectedControl;
                if (this.SelectedControl == null)
                {
                    return null;
                }

                return selectedControl.Element;
            }
        }

        /// <summary>
        /// The selected element's ToString text, or an empty string, which CopyTextToClipboard
        /// treats as nothing to copy.
        /// </summary>
        public string SelectedText
        {
            get
            {
                object selectedItem = this.SelectedItem;
                if (selectedItem == null)
                {
                    return string.Empty;
                }

                return selectedItem.ToString();
            }
        }

        public void OnShowInactiveCommandsChanged()
        {
            if (this.ShowInactiveCommandsChanged != null)
            {
                this.ShowInactiveCommandsChanged(this, EventArgs.Empty);
            }
        }

        public void OnShowNestingChanged()
        {
            if (this.ShowNestingChanged != null)
            {
                this.ShowNestingChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clipboard.SetText can throw, for example when another process holds the clipboard. The
        /// message is shown in a box instead of being propagated.
        /// </summary>
        public void CopyTextToClipboard()
        {
            if (string.IsNullOrEmpty(this.SelectedText))
            {
                return;
            }

            try
            {
                Clipboard.SetText(this.SelectedText);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers that fill it change what plain-text search maps
        /// to.
        /// </summary>
        public Dictionary<int, int> AbsoluteNumderByTextLineNumber
        {
            get
            {
                return this.m_absoluteNumderByTextLineNumber;
            }
        }

        protected virtual void OnSelectedCommandChanged(dbgCommand a_command)
        {
            if (this.SelectedCommandChanged != null)
            {
                this.SelectedCommandChanged(this, new uicParameterizedEventArgs<dbgCommand>(a_command));
            }
        }

        /// <summary>
        /// A null parameter, meaning no navigation target, is dropped without raising the event.
        /// </summary>
        protected void OnOpenDocument(object a_param)
        {
            if (this.OpenDocument != null && a_param != null)
            {
                this.OpenDocument(this, new uicParameterizedEventArgs<object>(a_param));
            }
        }

        /// <summary>
        /// Number of entries the provider has preloaded, or 0 without a provider. Painting,
        /// UpdateData and DrawingOffset treat values below 1 as no data.
        /// </summary>
        protected virtual int TotalCommandCount
        {
            get
            {
                if (this.DataProvider != null)
                {
                    return Math.Max(0, this.DataProvider.PreloadedData.Count);
                }

                return 0;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Enter opens the selected element in the same way as the Open context menu item.
            if (e.KeyCode == Keys.Return)
            {
                this.OnOpenDocument(this.m_navigationHelper.GetElementForNavigation(this.SelectedItem, this.ActiveOptfile));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double clicks over empty space, or over a control with no element, are ignored, and
            // the base handler isn't called for them.
            if (this.MouseOverControl == null || this.MouseOverControl.Element == null)
            {
                return;
            }

            base.OnMouseDoubleClick(e);
            this.OnOpenDocument(this.m_navigationHelper.GetElementForNavigation(this.MouseOverControl.Element, this.ActiveOptfile));
        }

        public Veltelio.Postprocessor.Controls.GeneralControls.uicSearchProvider SearchProvider
        {
            get
            {
                return this.m_searchProvider;
            }
        }

        public uicDebugSelection Selection
        {
            get
            {
                return this.m_selection;
            }

            set
            {
                this.m_selection = value;
                this.Refresh();
            }
        }

        protected void ScrollToSelection()
        {
            if (this.Selection == null)
            {
                return;
            }

            if (this.Selection.Start.Line <= this.TopVisibleLinePosition || this.Selection.Start.Line > this.TopVisibleLinePosition + this.VisibleLinesCount - 5)
            {
                this.VScrollBar.Value = Math.Max(this.Selection.Start.Line - 1, 0);
            }
        }

        public int TotalTextLinesCount
        {
            get
            {
                return this.m_totalTextLinesCount;
            }

            set
            {
                this.m_totalTextLinesCount = value;
            }
        }

        protected void OnSearchFinished(eSearchResultType a_result)
        {
            if (this.SearchFinished != null)
            {
                this.SearchFinished(this, new uicParameterizedEventArgs<eSearchResultType>(a_result));
            }
        }

        /// <summary>
        /// This is called from the search work handler, so the event is raised through Invoke.
        /// Invoke waits until the subscribers on the control's thread have run.
        /// </summary>
        protected void OnSearchStarted()
        {
            if (this.SearchStarted != null)
            {
                this.Invoke((System.Threading.ThreadStart)(() => this.SearchStarted(this, EventArgs.Empty)));
            }
        }

        /// <summary>
        /// When the search threw, the result is taken as Failed and e.Result isn't read. Only a
        /// non-empty selection replaces the current one and scrolls to it, so failed or canceled
        /// searches keep the old selection.
        /// </summary>
        private void m_searchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var result = e.Error == null ? (DebugSearchResult)e.Result : new DebugSearchResult(eSearchResultType.Failed, uicDebugSelection.Empty);

            if (!result.Result.IsEmpty)
            {
                this.Selection = result.Result;
                this.ScrollToSelection();
            }

            this.OnSearchFinished(result.Type);

            // Prompts WndProc to pick the cursor again from the current state, so a busy cursor
            // doesn't linger after the search.
            if (this.Cursor != Cursors.Default)
            {
                Message _wm = Message.Create(this.Handle, 0x20, this.Handle, new IntPtr(1));
                this.WndProc(ref _wm);
            }

            this.Refresh();
        }

        /// <summary>
        /// Expects an object array of search text and uicSearchSettings. Any other argument yields
        /// Failed without raising SearchStarted.
        /// </summary>
        private void m_searchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!(e.Argument is object[]))
            {
                e.Result = new DebugSearchResult(eSearchResultType.Failed, uicDebugSelection.Empty);
                return;
            }

            string textToFind = (e.Argument as object[])[0].ToString();
            uicSearchSettings settings = (uicSearchSettings)(e.Argument as object[])[1];

            this.OnSearchStarted();
            e.Result = this.SearchText(textToFind, settings);
        }

        /// <summary>
        /// Advances the iterator before each check, stopping with Canceled on cancellation or a
        /// null Current. With a SearchType set, both the element type and the whole Name must match
        /// exactly. Otherwise a substring match under the settings is enough. A hit selects the
        /// matching control's position.
        /// </summary>
        protected DebugSearchResult SearchName(IDebugControlIterator a_itr, string a_searchString, uicSearchSettings a_settings)
        {
            while (a_itr.MoveNext())
            {
                if (this.m_searchProvider.CancellationPending || a_itr.Current == null)
                {
                    return new DebugSearchResult(eSearchResultType.Canceled, uicDebugSelection.Empty);
                }

                if (a_settings.SearchType != null)
                {
                    if (a_settings.SearchType == a_itr.Current.Element.GetType() && a_itr.Current.Name == a_searchString)
                    {
                        return new DebugSearchResult(eSearchResultType.Successful, new uicDebugSelection(a_itr.Current.Position));
                    }
                }
                else if (uicStringHelper.GetSubstringIndex(a_itr.Current.Name, a_searchString, a_settings) != -1)
                {
                    return new DebugSearchResult(eSearchResultType.Successful, new uicDebugSelection(a_itr.Current.Position));
                }
            }

            return new DebugSearchResult(eSearchResultType.Failed, uicDebugSelection.Empty);
        }

        /// <summary>
        /// A name search starts from the selection's end, or from the top visible line when nothing
        /// is selected. A plain-text search first finds the text in the raw stream, maps its line
        /// to a command control, and then walks that command's element controls with SearchValue so
        /// the selection covers displayed elements.
        /// </summary>
        private DebugSearchResult SearchText(string a_searchString, uicSearchSettings a_settings)
        {
            IDebugControlIterator itr;

            if (a_settings.FindName)
            {
                if (this.Selection.IsEmpty)
                {
                    itr = this.CreateDebugControlIterator(new uicDebugSelectionPosition(this.TopVisibleLinePosition));
                }
                else
                {
                    itr = this.CreateDebugControlIterator(this.Selection.End);
                }

                itr.WrapAround = a_settings.WrapAround;
                return this.SearchName(itr, a_searchString, a_settings);
            }

            var searchResult = this.SearchPlainText(a_searchString, a_settings);

            if (searchResult.Type != eSearchResultType.Successful)
            {
                return new DebugSearchResult(searchResult.Type, uicDebugSelection.Empty);
            }

            var command = this.GetCommandControlForSearch(this.AbsoluteNumderByTextLineNumber[searchResult.Result.Start.Line]);

            itr = this.CreateDebugControlIterator(command);

            // When the match falls in the selected item's command but outside its text span, the
            // walk starts after the selection. Example: a selected item at offset 200 whose text
            // is 3 characters long spans offsets 200 to 202, so a match at 205 starts after it,
            // while a match at 201 starts from the command's beginning.
            if (this.SelectedItem != null && this.SelectedItem.ParentCommand.TextStart == command.Command.TextStart)
            {
                if (this.m_currentTextSearchPosition < this.SelectedItem.TextStart || this.m_currentTextSearchPosition >= this.SelectedItem.TextStart + this.SelectedItem.ToString().Length)
                {
                    itr.Position = this.Selection.End;
                }
            }

            itr.WrapAround = a_settings.WrapAround;
            return this.SearchValue(itr, a_searchString, a_settings);
        }

        /// <summary>
        /// Clamps to zero and then to TotalTextLinesCount minus 1, so 500 becomes 119 with 120
        /// lines. Because the upper clamp runs last, a count of 0 yields -1.
        /// </summary>
        public void GoToLine(int a_line)
        {
            a_line = Math.Max(a_line, 0);
            a_line = Math.Min(a_line, this.TotalTextLinesCount - 1);
            this.Selection = this.GetSelectionByTextLineNumber(a_line);
            this.ScrollToSelection();
        }

        /// <summary>
        /// The inactive flag is written to the field without its own refresh, while ShowNesting
        /// goes through its setter, which repaints when it changes. One more refresh follows when
        /// either flag changed. Neither change event is raised here.
        /// </summary>
        public void SetShowNestingAndShowInactiveCommands(bool a_bShowInactiveCommands, bool a_bShowNesting)
        {
            int iNumberOfChanges = 0;
            if (this.m_showInactiveCommands != a_bShowInactiveCommands)
            {
                this.m_showInactiveCommands = a_bShowInactiveCommands;
                ++iNumberOfChanges;
            }

            if (this.ShowNesting != a_bShowNesting)
            {
                this.ShowNesting = a_bShowNesting;
                ++iNumberOfChanges;
            }

            if (iNumberOfChanges > 0)
            {
                this.m_invalidateControls = true;
                this.Refresh();
            }
        }

        /// <summary>
        /// Only marks the controls stale and repaints. Commands already in m_data keep the filter
        /// they were read with, and the new value applies to later ReadCommands calls.
        /// </summary>
        public bool ShowInactiveCommands
        {
            get { return this.m_showInactiveCommands; }
            set 
            {
                if (this.m_showInactiveCommands != value)
                {
                    this.m_showInactiveCommands = value;
                    this.m_invalidateControls = true;
                    this.Refresh();
                }
            }
        }

        public bool ShowNesting
        {
            get { return this.m_bShowNesting; }
            set 
            {
                if (this.m_bShowNesting != value)
                {
                    this.m_bShowNesting = value;
                    this.m_invalidateControls = true;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Runs on every paint as well as on load. Once the user has dragged a border,
        /// IsCustomColumnWidths keeps the widths. Otherwise it rebuilds them as a single 300-pixel
        /// column, or 150 pixels per level, so NestingLevel 3 gives three 150-pixel columns. Border
        /// positions are then recomputed.
        /// </summary>
        public void InitializeNestingValues()
        {
            this.m_iNumberOfNestingLevels = m_bShowNesting ? this.DataProvider.NestingLevel : 1;

            if (this.Settings.IsCustomColumnWidths)
            {
                return;
            }

            this.Settings.ColumnWidths.Clear();

            if (this.m_iNumberOfNestingLevels == 1)
            {
                this.Settings.ColumnWidths.Add(300);
            }
            else
            {
                for (int i = 0; i < this.m_iNumberOfNestingLevels; i++)
                {
                    this.Settings.ColumnWidths.Add(150);
                }
            }

            this.Settings.InitializeBorderPositions();
        }

        protected override void OnPaint(PaintEventArgs a_e)
        {
            this.InitializeNestingValues();
            // While disabled, only a wait message is drawn. No controls are built and the data
            // provider isn't read for text.
            if (!this.Enabled)
            {
                a_e.Graphics.DrawString("Please Wait. Postprocessing in Progress...", this.Font, new SolidBrush(this.ForeColor), Point.Empty);
                return;
            }

            this.InitializeControls();
            Rectangle controlRectangle = new Rectangle(0, 0, Size.Width, Size.Height);
            a_e.Graphics.SetClip(controlRectangle);
            // The whole control is filled first, and then only the client area gets the back
            // color, so anything outside it stays in the system light color.
            a_e.Graphics.FillRectangle(SystemBrushes.ControlLight, controlRectangle);

            Rectangle clientRectangle = this.ClientAreaRectangle;
            a_e.Graphics.FillRectangle(new SolidBrush(this.BackColor), clientRectangle);
            a_e.Graphics.SetClip(clientRectangle);

            System.Drawing.Point loc = clientRectangle.Location;
            // Captions shift with horizontal scrolling but stay vertically fixed in the header row
            // at the top of the client area.
            loc.Offset(this.DrawingOffset.X, 0);
            for (int i = 0; i < this.Settings.ColumnWidths.Count; i++)
            {
                a_e.Graphics.DrawString("Level " + (i + 1), this.m_fontForCaptions, new SolidBrush(Color.Black), new RectangleF(loc, new Size(this.Settings.ColumnWidths[i], this.LineHeight)), this.StringFormat);
                loc.X += this.Settings.ColumnWidths[i];
                a_e.Graphics.DrawLine(new Pen(SystemBrushes.ControlDarkDark, 1), loc.X, loc.Y, loc.X, this.LineHeight);
            }

            System.Drawing.Point isl = clientRectangle.Location;
            isl.Offset(this.DrawingOffset);

            // Controls are stacked from DrawingOffset, each clipped to its own height plus one
            // pixel. The clip never starts above LineHeight, so a partly scrolled-off control
            // can't paint over the header. Example: a control whose top is at -5 is clipped from
            // LineHeight down.
            foreach (var control in this.m_commandControls)
            {
                a_e.Graphics.SetClip(new Rectangle(clientRectangle.Location.X, isl.Y < this.LineHeight ? this.LineHeight : isl.Y, clientRectangle.Width, control.Height + 1));
                this.Decorator.PrePaint(a_e.Graphics, new object[]{ control });
                control.Draw(uicPaintArgument.Create(a_e.Graphics, this, this.Font, this.m_fontForCaptions), isl);
                this.Decorator.PostPaint(a_e.Graphics, new object[] { control, isl });
                a_e.Graphics.ResetClip();
                isl.Y += control.Height;
            }

            a_e.Graphics.ResetClip();
            base.OnPaint(a_e);
        }

        /// <summary>
        /// The new Position follows the last loaded command's. When nothing is loaded it comes from
        /// GetCommandNumber at the scroll value, which is 0 in this class.
        /// </summary>
        public void AddCommandToEnd(dbgCommand a_command)
        {
            if (a_command == null)
            {
                return;
            }

            int nextCommandNumber = 0;
            if (!this.m_data.Commands.Empty)
            {
                nextCommandNumber = this.LastLoadedCommand + 1;
            }
            else
            {
                nextCommandNumber = this.GetCommandNumber(this.VScrollBar.Value);
            }

            a_command.Position = nextCommandNumber;
            this.m_data.Commands.InsertToEnd(a_command);
            this.PostAddCommand(a_command);
            this.m_lastLoadedLine = a_command.LinesCount;
        }

        protected virtual void PostAddCommand(dbgCommand a_command)
        {
        }

        protected int TopVisibleCommand
        {
            get
            {
                return this.GetCommandNumber(this.VScrollBar.Value);
            }
        }

        /// <summary>
        /// The new Position precedes the first loaded command's, so a first command at 10 gives 9.
        /// When nothing is loaded it comes from GetCommandNumber at the scroll value.
        /// </summary>
        public void AddCommandToStart(dbgCommand a_command)
        {
            if (a_command == null)
            {
                return;
            }

            int previousCommandNumber = this.GetCommandNumber(this.VScrollBar.Value);

            if (!this.m_data.Commands.Empty)
            {
                previousCommandNumber = this.FirstLoadedCommand - 1;
            }

            a_command.Position = previousCommandNumber;
            this.m_data.Commands.InsertToStart(a_command);
            this.PostAddCommand(a_command);
        }

        public long TextLength
        {
            get
            {
                return this.DataProvider.Reader.TextFileInfo.Length;
            }
        }

        /// <summary>
        /// Returns an empty string while the view is disabled. Otherwise it returns the provider's
        /// text chunk beginning at that absolute offset.
        /// </summary>
        protected string GetTextFromPosition(long a_pos)
        {
            if (!this.Enabled)
            {
                return string.Empty;
            }

            return this.DataProvider.GetTextFromStream(a_pos);
        }

        protected uicTextSelectionPosition GetTextPositionFromAbsoluteIndex(long a_index)
        {
            if (!this.Enabled)
            {
                return uicTextSelectionPosition.Min;
            }

            for (int i = 0; i < this.TotalLinesCount - 1; i++)
            {
                if (a_index >= this.DataProvider.PreloadedTextData[i] &&
                    a_index < this.DataProvider.PreloadedTextData[i + 1])
                {
                    return new uicTextSelectionPosition(i, Convert.ToInt32(a_index - this.DataProvider.PreloadedTextData[i]));
                }
            }

            return uicTextSelectionPosition.Min;
        }

        /// <summary>
        /// The start is just after the selected item's text, so the same hit isn't found again,
        /// unless the item is a parent element. Without a selection it is the start of the text
        /// line mapped to the top visible line. Chunks are then read and searched one at a time.
        /// </summary>
        public virtual TextSearchResult SearchPlainText(string a_searchString, uicSearchSettings a_settings)
        {
            int res = -1;

            if (!this.Selection.IsEmpty)
            {
                if (this.SelectedItem.TextStart == -1)
                {
                    // When the selected item has no text offset, the first command control at or
                    // below the selected line that has a text position supplies it.
                    this.m_currentTextSearchPosition = this.m_commandControls.First(o => o.Position.Line >= this.SelectedControl.Position.Line && o.TextLinePosition != -1).TextLinePosition;
                }
                else
                {
                    this.m_currentTextSearchPosition = this.SelectedItem.TextStart;
                }

                if (!(this.SelectedItem is dbgParentElementBase))
                {
                    this.m_currentTextSearchPosition += this.SelectedItem.ToString().Length;
                }
            }
            else
            {
                var pairs = this.AbsoluteNumderByTextLineNumber.Last(o => o.Value == this.TopVisibleLinePosition);
                this.m_currentTextSearchPosition = this.DataProvider.PreloadedTextData[pairs.Key];
            }

            long currentPosition = this.m_currentTextSearchPosition;
            long endPosition = 0;

            bool repeatSearch = false;
            // With wrap-around, the search runs to the end of the text, restarts at 0 and stops on
            // reaching the start again. Example: starting at 1000 in 5000 characters, it reads
            // 1000 to about 4999, resets to 0, and continues while below 1000.
            if (a_settings.WrapAround)
            {
                repeatSearch = true;
                endPosition = this.m_currentTextSearchPosition;
            }
            else
            {
                repeatSearch = false;
                endPosition = this.TextLength;
            }

            Predicate<bool> searchPossible = a_wrapAround => a_wrapAround == false ? currentPosition < endPosition : repeatSearch || currentPosition < endPosition;
            while (searchPossible(a_settings.WrapAround))
            {
                if (this.m_searchProvider.CancellationPending)
                {
                    return new TextSearchResult(eSearchResultType.Canceled, uicTextSelection.Empty);
                }

                string text = this.GetTextFromPosition(currentPosition);

                int substringIndex = uicStringHelper.GetSubstringIndex(text, a_searchString, a_settings);
                if (substringIndex != -1)
                {
                    res = (int)currentPosition + substringIndex;
                    TextSearchResult result = new TextSearchResult();
                    result.Type = eSearchResultType.Successful;
                    result.Result = new uicTextSelection(this.GetTextPositionFromAbsoluteIndex(res));
                    // The match is assumed to lie on one line: End is Start's line with the column
                    // moved right by the search string's length.
                    result.Result.End = new uicTextSelectionPosition(result.Result.Start.Line, result.Result.Start.Character + a_searchString.Length);
                    this.m_currentTextSearchPosition = res;
                    return result;
                }

                currentPosition += text.Length;
                if ((currentPosition >= this.TextLength - 1) & repeatSearch)
                {
                    currentPosition = 0;
                    repeatSearch = false;
                }
            }

            return new TextSearchResult(eSearchResultType.Failed, uicTextSelection.Empty);
        }

        /// <summary>
        /// Reads the element texts as one stream in windows of the search string's length and
        /// compares each window, with both sides lower-cased in the invariant culture unless
        /// MatchCase is set. For whole words, each neighbor must be 0 or a separator, whitespace or
        /// punctuation, so searching X1 in X10 is skipped because of the following 1. The selection
        /// runs from the first to the last control the window covers.
        /// </summary>
        protected DebugSearchResult SearchValue(IDebugControlIterator a_itr, string a_searchString, uicSearchSettings a_settings)
        {
            Predicate<char> separatorsFilter = a_obj => a_obj == 0 ||
                                                        char.IsSeparator(a_obj) ||
                                                        char.IsWhiteSpace(a_obj) ||
                                                        char.IsPunctuation(a_obj);

            uilSequentialStreamWrapper reader = new uilSequentialStreamWrapper(a_itr);
            if (!a_settings.MatchCase)
            {
                a_searchString = a_searchString.ToLowerInvariant();
            }

            foreach (string text in reader.Read(a_searchString.Length))
            {
                if (this.m_searchProvider.CancellationPending || a_itr.Current == null)
                {
                    return new DebugSearchResult(eSearchResultType.Canceled, uicDebugSelection.Empty);
                }

                var comp = a_settings.MatchCase ? text : text.ToLowerInvariant();
                if (comp == a_searchString)
                {
                    if (a_settings.MatchWholeWord &&
                        (reader.PreviousCharacter != 0 && !separatorsFilter(reader.PreviousCharacter) ||
                         reader.NextCharacter != 0 && !separatorsFilter(reader.NextCharacter)))
                    {
                        continue;
                    }

                    uicDebugSelectionPosition firstElement = uicDebugSelectionPosition.Empty;
                    uicDebugSelectionPosition lastElement = uicDebugSelectionPosition.Empty;

                    foreach (var obj in reader.Active)
                    {
                        var controlObj = obj as IDebugElementControl;

                        // A window covering anything that isn't an element control ends the search
                        // as Failed rather than skipping it.
                        if (controlObj == null)
                        {
                            return new DebugSearchResult(eSearchResultType.Failed, uicDebugSelection.Empty);
                        }

                        if (firstElement.IsEmpty)
                        {
                            firstElement = controlObj.Position;
                        }

                        lastElement = controlObj.Position;
                    }

                    return new DebugSearchResult(eSearchResultType.Successful, new uicDebugSelection(firstElement, lastElement));
                }
            }

            return new DebugSearchResult(eSearchResultType.Failed, uicDebugSelection.Empty);
        }

        public Size ScrollableAreaSize
        {
            get
            {
                return this.m_scrollableAreaSize;
            }

            set
            {
                this.m_scrollableAreaSize = value;
            }
        }

        public domOptfile OptFile
        {
            get
            {
                return this.m_optFile;
            }

            set
            {
                this.m_optFile = value;
            }
        }

        /// <summary>
        /// Optfile of the command owning the hovered element, falling back to OptFile. Navigation
        /// and tooltips use it, so they follow the command under the pointer.
        /// </summary>
        public domOptfile ActiveOptfile
        {
            get
            {
                if (this.m_mouseOverControl == null)
                {
                    return this.OptFile;
                }

                return this.m_mouseOverControl.Element.ParentCommand.Optfile;
            }
        }

        public dbgDataModelDebug Data
        {
            get
            {
                return this.m_data;
            }

            set
            {
                this.m_data = value;
            }
        }

        public IDebugElementControl MouseOverControl
        {
            get
            {
                return this.m_mouseOverControl;
            }
        }

        /// <summary>
        /// Updates the tooltip and repaints only when the hovered control or the tooltip level
        /// changes, not on every mouse move.
        /// </summary>
        private void SetMouseOverControl(IDebugElementControl a_mouseOverControl, int a_lv)
        {
            if (this.m_mouseOverControl != a_mouseOverControl || this.m_toolTipProvider.ToolTipLevel != a_lv)
            {
                this.m_mouseOverControl = a_mouseOverControl;
                this.SetTooltip(this.m_mouseOverControl,a_lv);
                this.Refresh();
            }
        }

        public int NumberOfNestingLevels
        {
            get
            {
                return this.m_iNumberOfNestingLevels;
            }
        }

        /// <summary>
        /// One preloaded entry per line, so this is also the vertical scroll bar's Maximum.
        /// </summary>
        public override int TotalLinesCount
        {
            get
            {
                if (this.DataProvider == null)
                {
                    return 0;
                }

                return this.DataProvider.PreloadedData.Count;
            }
        }

        /// <summary>
        /// -1 when nothing is loaded, which AddCommandToEnd and AddCommandToStart check before
        /// using it.
        /// </summary>
        public int FirstLoadedCommand
        {
            get
            {
                return this.m_data.Commands.Empty ? -1 : this.m_data.Commands.First.Position;
            }
        }

        public int LastLoadedCommand
        {
            get
            {
                return this.m_data.Commands.Empty ? -1 : this.m_data.Commands.Last.Position;
            }
        }

        /// <summary>
        /// All view state is reset, but the repaint and the base Clear only run on the control's
        /// own thread and when the control isn't disposed.
        /// </summary>
        public override void Clear()
        {
            this.HoldOldVScrollValue();

            this.m_selection = uicDebugSelection.Empty;
            this.m_commandControls.Clear();
            this.m_absoluteNumderByTextLineNumber.Clear();
            this.m_data.Commands.Clear();

            this.m_firstLoadedLine = -1;
            this.m_lastLoadedLine = -1;

            this.m_scrollableAreaSize = Size.Empty;

            this.VScrollBar.Value = 0;
            this.HScrollBar.Value = 0;
            this.VScrollBar.Maximum = 0;
            this.HScrollBar.Maximum = 0;
            this.VScrollBar.Minimum = 0;
            this.HScrollBar.Minimum = 0;
            if (this.IsDisposed || this.InvokeRequired)
            {
                return;
            }

            this.Refresh();
            base.Clear();
        }

        public virtual uicCommandControlFactory DebugModelHelper
        {
            get
            {
                return this.m_debugModelHelper;
            }
        }

        /// <summary>
        /// Every row, header and offset calculation in this class uses this value, one pixel more
        /// than the base line height.
        /// </summary>
        public override int LineHeight
        {
            get
            {
                return base.LineHeight + 1;
            }
        }

        /// <summary>
        /// The horizontal bar appears when the content width plus the cells panel offset exceeds
        /// the client width. Its LargeChange is the visible share of the Maximum. Example: a
        /// 400-pixel client with 1000 of content gives Maximum 1400 and LargeChange 560. The
        /// vertical bar counts lines.
        /// </summary>
        protected override void UpdateScrollBars()
        {
            if (this.IsDisposed || this.VScrollBar == null || this.HScrollBar == null)
            {
                return;
            }

            if (!this.Enabled)
            {
                this.VScrollBar.Visible = false;
                this.HScrollBar.Visible = false;
                return;
            }


            var heigth = this.m_scrollableAreaSize.Width + this.Settings.CellsPanelHorizontalOffset;
            this.HScrollBar.Visible = this.ClientAreaRectangle.Width < heigth;
            this.VScrollBar.Visible = this.ClientAreaRectangle.Height < this.m_scrollableAreaSize.Height;

            this.HScrollBar.Size = this.hScrollBarAreaRectangle.Size;
            this.HScrollBar.Location = this.hScrollBarAreaRectangle.Location;

            if (this.HScrollBar.Visible)
            {
                this.HScrollBar.Maximum = heigth + this.ClientAreaRectangle.Width;
            }
            else
            {
                this.HScrollBar.Maximum = 0;
            }

            this.HScrollBar.LargeChange = Math.Max(0, (int)Math.Round(this.HScrollBar.Maximum * Math.Max(0, (float)this.ClientAreaRectangle.Width / Math.Max(heigth, this.ClientAreaRectangle.Width))));

            this.VScrollBar.Size = this.vScrollBarAreaRectangle.Size;
            this.VScrollBar.Location = this.vScrollBarAreaRectangle.Location;
            this.VScrollBar.Maximum = this.TotalLinesCount;
            this.VScrollBar.LargeChange = Math.Max(this.LineHeight, this.VisibleLinesCount - 3);
        }

        /// <summary>
        /// Column widths, border positions and the custom-width flag are read through the static
        /// uicDebugViewSettings.Instance rather than from this view's fields.
        /// </summary>
        public uicDebugViewSettings Settings
        {
            get
            {
                return uicDebugViewSettings.Instance;
            }
        }

        /// <summary>
        /// Recursive hit test. Rows with empty text respond only over the caption area, left of
        /// CellsPanelHorizontalOffset. A nested block list is searched with X shifted by the
        /// current column's width and the column index increased by one. A block row yields the
        /// cell under the pointer, or this list when no cell is hit. A point outside the list
        /// returns null.
        /// </summary>
        private IDebugElementControl GetMouseOverControl(uicBlockList a_parentBlockList, System.Drawing.Point a_location, System.Drawing.Point a_mousePosition, int a_iColumnNumber)
        {
            IDebugElementControl returnValue = a_parentBlockList;

            Rectangle rect = new Rectangle(a_location, new Size(this.Width - this.DrawingOffset.X, a_parentBlockList.Height));

            if (!rect.Contains(a_mousePosition))
            {
                return null;
            }

            foreach (var row in a_parentBlockList)
            {
                if (String.IsNullOrEmpty(row.Text))
                {
                    rect.Size = new Size(this.Settings.CellsPanelHorizontalOffset - this.DrawingOffset.X, row.Height);
                }
                else
                {

                    rect.Size = new Size(this.Width - this.DrawingOffset.X, row.Height);
                }

                if (rect.Contains(a_mousePosition))
                {
                    if (row is uicBlockList)
                    {
                        returnValue = this.GetMouseOverControl(row as uicBlockList, new Point(rect.Location.X + (this.Settings.ColumnWidths.Count > a_iColumnNumber ? this.Settings.ColumnWidths[a_iColumnNumber] : 0), rect.Location.Y), a_mousePosition, a_iColumnNumber + 1);
                        break;
                    }
                    else if (row is uicBlockRow)
                    {
                        returnValue = a_parentBlockList;
                        uicCellBase cell = this.GetMouseOverCell(row as uicBlockRow, rect.Location, a_mousePosition);

                        if (cell == null)
                        {
                            break;
                        }

                        returnValue = cell;
                    }
                    break;
                }

                rect.Offset(0, row.Height);
            }

            // Only a nested call that returned null gets here with null, and the enclosing list is
            // used instead.
            if (returnValue == null)
            {
                return a_parentBlockList;
            }

            return returnValue;
        }

        /// <summary>
        /// Cells are laid out left to right from the cells panel offset, one LineHeight per line,
        /// and only lines with text count as hits. Continuation lines start at the line-number bar.
        /// A multi-line cell moves the next cell to its last line, and the next cell only moves
        /// right past this cell when that last line has text or the cell has no lines.
        /// </summary>
        private uicCellBase GetMouseOverCell(uicBlockRow a_parentRow, System.Drawing.Point a_location, System.Drawing.Point a_mousePosition)
        {
            int horizontalShift = this.DrawingOffset.X + this.Settings.CellsPanelHorizontalOffset;
            a_location = new System.Drawing.Point(this.ClientAreaRectangle.X + horizontalShift, a_location.Y);
            Rectangle rect = new Rectangle(a_location, Size.Empty);

            foreach (uicCellBase cell in a_parentRow.Cells)
            {
                rect.Size = cell.Size;

                Rectangle lineRect = new Rectangle(rect.Location, Size.Empty);

                foreach (var line in cell.Lines)
                {
                    if (!string.IsNullOrEmpty(line.Text))
                    {
                        lineRect.Size = new Size(cell.Size.Width, this.LineHeight);
                        if (lineRect.Contains(a_mousePosition))
                        {
                            return cell;
                        }
                    }

                    lineRect.X = horizontalShift + this.LineNumbersBarWidth;
                    lineRect.Y += this.LineHeight;
                }

                if (cell.LinesCount > 1)
                {
                    rect.X = horizontalShift;
                    rect.Y = rect.Location.Y + ((cell.LinesCount - 1) * this.LineHeight);
                }
                if (cell.LinesCount == 0 || !string.IsNullOrEmpty(cell.Lines[cell.LinesCount - 1].Text))
                {
                    rect.X = rect.X + cell.Size.Width;
                }
            }

            return null;
        }
        /// <summary>
        /// While a border is being dragged, the column width follows the pointer with a minimum of
        /// LineHeight. Example: a 150-pixel column whose border is at 150 with no offset becomes
        /// 170 when the pointer is at 170. Otherwise the header row is scanned for a nearby border,
        /// and then the command control under the pointer is hit-tested, with the column index as
        /// the tooltip level.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs a_e)
        {
            base.OnMouseMove(a_e);
            if (this.m_lastMousePosition == a_e.Location)
            {
                return;
            }

            Point mousePos = this.PointToClient(System.Windows.Forms.Control.MousePosition);
            int nXOffset = this.ClientAreaRectangle.Location.X + this.DrawingOffset.X;

            if (this.m_bResizableBorderMove)
            {
                // Marking the widths as custom stops InitializeNestingValues from resetting them
                // on the next paint.
                this.Settings.IsCustomColumnWidths = true;

                int nWidth = this.Settings.ColumnWidths[this.m_iColumnNumber] + mousePos.X - this.Settings.BorderPositions[this.m_iColumnNumber] - nXOffset;

                nWidth = nWidth < this.LineHeight ? this.LineHeight : nWidth;

                this.Settings.ColumnWidths[this.m_iColumnNumber] = nWidth;
                this.Settings.InitializeBorderPositions();
                this.UpdateScrollBars();

                this.Refresh();

                return;
            }

            this.m_bColumnNowResizing = false;
            int nMouseBorderGap = this.LineHeight / 4;
            this.m_iColumnNumber = 0;

            for (int i = 0; i < this.Settings.BorderPositions.Count; ++i)
            {
                int nBorderPosition = this.Settings.BorderPositions[i] + nXOffset;
                if (nBorderPosition <= mousePos.X + nMouseBorderGap && nBorderPosition >= mousePos.X - nMouseBorderGap && this.LineHeight >= mousePos.Y)
                {
                    this.m_bColumnNowResizing = true;
                    break;
                }

                ++this.m_iColumnNumber;
            }

            this.m_lastMousePosition = a_e.Location;
            var clientRect = this.ClientAreaRectangle;
            Rectangle rect = new Rectangle(clientRect.Location, System.Drawing.Size.Empty);
            rect.Location = Point.Add(rect.Location, new Size(this.DrawingOffset));

            foreach (var control in this.m_commandControls)
            {
                rect.Size = new System.Drawing.Size(this.Width - this.DrawingOffset.X, control.Height);

                if (rect.Contains(a_e.Location))
                {
                    // Counts the borders left of the pointer, at most BorderPositions.Count minus
                    // 1, to get the nesting level of the column the pointer is in.
                    int iColumnBorder = 0;
                    for (int i = 0; i < this.Settings.BorderPositions.Count - 1; ++i)
                    {
                        if (this.Settings.BorderPositions[i] + nXOffset > mousePos.X)
                        {
                            break;
                        }

                        ++iColumnBorder;
                    }

                    this.SetMouseOverControl(this.GetMouseOverControl(control.BlockListControl, rect.Location, a_e.Location, 0), iColumnBorder);
                    return;
                }

                rect.Offset(0, control.Height);
            }

            this.SetMouseOverControl(null, 0);
        }

        private void ResetTooltip()
        {
            this.m_toolTipProvider.SetToolTip(null, this.ActiveOptfile, 0);
        }

        /// <summary>
        /// Right of the caption columns, the hovered element itself gets the tooltip. Inside a
        /// caption column, the tooltip shows the ancestor command at that column's level.
        /// </summary>
        private void SetTooltip(IDebugElementControl a_control, int a_iLevel)
        {
            if (a_control == null)
            {
                this.m_toolTipProvider.SetToolTip(null, this.ActiveOptfile, 0);
                return;
            }

            System.Drawing.Point mousePosition = this.PointToClient(System.Windows.Forms.Control.MousePosition);

            if (mousePosition.X >= this.Settings.CellsPanelHorizontalOffset + this.DrawingOffset.X)
            {
                this.m_toolTipProvider.SetToolTip(a_control.Element, this.ActiveOptfile, 0);
                return;
            }

            IDebugElement element = this.GetParentElementByLevel(a_control.Element, a_iLevel);

            this.m_toolTipProvider.SetToolTip(element, this.ActiveOptfile, a_iLevel);
        }

        /// <summary>
        /// When the column is deeper than the owning command's level, a parent element is shown as
        /// itself and any other element as its command. Otherwise parent commands are climbed until
        /// one has exactly that level, so a level-2 command hovered in column 0 resolves to its
        /// level-0 ancestor.
        /// </summary>
        protected IDebugElement GetParentElementByLevel(IDebugElement a_item, int a_lv)
        {
            dbgCommand _cmd = a_item.ParentCommand;
            if (a_lv > _cmd.Level)
            {
                return (a_item is dbgParentElementBase) ? a_item : (IDebugElement)_cmd;
            }

            return this.GetParentByFixedLevel(_cmd, a_lv);
        }

        private dbgCommand GetParentByFixedLevel(dbgCommand a_cmd, int a_lv)
        {
            if (a_cmd.Level == a_lv)
            {
                return a_cmd;
            }

            return this.GetParentByFixedLevel(a_cmd.ParentElement as dbgCommand, a_lv);
        }



        /// <summary>
        /// Handles only the cursor message this control addresses to itself with 1 in the low 16
        /// bits of LParam, and only when the pointer is in the client area. Setting Result and
        /// returning without calling the base keeps the base from replacing the chosen cursor.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x20 && m.WParam == this.Handle && (short)(int)m.LParam == 1)
            {
                if (this.ClientAreaRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                {
                    if (!this.Enabled)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    }
                    else if (this.IsBusy)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.AppStarting;
                    }
                    else if (this.m_bColumnNowResizing)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.VSplit;
                    }
                    else
                    {
                        System.Windows.Forms.Cursor.Current = this.DefaultCursor;
                    }


                    m.Result = new IntPtr(1);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool IsBusy
        {
            get
            {
                return this.m_searchProvider.IsBusy;
            }
        }

        /// <summary>
        /// Returns null here, in which case SearchText's value walk starts from an iterator that
        /// isn't positioned on any command.
        /// </summary>
        public virtual uicCommandControl GetCommandControlForSearch(int a_number)
        {
            return null;
        }

        public void AddCommandsToEnd(IEnumerable<dbgCommand> a_commands)
        {
            foreach (var command in a_commands)
            {
                this.AddCommandToEnd(command);
            }
        }

        public void AddCommandsToStart(IEnumerable<dbgCommand> a_commands)
        {
            // Adding in reverse keeps the original order, because each call prepends before the
            // current first. Example: a, b and c before a first command at 10 get positions 7, 8
            // and 9.
            foreach (var command in a_commands.Reverse())
            {
                this.AddCommandToStart(command);
            }
        }

        protected override void VScrollBarValueChanged(object sender, System.EventArgs e)
        {
            this.UpdateView(true);
        }

        protected override void OnMouseUp(MouseEventArgs a_e)
        {
            base.OnMouseUp(a_e);

            // Any border drag ends here, even when the button is released outside the header.
            this.m_bResizableBorderMove = false;
            this.Refresh();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Running the move logic first brings the hovered control and the border-resize state
            // up to date for the click point before they are used.
            this.OnMouseMove(e);

            if (this.m_bColumnNowResizing)
            {
                this.m_bResizableBorderMove = true;
            }

            if (this.MouseOverControl != null)
            {
                this.m_selection = new uicDebugSelection(this.MouseOverControl.Position);
                // The event carries the top-most command above the clicked element, not the
                // element itself.
                this.OnSelectedCommandChanged(this.GetRootCommand(this.MouseOverControl.Element));
            }
            else
            {
                this.m_selection = uicDebugSelection.Empty;
            }

            this.Refresh();
        }

        /// <summary>
        /// Climbs ParentElement links to the element that has no parent. The result is null when
        /// that element isn't a dbgCommand.
        /// </summary>
        private dbgCommand GetRootCommand(IDebugElement a_element)
        {
            while (a_element != null && a_element.ParentElement != null)
            {
                a_element = a_element.ParentElement;
            }

            return a_element as dbgCommand;
        }

        public override System.Drawing.Point DrawingOffset
        {
            get
            {
                if (this.TotalCommandCount < 1)
                {
                    return System.Drawing.Point.Empty;
                }

                int yOff = (this.GetFirstLineNumber(this.TopVisibleLinePosition) - this.VScrollBar.Value) * this.LineHeight;

                return new System.Drawing.Point(-this.HScrollBar.Value, this.LineHeight + Math.Min(yOff, 0));
            }
        }

        public int ClientWidth
        {
            get
            {
                return this.Width - this.DrawingOffset.X;
            }
        }

        /// <summary>
        /// Rebuilds only when marked stale and data exists. Controls are created in m_data order,
        /// numbered consecutively from the first line of the command at the top visible line, and
        /// the scrollable width becomes the widest measured control text.
        /// </summary>
        public void InitializeControls()
        {
            if (!this.m_invalidateControls || this.TotalCommandCount < 1)
            {
                return;
            }

            this.m_scrollableAreaSize.Width = 0;
            this.m_commandControls.Clear();
            int lineNumberCounter = this.GetFirstLineNumber(TopVisibleLinePosition);

            foreach (dbgCommand command in this.m_data.Commands)
            {
                uicCommandControl control = this.DebugModelHelper.CreateCommandControl(command, lineNumberCounter, false);

                if (control != null)
                {
                    this.m_commandControls.Add(control);
                    lineNumberCounter += control.LinesCount;

                    var size = uicStringHelper.MeasureString(control.Text, this.Font, this.StringFormat);

                    this.m_scrollableAreaSize.Width = Math.Max(this.m_scrollableAreaSize.Width, size.Width);
                    size.Height = Math.Max(size.Height, LineHeight);
                }
            }

            this.m_invalidateControls = false;
            this.UpdateScrollBars();
        }

        /// <summary>
        /// With no controls, the visible range is read from scratch. Otherwise the direction of
        /// scrolling since the last update picks an incremental load. The current top line is then
        /// recorded for the next comparison.
        /// </summary>
        public override void UpdateData()
        {
            this.m_invalidateControls = true;
            base.UpdateData();
            if (!this.Enabled || this.TotalCommandCount <= 0)
            {
                return;
            }

            if (this.m_commandControls.Count == 0)
            {
                this.AddCommandsToEnd(this.DataProvider.ReadCommands(this.TopVisibleLinePosition, this.VisibleLinesCount, this.ShowInactiveCommands));
            }
            else if (this.m_firstLoadedLine < this.TopVisibleLinePosition)
            {
                this.ScrollDown();
            }
            else if (this.m_firstLoadedLine > this.TopVisibleLinePosition)
            {
                this.ScrollUp();
            }

            this.m_firstLoadedLine = this.TopVisibleLinePosition;
        }

        /// <summary>
        /// Drops commands from the front whose controls end at or above the top line, then reads
        /// from the end of the last control through the bottom of the view plus one line. Example:
        /// top 50, 20 visible lines and a last control ending at 62 give a count of 9.
        /// </summary>
        private void ScrollDown()
        {
            foreach (uicCommandControl control in this.m_commandControls)
            {
                if (this.Data.Commands.Count == 0)
                {
                    break;
                }

                if (control.Position.Line + control.LinesCount > this.TopVisibleLinePosition)
                {
                    break;
                }

                this.Data.Commands.RemoveFromStart();
            }

            int startLine = 0;

            if (this.Data.Commands.Count == 0)
            {
                startLine = this.TopVisibleLinePosition;
            }
            else
            {
                startLine = this.m_commandControls.Last().Position.Line + this.m_commandControls.Last().LinesCount;
            }

            int count = this.VisibleLinesCount + this.TopVisibleLinePosition - startLine + 1;

            if (startLine < this.DataProvider.PreloadedData.Count - 1 && count > 0)
            {
                this.AddCommandsToEnd(this.DataProvider.ReadCommands(startLine, count, this.ShowInactiveCommands));
            }
        }

        /// <summary>
        /// Drops commands from the back whose controls start below the view plus one line, then
        /// reads from the top line up to just before the first remaining control. Example: top 30
        /// with the first control at 40 gives a count of 9, or VisibleLinesCount when nothing
        /// remains.
        /// </summary>
        private void ScrollUp()
        {
            foreach (uicCommandControl control in this.m_commandControls.Reverse<uicCommandControl>())
            {
                if (this.Data.Commands.Count == 0)
                {
                    break;
                }

                if (control.Position.Line < this.TopVisibleLinePosition + this.VisibleLinesCount + 1)
                {
                    break;
                }

                this.Data.Commands.RemoveFromEnd();
            }

            int count;

            if (this.Data.Commands.Count == 0)
            {
                count = this.VisibleLinesCount;
            }
            else
            {
                count = this.m_commandControls.First().Position.Line - this.TopVisibleLinePosition - 1;
            }

            if (count >= 0)
            {
                this.AddCommandsToStart(this.DataProvider.ReadCommands(this.TopVisibleLinePosition, count, this.ShowInactiveCommands));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.m_debugModelHelper != null)
            {
                this.m_debugModelHelper.Dispose();
            }

            base.Dispose(disposing);
        }

        protected virtual IDebugControlIterator CreateDebugControlIterator(uicDebugSelectionPosition a_position)
        {
            uicDebugControlIterator itr = new uicDebugControlIterator(this);
            itr.Position = a_position;
            return itr;
        }

        /// <summary>
        /// The command control accepts the iterator, which lets it position the iterator on that
        /// command. A null command leaves the iterator as it was created.
        /// </summary>
        protected virtual IDebugControlIterator CreateDebugControlIterator(uicCommandControl a_command)
        {
            uicDebugControlIterator itr = new uicDebugControlIterator(this);
            if (a_command != null)
            {
                a_command.Accept(itr);
            }

            return itr;
        }

        public virtual int GetFirstLineNumber(int a_lineNumber)
        {
            if (this.DataProvider.PreloadedData.Count <= a_lineNumber)
            {
                return 0;
            }

            return this.DataProvider.PreloadedData.FindIndex(o => o == this.DataProvider.PreloadedData[a_lineNumber]);
        }

        public virtual int GetCommandNumber(int a_lineNumber)
        {
            return 0;
        }

        protected virtual uicDebugSelection GetSelectionByTextLineNumber(int a_textLineNumber)
        {
            return uicDebugSelection.Empty;
        }
    }
}
