/*
 * Main window of a comparer that loads two option files side by side, shows their differences in
 * docked views and lets the user copy or remove elements between them. The constructor builds the
 * application object, registers notification handlers and creates per-side status controllers.
 * Open, recent-file, swap, save-as and recompare actions first pass CheckForModifiedFiles and then
 * end in Compare, which executes a ComparerUpdate command through the modification manager. The
 * handlers registered with the notification manager then create the comparison view
 * (OnComparisonCreated) and refresh the path boxes, documents and title (OnUpdateComparison).
 * m_application.Comparison holds the First and Second files that nearly every handler reads, and
 * m_optFileView stays null until the comparison view exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Utilities;
using WeifenLuo.WinFormsUI.Docking;
using Veltelio.Postprocessor.UI.ComparerGui.Properties;
using Veltelio.Postprocessor.Controls.uicDialogs;
using System.Diagnostics.CodeAnalysis;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  public class guiComparerMainForm : Form, INotificationListner
  {
   /// <summary>
   /// Colour dialog created once in the constructor, kept hidden and reused on each Tools &gt;
   /// Colours click.
   /// </summary>
   private guiComparerColorSettingsDialog m_colorSettingsDialog;
    /// <summary>
    /// Holds the search toolbar, main menu, progress bar and toolbar controllers; Update and Clear
    /// are passed on to each of them to enable, disable or show items for the active document.
    /// </summary>
    private guiDocumentControllerCollection m_documentController;
    private uicSearchToolBar m_searchToolBar;
    /// <summary>
    /// Only the most recent view built by CreateDocument(domComparisonOptFile) is kept here; it
    /// stays null until the first comparison view exists, and SetTitleApplication and
    /// OnGuiBackColorsChanged read it.
    /// </summary>
    private guiComparisonOptFileView m_optFileView;
    private domComparerApplication m_application;
    private guiComparisonDocumentUpdater m_documentUpdater;
    /// <summary>
    /// Context/action pairs mapped to callbacks; the notification manager reads them through
    /// INotificationListner.Handlers after Register(this).
    /// </summary>
    private domNotificationHandlerList m_handlers;
    private guiComparerToolWindowsManager m_toolWindowsManager;
    /// <summary>
    /// The two status controllers read the left and the right file through lambdas, so they always
    /// see the file currently loaded on that side, even after a recompare replaces it.
    /// </summary>
    private guiComparerOptionFileStatusController m_controllerOptionFile1;
    private guiComparerOptionFileStatusController m_controllerOptionFile2;

    public guiComparerMainForm()
    {
      // These two objects are created before InitializeComponent because events raised while the
      // designer code runs can reach handlers that use them.
      m_documentController = new guiDocumentControllerCollection();
      m_handlers = new domNotificationHandlerList();
      InitializeComponent();

      // Load the user settings.
      guiComparerSettings.Instance.Load();
      // If the requested family is not installed, the Font constructor substitutes another family,
      // so a Name that differs from the request means the fallback font is used instead.
      string sFontName = "Consolas";
      Font consolasFont = new Font(sFontName, 10);
      if (consolasFont.Name != sFontName)
      {
        consolasFont = new Font("Courier New", 10);
      }
      m_dockPanel.Font = consolasFont;

      // Create the application object.
      m_application = new domComparerApplication();
      // The updater fills or refreshes document windows from the application state; it is passed
      // to UpdateDocuments and to Accept on newly opened documents.
      m_documentUpdater = new guiComparisonDocumentUpdater(m_application);
      guiGlobal.Instance.Application = m_application;

      // Add the default documents folder to the places of the open dialog.
      m_openFileDialog.CustomPlaces.Add(guiSettings.DefaultDocumentsFolder);

      // Localise the form.
      guiLocaliser.LocaliseControl(this, Strings.ResourceManager);

      // The search toolbar is always hidden at start-up, whatever value was saved.
      Settings.Default.Reload();
      Settings.Default.DisplaySearchToolbar = false;

      // Initialize recently opened files.
      if (Settings.Default.RecentFilesFirst == null)
        Settings.Default.RecentFilesFirst = new StringCollection();

      if (Settings.Default.RecentFilesSecond == null)
        Settings.Default.RecentFilesSecond = new StringCollection();

      // Created after InitializeComponent because it needs m_dockPanel, and before the handlers
      // below, which use it.
      m_toolWindowsManager = CreateToolWindowsManager();

      m_handlers.Add(eContext.ComparisonApplication, eAction.Comparison, OnComparisonCreated);
      m_handlers.Add(eContext.ComparisonOptFile, eAction.Update, OnUpdateComparison);
      m_handlers.Add(eContext.ComparerGui, eAction.BackColorsChanged, OnGuiBackColorsChanged);

      // When comparing fails, both sides are reset to empty and the windows are cleared and
      // refreshed before the error is shown. The first notification parameter must be an
      // Exception.
      m_handlers.Add(eContext.ComparisonOptFile, eAction.Exception, a_notification =>
        {
          m_application.Comparison.LoadFirst(string.Empty);
          m_application.Comparison.LoadSecond(string.Empty);
          m_toolWindowsManager.Clear();
          m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);

          ShowError((((object[])a_notification.Parameters)[0] as Exception).Message);

        });

      // Registration comes before Comparison is assigned so that any notification raised by that
      // assignment already reaches the handlers above.
      m_application.NotificationManager.Register(this);
      m_application.Comparison = new domComparisonOptFile();
      // The second lambda resolves the current modification command for the left file each time it
      // is called. The controller compares it on undo to decide whether the file is still changed.
      m_controllerOptionFile1 = new guiComparerOptionFileStatusController(
        () => m_application.Comparison.First,
        () => (m_application.ModificationManager as domComparerModificationManager).GetCurrentMCbyOptfile(m_application.Comparison.First));
      m_controllerOptionFile2 = new guiComparerOptionFileStatusController(
        () => m_application.Comparison.Second,
        () => (m_application.ModificationManager as domComparerModificationManager).GetCurrentMCbyOptfile(m_application.Comparison.Second));

      m_controllerOptionFile1.OnStatusChanged += m_controllerOptionFile_OnStatusChanged;
      m_controllerOptionFile2.OnStatusChanged += m_controllerOptionFile_OnStatusChanged;

      // The search toolbar must exist before guiComparerSearchToolbarController.Create receives
      // it.
      InitialiseSearchToolBar();
      m_documentController.Controllers.AddRange(new IDocumentController[]
        {
          guiComparerSearchToolbarController.Create(m_searchToolBar),
          guiComparerMainMenuController.Create(m_mainMenu),
          guiComparerProgressBarController.Create(m_statusBar),
          guiComparerMainToolBarController.Create(m_mainToolBar),
        });

      SetTitleApplication();
      // The comparison control calls CheckPassword before loading a file, so protected files
      // prompt for their password.
      m_optFileView.ComparisonControl.CheckPasswordPredicate = CheckPassword;

      m_colorSettingsDialog = new guiComparerColorSettingsDialog(this, m_application);
      m_colorSettingsDialog.Visible = false;
    }

    /// <summary>
    /// the method show error message
    /// </summary>
    public void ShowError(string a_sMsg)
    {
      // Uses the form as owner so the box stays modal over the main window, and uses the product
      // name as caption.
      MessageBox.Show(this, a_sMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Updates the Comparison Status and ToolBar Statuses
    /// </summary>
    private void m_controllerOptionFile_OnStatusChanged(object sender, EventArgs e)
    {
      // Both per-side controllers raise this event; a sender of another type is ignored.
      guiOptionFileStatusController controller = sender as guiOptionFileStatusController;
      if (controller == null) return;

      switch (controller.ModeChange)
      {
        case guiOptionFileStatusController.eType.redraw:
        case guiOptionFileStatusController.eType.modified:

          // Undo is enabled unless the manager is at the start of its history, and redo unless it
          // is at the end. The toolbar button and the menu item always get the same value.
          m_toolItemUndo.Enabled = m_menuItemUndo.Enabled = !m_application.ModificationManager.AtStart;
          m_toolItemRedo.Enabled = m_menuItemRedo.Enabled = !m_application.ModificationManager.AtEnd;
          break;
        case guiOptionFileStatusController.eType.closeFileNodeWindow:

          // Closing the file node window resets every document controller.
          m_documentController.Clear();
          break;

        case guiOptionFileStatusController.eType.updateComparisonTuple:

          break;

      }

      // Every status change, including the update-tuple case, refreshes the title and its "*"
      // markers.
      SetTitleApplication();
    }

    /// <summary>
    /// Handles the Resize event.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      // The title is recomputed on resize because whether paths are shortened depends on the form
      // width.
      base.OnResize(e);
      SetTitleApplication();
    }


    private void SetTitleApplication()
    {
      // OnResize can run while InitializeComponent sets the form size, before m_application is
      // created.
      if (m_application == null) return;

      var sb = new StringBuilder(domApplicationVersion.BuildTitle(Strings.sPostComparer));

      // A side is shown only if its file still exists on disk; otherwise the empty-text resource
      // is shown instead.
      string firstFile = Strings.sEmpty;
      if (m_application.Comparison.First != null && File.Exists(m_application.Comparison.First.File.FullName))
      {
        firstFile = m_application.Comparison.First.File.FullName;
      }

      string secondFile = Strings.sEmpty;
      if (m_application.Comparison.Second != null && File.Exists(m_application.Comparison.Second.File.FullName))
      {
        secondFile = m_application.Comparison.Second.File.FullName;
      }

      bool IsFirstOptionFileDirty = IsOptionFileDirty(m_application.Comparison.First);
      bool IsSecondOptionFileDirty = IsOptionFileDirty(m_application.Comparison.Second);
      var s1 = IsFirstOptionFileDirty ? "*" : string.Empty;
      var s2 = IsOptionFileDirty(m_application.Comparison.Second) ? "*" : string.Empty;

      // Produces "<title> [<left>* - <right>]", with "*" after each file whose changes are
      // unsaved.
      sb.AppendFormat(" [{0}{1} - {2}{3}]", firstFile, s1, secondFile, s2);
      var title = sb.ToString();

      // Shortening is tried only when the measured title is wider than 73% of the form. For
      // example, 800 px in a 1000 px form gives 0.8, so the pattern is tried. The pattern expects
      // two rooted paths; for each it keeps the root and the first two folders and the last two
      // segments, and puts "..." between them.
      if ((TextRenderer.MeasureText(title, Font).Width / Convert.ToSingle(Width)) > 0.73 && Regex.IsMatch(title, @"^(.*\w+:|\\)(\\[^\\]+\\[^\\]+\\).*(\\[^\\]+\\[^\\]+).*(.*\w+:|\\)(\\[^\\]+\\[^\\]+\\).*(\\[^\\]+\\[^\\]+)$"))
      {
        title = Regex.Replace(title, @"^(.*\w+:|\\)(\\[^\\]+\\[^\\]+\\).*(\\[^\\]+\\[^\\]+).*(.*\w+:|\\)(\\[^\\]+\\[^\\]+\\).*(\\[^\\]+\\[^\\]+)$", "$1$2...$3$4$5...$6");
      }

      Text = title;

      // Redraw the title bars.
      if (m_optFileView != null)
      {
        // The same dirty flags drive the marker shown on each side's title bar in the comparison
        // control.
        m_optFileView.ComparisonControl.Control1.OptionFileNodeChanged = IsFirstOptionFileDirty ;
        m_optFileView.ComparisonControl.Control2.OptionFileNodeChanged = IsSecondOptionFileDirty;
      }
    }

    /// <summary>
    /// Check if the file is dirty.
    /// </summary>
    protected bool IsOptionFileDirty(domOptfile a_optfile)
    {
      // A missing file counts as clean, so a side with nothing loaded never triggers a save
      // prompt.
      return a_optfile != null && a_optfile.IsDirty;
    }

    /// <summary>
    /// Handles the HandleCreated event.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      // Command-line file arguments are opened once the window handle exists, and only if the
      // active document is the comparison view.
      var document = m_toolWindowsManager.ActiveDocument as guiComparisonOptFileView;
      if (document != null)
      {
        document.OpenDocumentList(uCommandLineParser.Inst.Arguments, null);
      }
    }

    public void m_menuItemGoToLine_Click(object sender, EventArgs args)
    {
      if (m_toolWindowsManager.ActiveDocument != null)
      {
        m_toolWindowsManager.ActiveDocument.GoToLine();
      }
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
      return base.ProcessKeyPreview(ref m);
    }

    private void FindHandler(object a_sender, EventArgs a_args)
    {
      // The flag is read by the search toolbar controller during Update, which shows the bar;
      // focus can only move once the bar is shown.
      Settings.Default.DisplaySearchToolbar = true;
      m_documentController.Update();
      m_searchToolBar.Focus();
    }

    private void InitialiseSearchToolBar()
    {
      m_searchToolBar = new uicSearchToolBar();
      // Closing the bar clears the flag and updates the controllers so the bar is hidden again.
      m_searchToolBar.Closed += (sender, args) =>
        {
          Settings.Default.DisplaySearchToolbar = false;
          m_documentController.Update();
        };
      m_searchToolBar.StartSearch += FindNextHandler;
      m_searchToolBar.CancelSearch += CancelSearchHandler;
    }

    private void CancelSearchHandler(object a_sender, EventArgs a_args)
    {
      m_toolWindowsManager.CancelSearch();
    }

    private void FindNextHandler(object a_sender, EventArgs a_args)
    {
      // Find Next with nothing typed behaves like Find: it shows and focuses the toolbar instead
      // of searching.
      if (string.IsNullOrEmpty(m_searchToolBar.Text))
      {
        Settings.Default.DisplaySearchToolbar = true;
        m_documentController.Update();
        m_searchToolBar.Focus();
      }
      else
      {
        FindText();
      }
    }

    private void FindText()
    {
      // Searching needs an active document; with none, the request is ignored.
      if (m_toolWindowsManager.ActiveDocument == null)
        return;

      m_toolWindowsManager.Find(m_searchToolBar.Text, m_searchToolBar.SearchSettings);
    }

    private void m_menuItemColors_Click(object a_sender, EventArgs a_args)
    {
      if (m_colorSettingsDialog != null)
      {
        m_colorSettingsDialog.ShowDialog();
      }
    }

    private void OnComparisonCreated(INotification a_notification)
    {
      // The comparison object is wrapped in a view through CreateDocument(domComparisonOptFile)
      // and added to the dock panel.
      this.OpenDocumentForElement<domComparisonOptFile>(m_application.Comparison,
        obj => CreateDocument(obj));
    }

    /// <summary>
    /// Returns null without creating anything when the element is not of type E. Otherwise the
    /// creator's window, cast to guiComparerDocumentBase, is handed to AddDocument.
    /// </summary>
    private guiComparerDocumentBase OpenDocumentForElement<E>(object a_element, DocumentWindowCreator<E> a_creator) where E : class
    {
      var element = a_element as E;
      if (element == null) return null;

      return m_toolWindowsManager.AddDocument(GetDocument(element, a_creator));
    }

    private guiComparerDocumentBase GetDocument<E>(E a_obj, DocumentWindowCreator<E> a_creator) where E : class
    {
      // A creator result that is not a guiComparerDocumentBase becomes null here.
      return a_creator(a_obj) as guiComparerDocumentBase;
    }

    private void ElementEdit(object sender, uicParameterizedEventArgs<IAcceptor<IComparisonTupleVisitor>> args)
    {
      // Opens a detail document for the edited comparison tuple, then fills it through the
      // updater. Nothing is filled when no document could be created.
      var document = this.OpenDocumentForElement<IAcceptor<IComparisonTupleVisitor>>(args.Element, obj => CreateDocument(obj));
      if (document != null)
      {
        document.Accept((IComparisonDocumentVisitor)m_documentUpdater);
      }
    }

    private guiDocumentWindow CreateDocument(domComparisonOptFile a_obj)
    {
      // Each call replaces m_optFileView, so later title and colour updates affect only this
      // newest view.
      m_optFileView = new guiComparisonOptFileView(a_obj, m_application);
      m_optFileView.ElementEdit += ElementEdit;
      m_optFileView.LeftFileChanged += LeftFileChanged;
      m_optFileView.RightFileChanged += RightFileChanged;
      m_optFileView.Recompare += CompareHandler;
      m_optFileView.CopyList += CopyElementListHandler;
      m_optFileView.RemoveElementList += RemoveElementListHandler;

      // Registered so the view receives application notifications the same way the form does.
      m_application.NotificationManager.Register(m_optFileView);

      return m_optFileView;
    }

    private void UndoHandler(object sender, EventArgs e)
    {
      // After an undo, each side's dirty flag comes from its controller, which checks whether that
      // file is still changed. The flags are set before the documents are refreshed.
      m_application.ModificationManager.Undo();
      m_application.Comparison.First.IsDirty = m_controllerOptionFile1.IsChangedOnUndo();
      m_application.Comparison.Second.IsDirty = m_controllerOptionFile2.IsChangedOnUndo();
      m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);
    }

    private void RedoHandler(object sender, EventArgs e)
    {
      // Redo only re-runs the command and refreshes; dirty flags are not recomputed here.
      m_application.ModificationManager.Redo();
      m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);
    }

    private void m_toolStripButtonUndo_DropDownOpening(object sender, System.EventArgs e)
    {
      // The drop-down is rebuilt every time it opens, one entry per command Id, so it always
      // matches the manager's current undo history.
      m_toolItemUndo.DropDownItems.Clear();
      foreach (var mc in m_application.ModificationManager.UndoSequence)
      {
        m_toolItemUndo.DropDownItems.Add(mc.Id);
      }
    }

    private void m_toolStripButtonRedo_DropDownOpening(object sender, System.EventArgs e)
    {
      m_toolItemRedo.DropDownItems.Clear();
      foreach (var mc in m_application.ModificationManager.RedoSequence)
      {
        m_toolItemRedo.DropDownItems.Add(mc.Id);
      }
    }

    private void toolStripButtonUndoRedo_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      var sButton = sender as ToolStripSplitButton;
      // Picking entry n clicks the split button n+1 times. For example, the third entry (index 2)
      // performs three undos or redos. The same handler serves both buttons because it acts on the
      // sender.
      int nIndex = sButton.DropDownItems.IndexOf(e.ClickedItem);

      for (int i = 0; i <= nIndex; i++)
      {
        sButton.PerformButtonClick();
      }
    }

    private void CopyElementListHandler(guiComparerDocumentBase sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> e)
    {
      var leftTrees = new List<IMergeHandler>();
      leftTrees.AddRange(e.Element);
      if (leftTrees.Count > 0)
      {
        // Copies go to the side opposite the first selected item: a left item targets the second
        // file, a right item the first file.
        m_application.Optfile = leftTrees[0].IsLeft ? m_application.Comparison.Second : m_application.Comparison.First;
        // A single item copies itself directly without checking IsMergeAvailable.
        if (leftTrees.Count == 1)
        {
          leftTrees[0].CopyElement();
        }
        else
        {
          var optfileElements = new List<domNamedElement<IOptfileVisitor>>();

          foreach (var item in leftTrees)
          {
            // In a multi-selection, items that cannot be merged are skipped.
            if (!item.IsMergeAvailable) continue;

            // Node list items are collected so they can be pasted together in a single clipboard
            // paste; other handlers copy themselves one by one.
            if (item is guiComparerNodeListItem)
            {
              optfileElements.Add((item as guiComparerNodeListItem).PropertyObject.WrappedObject as domNamedElement<IOptfileVisitor>);
            }
            else
            {
              item.CopyElement();
            }
          }

          if (optfileElements.Count > 0)
          {
            // The paste wizard prepares the collected elements for the target file; the paste runs
            // as a modification command only when the wizard returns a non-empty clipboard.
            var ct = guiPasteWizard.Paste(m_application.Optfile, null, domFactory<domClipboardFactory>.Instance.CreateClipboard(optfileElements));
            if (ct != null && ct.Format != eClipboardFormat.Empty)
            {
              Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ClipboardPaste, m_application.Optfile, ct);
            }
          }
        }
        // Documents are refreshed once, after all copies.
        m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);
      }
    }

    private void RemoveElementListHandler(guiComparerDocumentBase sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> e)
    {
      var leftTrees = new List<IMergeHandler>();
      leftTrees.AddRange(e.Element);
      // Removal happens on the same side as the first item, unlike copying. The list must contain
      // at least one item.
      m_application.Optfile = leftTrees[0].IsLeft ? m_application.Comparison.First : m_application.Comparison.Second;
      foreach (var item in leftTrees)
      {
        item.RemoveElement();
      }
      m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);
    }

    private void RightFileChanged(object sender, uicParameterizedEventArgs<string> e)
    {
      // Setting Canceled tells the view to keep its old file when the user cancels the save
      // prompt; otherwise the new path goes into the address box.
      e.Canceled = !CheckForModifiedFiles();
      if (!e.Canceled)
      {
        m_selectFileTextBox2.Text = e.Element;
      }
    }

    private void LeftFileChanged(object sender, uicParameterizedEventArgs<string> e)
    {
      e.Canceled = !CheckForModifiedFiles();
      if (!e.Canceled)
      {
        m_selectFileTextBox1.Text = e.Element;
      }
    }

    private guiComparerDocumentBase CreateDocument(IAcceptor<IComparisonTupleVisitor> a_obj)
    {
      // The factory picks the document type for the tuple and may return null; in that case no
      // events are wired and nothing is registered.
      var document = guiComparisonDocumentFactory.Instance.CreateDocument(a_obj, m_application);
      if (document != null)
      {
        document.SearchFinished += SearchFinishedHandler;
        document.SearchStarted += SearchStartedHandler;
        document.CopyList += CopyElementListHandler;
        document.RemoveElementList += RemoveElementListHandler;

        m_application.NotificationManager.Register(document);
      }

      return document;
    }

    private void SearchFinishedHandler(object sender, uicParameterizedEventArgs<eSearchResultType> e)
    {
      m_searchToolBar.SearchInProgress = false;
      // A successful search moves focus back to the document and records the search text as the
      // previous value.
      if (e.Element == eSearchResultType.Successful)
      {
        if (m_toolWindowsManager.ActiveDocument != null)
        {
          m_toolWindowsManager.ActiveDocument.Focus();
        }

        m_searchToolBar.UpdatePreviousValue();
      }
      else
      {
        // Only a failed search shows the balloon and keeps the toolbar displayed; any other
        // non-successful result just returns focus to the toolbar.
        if (e.Element == eSearchResultType.Failed)
        {
          m_searchToolBar.ShowBaloon();
          Settings.Default.DisplaySearchToolbar = true;
        }

        m_searchToolBar.Focus();
      }
    }

    private void SearchStartedHandler(object sender, EventArgs args)
    {
      m_searchToolBar.SearchInProgress = true;
    }

    private void OnUpdateComparison(INotification a_notification)
    {
      // - Update the address board
      m_selectFileTextBox1.Text = m_application.Comparison.FirstFileName;
      // The compared paths move to the top of their recent lists.
      CreateRecentItem(m_application.Comparison.FirstFileName, Settings.Default.RecentFilesFirst);
      m_selectFileTextBox2.Text = m_application.Comparison.SecondFileName;
      CreateRecentItem(m_application.Comparison.SecondFileName, Settings.Default.RecentFilesSecond);

      // - Update the documents and their controllers
      this.m_toolWindowsManager.UpdateDocuments(m_documentUpdater, m_application);
      m_documentController.Update((guiDocumentWindow)m_toolWindowsManager.ActiveDocument);
      // Both controllers take the freshly loaded files as their clean state.
      m_controllerOptionFile1.OptfileUpdated();
      m_controllerOptionFile2.OptfileUpdated();
      SetTitleApplication();
    }

    void OnGuiBackColorsChanged(INotification a_notification)
    {
      // Requires the comparison view to exist.
      m_optFileView.ComparisonControl.Control1.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
      m_optFileView.ComparisonControl.Control2.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;

      foreach (var doc in m_toolWindowsManager.Documents.Values)
      {
        // Only text-based views recolour their own controls; other documents are left unchanged.
        if (doc is guiComparisonTextBasedView)
        {
          (doc as guiComparisonTextBasedView).UpdateControlsBackColor();
        }
      }
    }

    private void FillRecentMenu(ToolStripItemCollection a_parentList, StringCollection a_settingCollection, EventHandler a_eventClickHandler)
    {
      a_parentList.Clear();

      foreach (string sCommand in a_settingCollection)
      {
        // Entries whose file no longer exists are hidden from the menu but stay in the saved list.
        if (File.Exists(sCommand))
        {
          a_parentList.Add(sCommand, null, a_eventClickHandler);
        }
      }
    }

    private void CreateRecentItem(string a_itemValue, StringCollection a_settingsCollection)
    {
      // Moves an existing entry to the front instead of adding it twice, and keeps at most 10
      // entries. For example, adding a new path to a full list of 10 gives 11, and RemoveAt(10)
      // drops the oldest.
      if (a_settingsCollection.Contains(a_itemValue))
        a_settingsCollection.Remove(a_itemValue);

      a_settingsCollection.Insert(0, a_itemValue);
      if (a_settingsCollection.Count > 10)
        a_settingsCollection.RemoveAt(10);
    }

    private void RecentFileHandler(ToolStripItemCollection a_parentList, StringCollection a_settingCollection, EventHandler a_clickHandler)
    {
      FillRecentMenu(a_parentList, a_settingCollection, a_clickHandler);
      // The menu opens at the mouse pointer, converted to client coordinates.
      m_recentFileContextMenu.Show(this, PointToClient(MousePosition));
    }

    private bool CheckPassword(string a_s_optfileName)
    {
      try
      {
        // Loads a separate copy of the file just to read its protection settings.
        var optfileReader = new domOptfileReaderUniversal(null);
        var optfile = optfileReader.Load(a_s_optfileName);
        // A password prompt appears only when the file is protected and has a non-empty password.
        // Unprotected files pass at once, and a dialog closed without OK ends with false.
        if (optfile.Protection.Protected && !string.IsNullOrEmpty(optfile.Protection.Password))
        {
          using (var enterPasswordDlg = new uicCheckPasswordDlg())
          {
            enterPasswordDlg.ValidPassword = optfile.Protection.Password;
            if (enterPasswordDlg.ShowDialog(this) == DialogResult.OK)
            {
              // Marks the loaded copy so its password is not asked for again.
              optfile.Protection.NeedCheckPassword = false;
              return true;
            }
          }
        }
        else
        {
          return true;
        }
      }
      catch (ApplicationException ex)
      {
        ShowError(ex.Message);
      }
      return false;
    }

    private string OpenFile(string a_fileName)
    {
      // The dialog starts at the current file when it still exists.
      if (File.Exists(a_fileName))
      {
        m_openFileDialog.FileName = a_fileName;
      }
      if (m_openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Check the new file is valid - if not restore the
        // actual filename in the address board for this view.
        if (!AuxChecksBeforeOpened(m_openFileDialog.FileName)) return a_fileName;

        return m_openFileDialog.FileName;
      }
      return a_fileName;
    }

    private void SelectFirstFileHandler(object sender, EventArgs e)
    {
      string fileName = OpenFile(m_selectFileTextBox1.Text.ToString());
      // Nothing happens when the path is unchanged. Otherwise, setting Text clears the documents
      // before Compare runs.
      if (m_selectFileTextBox1.Text == fileName) return;

      m_selectFileTextBox1.Text = fileName;
      Compare();
    }

    private void SelectSecondFileHandler(object sender, EventArgs e)
    {
      string fileName = OpenFile(m_selectFileTextBox2.Text.ToString());
      if (m_selectFileTextBox2.Text == fileName) return;

      m_selectFileTextBox2.Text = fileName;
      Compare();
    }

    private bool AuxChecksBeforeOpened(string a_sFileName)
    {
      // Order matters: the save prompt only appears for an existing file, and the password check,
      // which loads the file, runs last.
      if (!File.Exists(a_sFileName)) return false;
      if (!CheckForModifiedFiles()) return false;
      if (!CheckPassword(a_sFileName)) return false;

      return true;
    }

    private void selectFileTextBox1_RecentFileClick(object sender, EventArgs e)
    {
      RecentFileHandler(m_recentFileContextMenu.Items, Settings.Default.RecentFilesFirst,
        (a_sender, arg) =>
          {
            // For a menu item, ToString returns its Text, which here is the recent path.
            if (!AuxChecksBeforeOpened(a_sender.ToString())) return;

            m_selectFileTextBox1.Text = a_sender.ToString();
            Compare();
          });
    }

    private void selectFileTextBox2_RecentFileClick(object sender, EventArgs e)
    {
      RecentFileHandler(m_recentFileContextMenu.Items, Settings.Default.RecentFilesSecond,
        (a_sender, arg) =>
          {
            if (!AuxChecksBeforeOpened(a_sender.ToString())) return;

            m_selectFileTextBox2.Text = a_sender.ToString();
            Compare();
          });
    }

    private bool CheckForModifiedFiles()
    {
      // With no unsaved changes on either side, the method returns true without showing a dialog.
      if (!IsOptionFileDirty(m_application.Comparison.First) &&
          !IsOptionFileDirty(m_application.Comparison.Second))
        return true;

      // Each checkbox is pre-ticked only for a side with unsaved changes.
      var dialog = new guiSaveModifiedFilesDialogue
      {
        FileCheckBox1 = { Text = m_application.Comparison.FirstFileName, Checked = IsOptionFileDirty(m_application.Comparison.First) },
        FileCheckBox2 = { Text = m_application.Comparison.SecondFileName, Checked = IsOptionFileDirty(m_application.Comparison.Second) },
      };

      // A side with no file loaded cannot be selected.
      dialog.FileCheckBox1.Enabled = m_application.Comparison.First != null;
      dialog.FileCheckBox2.Enabled = m_application.Comparison.Second != null;

      DialogResult result = dialog.ShowDialog(this);
      if (result == DialogResult.Yes)
      {
        if (dialog.FileCheckBox1.Checked)
        {
          SaveLeftFile();
        }
        if (dialog.FileCheckBox2.Checked)
        {
          SaveRightFile();
        }
      }
      else if (result == DialogResult.No)
      {
        // Reset the dirty flags as we don't want to keep the changes
        m_controllerOptionFile1.OptfileUpdated();
        m_controllerOptionFile2.OptfileUpdated();
      }

      // Only Cancel stops the caller; Yes and No both let it continue.
      return result != DialogResult.Cancel;
    }

    /// <summary>
    /// Handles the Closing event.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      // Closing is cancelled when the user cancels the save prompt; settings, including the recent
      // lists, are saved only when the window really closes.
      if (!CheckForModifiedFiles())
      {
        e.Cancel = true;
        return;
      }

      Settings.Default.Save();
      base.OnClosing(e);
    }

    #region INotificationListener Members

    domNotificationHandlerList INotificationListner.Handlers
    {
      // Exposes the handlers from the constructor so the notification manager can dispatch to this
      // form.
      get { return m_handlers; }
    }

    #endregion

    private void SwapFilesHandler(object sender, EventArgs e)
    {
      if (m_application.Comparison == null) return;

      // Swaps by comparing with the right path first and the left path second; the address boxes
      // are rewritten later from the comparison.
      Compare(m_selectFileTextBox2.Text, m_selectFileTextBox1.Text);
    }

    private void m_selectFileTextBox1_Validating(object sender, CancelEventArgs e)
    {
    }

    private void m_selectFileTextBox2_Validating(object sender, CancelEventArgs e)
    {
    }

    #region Methods

    #region Development Tools

    /// <summary>
    /// create and initialize the Tool Window Manager.
    /// </summary>
    private guiComparerToolWindowsManager CreateToolWindowsManager()
    {
      var obj = new guiComparerToolWindowsManager();
      // The dock panel must be set before Clear so that clearing acts on the form's panel.
      obj.DockPanel = m_dockPanel;
      obj.Clear();
      SetToolWindowsManagerEventHandlers(obj);
      return obj;
    }

    /// <summary>
    /// Subscribe to the handlers.
    /// </summary>
    private void SetToolWindowsManagerEventHandlers(guiComparerToolWindowsManager a_obj)
    {
      // Opening or switching documents updates the menu, toolbar and search controllers for the
      // new document.
      a_obj.DocumentOpened += (sender, args) =>
        m_documentController.Update(args.Element);

      a_obj.ActiveDocumentChanged += (sender, args) =>
        m_documentController.Update(args.Element);

      // Context menu handlers are attached when a page is created and detached when it closes, so
      // a closed page keeps no references to the form.
      a_obj.DocumentPageCreated += (sender, args) =>
        this.SetDocumentPageHandlers(args.Element);

      a_obj.DocumentPageClosed += (sender, args) =>
        this.ResetDocumentPageHandlers(args.Element);

      // Invoke runs the controller update synchronously on the form's UI thread, whichever thread
      // raises UpdateStarted.
      a_obj.UpdateStarted += (sender, args) => this.Invoke(new ThreadStart(() => m_documentController.Update(m_toolWindowsManager.ActiveDocument)));

      a_obj.UpdateProgress += (sender, args) => m_progressBar.Value = args.Element;

      a_obj.UpdateCompleted += (sender, args) =>
          {
            // At the end of an update, the progress bar is reset to zero and the controllers are
            // updated again for the active document.
            m_progressBar.Value = 0;
            m_documentController.Update(m_toolWindowsManager.ActiveDocument);
            // A refilled tree has new file nodes; their "*" markers are set again.
            SetTitleApplication();
          };
    }



    /// <summary>
    /// Subscribe to the document page handlers.
    /// </summary>
    private void SetDocumentPageHandlers(guiDocumentPage a_page)
    {
      if (a_page == null) return;
      a_page.MenuItemCloseThis += CloseActiveWindowHandler;
      a_page.MenuItemCloseAll += CloseAllWindowsHandler;
      a_page.MenuItemCloseAllButThis += CloseAllButActiveHandler;
      a_page.MenuItemOpenNewWindow += OpenNewWindowHandler;
    }

    /// <summary>
    /// Remove the document page handlers.
    /// </summary>
    private void ResetDocumentPageHandlers(guiDocumentPage a_page)
    {
      if (a_page == null) return;
      a_page.MenuItemCloseThis -= CloseActiveWindowHandler;
      a_page.MenuItemCloseAll -= CloseAllWindowsHandler;
      a_page.MenuItemCloseAllButThis -= CloseAllButActiveHandler;
      a_page.MenuItemOpenNewWindow -= OpenNewWindowHandler;
    }
    #endregion Development Tools

    #region MenuItem event handlers

    /// <summary>
    /// Hanlder for MenuItem OpenNewWindow event.
    /// </summary>
    private void OpenNewWindowHandler(object a_sender, EventArgs a_args)
    {
      // Passing null adds an empty document window.
      m_toolWindowsManager.AddDocument(null);
    }

    /// <summary>
    /// Hanlder for MenuItem CloseAllWindows event.
    /// </summary>
    private void CloseAllWindowsHandler(object sender, EventArgs e)
    {
      // Both the windows and the controllers are reset, so no menu state is left from closed
      // documents.
      m_toolWindowsManager.Clear();
      m_documentController.Clear();
    }

    /// <summary>
    /// Hanlder for MenuItem CloseAllButActiveWindow event.
    /// </summary>
    private void CloseAllButActiveHandler(object sender, EventArgs e)
    {
      // Every page except the active one is closed.
      m_toolWindowsManager.CloseAllDocumentPages(m_toolWindowsManager.ActiveDocumentPage);
    }

    /// <summary>
    /// Hanlder for MenuItem CloseActiveWindow event.
    /// </summary>
    private void CloseActiveWindowHandler(object sender, EventArgs e)
    {
      m_toolWindowsManager.CloseActiveDocumentPage();
    }

    /// <summary>
    /// Hanlder for MenuItem ResetLayout event.
    /// </summary>
    private void ResetLayoutHandler(object a_sender, EventArgs a_args)
    {
      m_toolWindowsManager.ResetLayout();
    }

    #endregion MenuItem event handlers

    #region File Menu Click Handlers

    /// <summary>
    /// Handler for the 'Compare comparison files' ToolStripButton event
    /// and the m_menuItemRecompare event.
    /// </summary>
    private void CompareHandler(object sender, EventArgs e)
    {
      // Serves the compare button, the recompare menu item, the address boxes' ExecuteAction and
      // the view's Recompare event.
      Compare();
    }

    private void AddRecentMenuItems(ToolStripItemCollection a_itemCollection, StringCollection a_settingCollection, EventHandler a_eventClickHandler)
    {
      // Rebuilt each time the menu opens; unlike FillRecentMenu, existing folders are listed too.
      a_itemCollection.Clear();
      ToolStripMenuItem menuItem;
      foreach (string sCommand in a_settingCollection)
      {
        if (File.Exists(sCommand) || Directory.Exists(sCommand))
        {
          menuItem = new ToolStripMenuItem(sCommand);
          menuItem.Click += a_eventClickHandler;
          a_itemCollection.Add(menuItem);
        }
      }
    }

    /// <summary>
    /// Handler for the File menu DropDownOpened event.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "File I/O code.")]
    private void m_menuItemFile_DropDownOpened(object sender, EventArgs e)
    {
      AddRecentMenuItems(recentLeftToolStripMenuItem.DropDownItems,
        Settings.Default.RecentFilesFirst,
        RecentFileLeft);
      AddRecentMenuItems(recentRightToolStripMenuItem.DropDownItems,
       Settings.Default.RecentFilesSecond,
       RecentFileRight);
    }

    /// <summary>
    /// Handler for LeftRecent event.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Just showing a warning.")]
    private void RecentFileLeft(object sender, EventArgs e)
    {
      // The menu item's Text is the stored path; the checks run before anything changes.
      string leftSessionFile = (sender as ToolStripMenuItem).Text;
      if (!AuxChecksBeforeOpened(leftSessionFile)) return;

      // The chosen path moves to the top of the left list right away.
      CreateRecentItem(leftSessionFile, Settings.Default.RecentFilesFirst);

      m_selectFileTextBox1.Text = sender.ToString();
      Compare();
    }

    /// <summary>
    /// Handler for RecentRightFile event.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Just showing a warning.")]
    private void RecentFileRight(object sender, EventArgs e)
    {
      string rightSessionFile = (sender as ToolStripMenuItem).Text;
      if (!AuxChecksBeforeOpened(rightSessionFile)) return;

      CreateRecentItem(rightSessionFile, Settings.Default.RecentFilesSecond);

      m_selectFileTextBox2.Text = sender.ToString();
      Compare();
    }

    private void openLeftFileHandler(object sender, System.EventArgs e)
    {
      // The toolbar button and the menu item share the address box's file-selection path.
      SelectFirstFileHandler(null, System.EventArgs.Empty);
    }

    private void OpenRightFileHandler(object sender, System.EventArgs e)
    {
      SelectSecondFileHandler(null, System.EventArgs.Empty);
    }

    /// <summary>
    /// Handler for SaveAsLeftFile event.
    /// </summary>
    private void SaveAsLeftFile()
    {
      if (m_application.Comparison.First == null) return;

      SaveAsOptfile(m_application.Comparison.First, m_selectFileTextBox1);
    }

    /// <summary>
    /// Handler for SaveAsRightFile event.
    /// </summary>
    private void SaveAsRightFile()
    {
      if (m_application.Comparison.Second == null) return;

      SaveAsOptfile(m_application.Comparison.Second, m_selectFileTextBox2);
    }

    private void SaveAsOptfile(domOptfile a_optfile, uicSelectFileTextBox a_ctrl)
    {
      // The dialog suggests the last option file folder and the file's Name with ".pmoptz"; if
      // that folder is missing, the dialog opens with its defaults.
      string folderName = guiSettings.LastOptfileFolder;

      var saveFileDialog = new SaveFileDialog();
      if (Directory.Exists(folderName))
      {
        saveFileDialog.InitialDirectory = folderName;
        string fileName = string.Concat(a_optfile.Name, ".pmoptz");
        saveFileDialog.FileName = Path.Combine(folderName, fileName);
      }

      if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

      // The box shows the new path before saving, so the recompare below loads the saved copy.
      a_ctrl.Text = saveFileDialog.FileName;

      // Saving runs as a modification command with the chosen path and the file; Compare then
      // reloads both sides.
      Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager,
        eModificationCommand.ComparerOptfileSave, saveFileDialog.FileName, a_optfile);

      Compare();
    }

    /// <summary>
    /// Handler for MenuItemSaveFirstFile event.
    /// </summary>
    private void SaveLeftFile()
    {
      if (m_application.Comparison.First == null) return;
      // Saving is skipped when the file has no unsaved changes; Save As, by contrast, always
      // writes.
      if (!m_application.Comparison.First.IsDirty) return;

      SaveOptfile(m_application.Comparison.First);
    }

    /// <summary>
    /// Handler for MenuItemSaveSecondFile event.
    /// </summary>
    private void SaveRightFile()
    {
      if (m_application.Comparison.Second == null) return;
      if (!m_application.Comparison.Second.IsDirty) return;

      SaveOptfile(m_application.Comparison.Second);
    }

    /// <summary>
    /// Save modification Optfile.
    /// </summary>
    private void SaveOptfile(domOptfile a_optfile)
    {
      // Writes back to the file's current path through the same save command as Save As.
      Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager,
        eModificationCommand.ComparerOptfileSave, a_optfile.File.FullName, a_optfile);
    }

    #endregion


    /// <summary>
    ///  the handler SelectAllToolStripMenuItem click event 
    /// </summary>
    private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Select All and Copy only affect script views; for any other active document they do
      // nothing.
      if (m_toolWindowsManager.ActiveDocument is guiComparisonScriptView)
      {
        (m_toolWindowsManager.ActiveDocument as guiComparisonScriptView).SelectAll();
      }
    }

    /// <summary>
    /// the handler CopyToolStripMenuItem click event 
    /// </summary>
    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (m_toolWindowsManager.ActiveDocument is guiComparisonScriptView)
      {
        (m_toolWindowsManager.ActiveDocument as guiComparisonScriptView).CopyTextToClipBoard();
      }
    }

    private void m_menuItemResetLayout_Click(object sender, EventArgs e)
    {
      m_toolWindowsManager.ResetLayout();
    }

    private void toolbarButtonLoadLeft_DropDownOpening(object sender, EventArgs e)
    {
      AddRecentMenuItems(toolbarButtonLoadLeft.DropDownItems,
        Settings.Default.RecentFilesFirst,
        RecentFileLeft);
    }

    private void toolbarButtonLoadRight_DropDownOpening(object sender, EventArgs e)
    {
      AddRecentMenuItems(toolbarButtonLoadRight.DropDownItems,
       Settings.Default.RecentFilesSecond,
       RecentFileRight);
    }

    private void toolStripButtonCancel_Click(object sender, EventArgs e)
    {
      // Asks the tool window manager to stop a running document update.
      m_toolWindowsManager.CancelUpdate();
    }

    private void TextChangedHandler(object sender, EventArgs e)
    {
      // Any change to either path clears the documents, so results for the old files are not shown
      // next to the new path.
      m_toolWindowsManager.ClearDocuments();
    }

    private void AboutHandler(object sender, EventArgs e)
    {
      using (var aboutDlg = new guiAboutDialog(this.Icon, Resources.AboutScreen))
      {
        aboutDlg.ShowDialog();
      }
    }

    #endregion Methods

    /// <summary>
    /// Empty arguments fall back to the address boxes, so the plain call compares the displayed
    /// paths. It returns early when the user cancels the save prompt.
    /// </summary>
    private void Compare(string a_first = "", string a_second = "")
    {
      if (!CheckForModifiedFiles()) return;

      if (string.IsNullOrEmpty(a_first))
        a_first = m_selectFileTextBox1.Text;

      if (string.IsNullOrEmpty(a_second))
        a_second = m_selectFileTextBox2.Text;

      // Comparing runs as a modification command; the results arrive later through the
      // notification handlers.
      Dom.Application.domModificationManagerEx.ExecuteCommand(m_application.ModificationManager,
        eModificationCommand.ComparerUpdate, a_first, a_second);
    }


    protected override void Dispose(bool disposing)
    {
      // components owns the context menu and any other container-created parts, so they are
      // disposed along with the form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiComparerMainForm));
      this.m_toolStripContainer = new System.Windows.Forms.ToolStripContainer();
      this.panel2 = new System.Windows.Forms.Panel();
      this.m_dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.m_mainToolBar = new System.Windows.Forms.ToolStrip();
      this.m_menuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
      this.toolbarButtonLoadLeft = new System.Windows.Forms.ToolStripSplitButton();
      this.toolbarButtonLoadRight = new System.Windows.Forms.ToolStripSplitButton();
      this.toolbarButtonSaveLeft = new System.Windows.Forms.ToolStripButton();
      this.toolbarButtonSaveRight = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.toolbarButtonCompare = new System.Windows.Forms.ToolStripButton();
      this.m_toolItemUndo = new System.Windows.Forms.ToolStripSplitButton();
      this.m_toolItemRedo = new System.Windows.Forms.ToolStripSplitButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolbarButtonSwapFiles = new System.Windows.Forms.ToolStripButton();
      this.m_mainMenu = new System.Windows.Forms.MenuStrip();
      this.m_menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
      this.openLeftFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openRightFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSaveLeft = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSaveRight = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSaveAsLeft = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSaveAsRight = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.recentLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.recentRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemRecompare = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSwapFiles = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemFind = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemFindNext = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemGoToLine = new System.Windows.Forms.ToolStripMenuItem(Strings.sGoTo);
      this.m_menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemColors = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemCreateWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemCloseActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemCloseAllWindows = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemCloseAllButActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.m_menuItemResetLayout = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.m_menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.m_statusBar = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_progressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.toolStripButtonCancel = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.m_recentFileContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.m_selectFileTextBox1 = new Veltelio.Postprocessor.Controls.GeneralControls.uicSelectFileTextBox();
      this.m_selectFileTextBox2 = new Veltelio.Postprocessor.Controls.GeneralControls.uicSelectFileTextBox();
      this.m_toolStripContainer.ContentPanel.SuspendLayout();
      this.m_toolStripContainer.TopToolStripPanel.SuspendLayout();
      this.m_toolStripContainer.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.m_mainToolBar.SuspendLayout();
      this.m_mainMenu.SuspendLayout();
      this.m_statusBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_toolStripContainer
      // 
      // 
      // m_toolStripContainer.ContentPanel
      // 
      this.m_toolStripContainer.ContentPanel.Controls.Add(this.panel2);
      this.m_toolStripContainer.ContentPanel.Controls.Add(this.panel1);
      this.m_toolStripContainer.ContentPanel.Size = new System.Drawing.Size(700, 334);
      this.m_toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_toolStripContainer.Location = new System.Drawing.Point(0, 24);
      this.m_toolStripContainer.Name = "m_toolStripContainer";
      this.m_toolStripContainer.Size = new System.Drawing.Size(700, 359);
      this.m_toolStripContainer.TabIndex = 1;
      this.m_toolStripContainer.Text = "toolStripContainer1";
      // 
      // m_toolStripContainer.TopToolStripPanel
      // 
      this.m_toolStripContainer.TopToolStripPanel.Controls.Add(this.m_mainToolBar);
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.panel2.Controls.Add(this.m_dockPanel);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 23);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(700, 311);
      this.panel2.TabIndex = 3;
      // 
      // m_dockPanel
      // 
      this.m_dockPanel.ActiveAutoHideContent = null;
      this.m_dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_dockPanel.DockBottomPortion = 150D;
      this.m_dockPanel.DockLeftPortion = 200D;
      this.m_dockPanel.DockRightPortion = 200D;
      this.m_dockPanel.DockTopPortion = 150D;
      this.m_dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
      this.m_dockPanel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      this.m_dockPanel.Location = new System.Drawing.Point(0, 0);
      this.m_dockPanel.Name = "m_dockPanel";
      this.m_dockPanel.RightToLeftLayout = true;
      this.m_dockPanel.Size = new System.Drawing.Size(700, 311);
      this.m_dockPanel.TabIndex = 1;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.tableLayoutPanel1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(700, 23);
      this.panel1.TabIndex = 2;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.Controls.Add(this.m_selectFileTextBox1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_selectFileTextBox2, 1, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(700, 23);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // m_mainToolBar
      // 
      this.m_mainToolBar.Dock = System.Windows.Forms.DockStyle.None;
      this.m_mainToolBar.ImageScalingSize = new System.Drawing.Size(18, 18);
      this.m_mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarButtonLoadLeft,
            this.toolbarButtonLoadRight,
            new System.Windows.Forms.ToolStripSeparator(),
            this.toolbarButtonSaveLeft,
            this.toolbarButtonSaveRight,
            this.toolStripSeparator3,
            this.toolbarButtonCompare,
            this.toolStripSeparator1,
            this.toolbarButtonSwapFiles,
            new System.Windows.Forms.ToolStripSeparator(),
            this.m_toolItemUndo,
            this.m_toolItemRedo});
      this.m_mainToolBar.Location = new System.Drawing.Point(3, 0);
      this.m_mainToolBar.Name = "m_mainToolBar";
      this.m_mainToolBar.Size = new System.Drawing.Size(196, 25);
      this.m_mainToolBar.TabIndex = 0;
      // 
      // m_menuItemUndo
      // 
      this.m_menuItemUndo.Enabled = false;
      this.m_menuItemUndo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Undo;
      this.m_menuItemUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemUndo.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.m_menuItemUndo.MergeIndex = 0;
      this.m_menuItemUndo.Name = "m_menuItemUndo";
      this.m_menuItemUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
      this.m_menuItemUndo.Size = new System.Drawing.Size(202, 22);
      this.m_menuItemUndo.Text = "Undo";
      this.m_menuItemUndo.Click += this.UndoHandler;
      // 
      // m_menuItemRedo
      // 
      this.m_menuItemRedo.Enabled = false;
      this.m_menuItemRedo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Redo;
      this.m_menuItemRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemRedo.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.m_menuItemRedo.MergeIndex = 1;
      this.m_menuItemRedo.Name = "m_menuItemRedo";
      this.m_menuItemRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
      this.m_menuItemRedo.Size = new System.Drawing.Size(202, 22);
      this.m_menuItemRedo.Text = "Redo";
      this.m_menuItemRedo.Click += this.RedoHandler;
      // 
      // toolbarButtonLoadLeft
      // 
      this.toolbarButtonLoadLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonLoadLeft.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileOpen1;
      this.toolbarButtonLoadLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonLoadLeft.Name = "toolbarButtonLoadLeft";
      this.toolbarButtonLoadLeft.Size = new System.Drawing.Size(34, 22);
      this.toolbarButtonLoadLeft.Text = "sOpenLeftFile";
      this.toolbarButtonLoadLeft.ButtonClick += new System.EventHandler(this.openLeftFileHandler);
      this.toolbarButtonLoadLeft.DropDownOpening += new System.EventHandler(this.toolbarButtonLoadLeft_DropDownOpening);
      // 
      // toolbarButtonLoadRight
      // 
      this.toolbarButtonLoadRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonLoadRight.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileOpen2;
      this.toolbarButtonLoadRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonLoadRight.Name = "toolbarButtonLoadRight";
      this.toolbarButtonLoadRight.Size = new System.Drawing.Size(34, 22);
      this.toolbarButtonLoadRight.Text = "sOpenRightFile";
      this.toolbarButtonLoadRight.ButtonClick += new System.EventHandler(this.OpenRightFileHandler);
      this.toolbarButtonLoadRight.DropDownOpening += new System.EventHandler(this.toolbarButtonLoadRight_DropDownOpening);
      // 
      // toolbarButtonSaveLeft
      // 
      this.toolbarButtonSaveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonSaveLeft.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileSave1;
      this.toolbarButtonSaveLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonSaveLeft.Name = "toolbarButtonSaveLeft";
      this.toolbarButtonSaveLeft.Size = new System.Drawing.Size(34, 22);
      this.toolbarButtonSaveLeft.Text = "sSaveLeftFile";
      this.toolbarButtonSaveLeft.Click += (sender, args) => this.SaveLeftFile();
      // 
      // toolbarButtonSaveRight
      // 
      this.toolbarButtonSaveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonSaveRight.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileSave2;
      this.toolbarButtonSaveRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonSaveRight.Name = "toolbarButtonSaveRight";
      this.toolbarButtonSaveRight.Size = new System.Drawing.Size(34, 22);
      this.toolbarButtonSaveRight.Text = "sSaveRightFile";
      this.toolbarButtonSaveRight.Click += (sender, args) => this.SaveRightFile();
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // toolbarButtonCompare
      // 
      this.toolbarButtonCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonCompare.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.Compare;
      this.toolbarButtonCompare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonCompare.Name = "toolbarButtonCompare";
      this.toolbarButtonCompare.Size = new System.Drawing.Size(23, 22);
      this.toolbarButtonCompare.Text = "sCompare";
      this.toolbarButtonCompare.Click += this.CompareHandler;
      // 
      // m_toolItemUndo
      // 
      this.m_toolItemUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_toolItemUndo.Enabled = false;
      this.m_toolItemUndo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Undo;
      this.m_toolItemUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_toolItemUndo.Name = "m_toolItemUndo";
      this.m_toolItemUndo.Size = new System.Drawing.Size(32, 22);
      this.m_toolItemUndo.Text = "Undo";
      this.m_toolItemUndo.ButtonClick += new System.EventHandler(this.UndoHandler);
      this.m_toolItemUndo.DropDownOpening += new System.EventHandler(this.m_toolStripButtonUndo_DropDownOpening);
      this.m_toolItemUndo.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripButtonUndoRedo_DropDownItemClicked);
      // 
      // m_toolItemRedo
      // 
      this.m_toolItemRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_toolItemRedo.Enabled = false;
      this.m_toolItemRedo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Redo;
      this.m_toolItemRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_toolItemRedo.Name = "m_toolItemRedo";
      this.m_toolItemRedo.Size = new System.Drawing.Size(32, 22);
      this.m_toolItemRedo.Text = "Redo";
      this.m_toolItemRedo.ButtonClick += new System.EventHandler(this.RedoHandler);
      this.m_toolItemRedo.DropDownOpening += new System.EventHandler(this.m_toolStripButtonRedo_DropDownOpening);
      this.m_toolItemRedo.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripButtonUndoRedo_DropDownItemClicked);

      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolbarButtonSwapFiles
      // 
      this.toolbarButtonSwapFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarButtonSwapFiles.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.SwapFiles;
      this.toolbarButtonSwapFiles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolbarButtonSwapFiles.Name = "toolbarButtonSwapFiles";
      this.toolbarButtonSwapFiles.Size = new System.Drawing.Size(23, 22);
      this.toolbarButtonSwapFiles.Text = "sSwapFiles";
      this.toolbarButtonSwapFiles.Click += this.SwapFilesHandler;
      // 
      // m_mainMenu
      // 
      this.m_mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemFile,
            this.m_menuItemEdit,
            this.m_menuItemTools,
            this.m_menuItemWindow,
            this.m_menuItemHelp});
      this.m_mainMenu.Location = new System.Drawing.Point(0, 0);
      this.m_mainMenu.Name = "m_mainMenu";
      this.m_mainMenu.Size = new System.Drawing.Size(700, 24);
      this.m_mainMenu.TabIndex = 0;
      this.m_mainMenu.Text = "menuStrip1";
      // 
      // m_menuItemFile
      // 
      this.m_menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLeftFileToolStripMenuItem,
            this.openRightFileToolStripMenuItem,
            this.m_menuItemSaveLeft,
            this.m_menuItemSaveRight,
            this.m_menuItemSaveAsLeft,
            this.m_menuItemSaveAsRight,
            this.toolStripMenuItem1,
            this.recentLeftToolStripMenuItem,
            this.recentRightToolStripMenuItem,
            this.toolStripMenuItem2,
            this.m_menuItemRecompare,
            this.m_menuItemSwapFiles,
            this.m_menuItemSeparator2,
            this.m_menuItemExit});
      this.m_menuItemFile.Name = "m_menuItemFile";
      this.m_menuItemFile.Size = new System.Drawing.Size(35, 20);
      this.m_menuItemFile.Text = "s71256009";
      this.m_menuItemFile.DropDownOpened += new System.EventHandler(this.m_menuItemFile_DropDownOpened);
      // 
      // openLeftFileToolStripMenuItem
      // 
      this.openLeftFileToolStripMenuItem.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileOpen1;
      this.openLeftFileToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.openLeftFileToolStripMenuItem.Name = "openLeftFileToolStripMenuItem";
      this.openLeftFileToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
      this.openLeftFileToolStripMenuItem.Text = "sOpenLeftFile";
      this.openLeftFileToolStripMenuItem.Click += new System.EventHandler(this.openLeftFileHandler);
      // 
      // openRightFileToolStripMenuItem
      // 
      this.openRightFileToolStripMenuItem.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileOpen2;
      this.openRightFileToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.openRightFileToolStripMenuItem.Name = "openRightFileToolStripMenuItem";
      this.openRightFileToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
      this.openRightFileToolStripMenuItem.Text = "sOpenRightFile";
      this.openRightFileToolStripMenuItem.Click += new System.EventHandler(this.OpenRightFileHandler);
      // 
      // m_menuItemSaveLeft
      // 
      this.m_menuItemSaveLeft.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileSave1;
      this.m_menuItemSaveLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemSaveLeft.Name = "saveLeftFileToolStripMenuItem";
      this.m_menuItemSaveLeft.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemSaveLeft.Text = "sSaveLeftFile";
      this.m_menuItemSaveLeft.Click += (sender, args) => this.SaveLeftFile();
      // 
      // m_menuItemSaveRight
      // 
      this.m_menuItemSaveRight.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.OptFileSave2;
      this.m_menuItemSaveRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemSaveRight.Name = "saveRightFileToolStripMenuItem";
      this.m_menuItemSaveRight.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemSaveRight.Text = "sSaveRightFile";
      this.m_menuItemSaveRight.Click += (sender, args) => this.SaveRightFile();
      // 
      // m_menuItemSaveAsLeft
      // 
      this.m_menuItemSaveAsLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemSaveAsLeft.Name = "m_menuItemSaveAsLeft";
      this.m_menuItemSaveAsLeft.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemSaveAsLeft.Text = "sSaveAsLeftFile";
      this.m_menuItemSaveAsLeft.Click += (sender, args) => this.SaveAsLeftFile();
      // 
      // m_menuItemSaveAsRight
      // 
      this.m_menuItemSaveAsRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemSaveAsRight.Name = "m_menuItemSaveAsRight";
      this.m_menuItemSaveAsRight.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemSaveAsRight.Text = "sSaveAsRightFile";
      this.m_menuItemSaveAsRight.Click += (sender, args) => this.SaveAsRightFile();
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
      // 
      // recentLeftToolStripMenuItem
      // 
      this.recentLeftToolStripMenuItem.Name = "recentLeftToolStripMenuItem";
      this.recentLeftToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
      this.recentLeftToolStripMenuItem.Text = "sRecentLeft";
      // 
      // recentRightToolStripMenuItem
      // 
      this.recentRightToolStripMenuItem.Name = "recentRightToolStripMenuItem";
      this.recentRightToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
      this.recentRightToolStripMenuItem.Text = "sRecentRight";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(174, 6);
      // 
      // m_menuItemRecompare
      // 
      this.m_menuItemRecompare.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.Compare;
      this.m_menuItemRecompare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemRecompare.Name = "m_menuItemRecompare";
      this.m_menuItemRecompare.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.m_menuItemRecompare.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemRecompare.Text = "sCompare";
      this.m_menuItemRecompare.Click += new System.EventHandler(this.CompareHandler);
      // 
      // m_menuItemSwapFiles
      // 
      this.m_menuItemSwapFiles.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.SwapFiles;
      this.m_menuItemSwapFiles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemSwapFiles.Name = "m_menuItemSwapFiles";
      this.m_menuItemSwapFiles.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
      this.m_menuItemSwapFiles.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemSwapFiles.Text = "sSwapFiles";
      this.m_menuItemSwapFiles.Click += new System.EventHandler(this.SwapFilesHandler);
      // 
      // m_menuItemSeparator2
      // 
      this.m_menuItemSeparator2.Name = "m_menuItemSeparator2";
      this.m_menuItemSeparator2.Size = new System.Drawing.Size(174, 6);
      // 
      // m_menuItemExit
      // 
      this.m_menuItemExit.Name = "m_menuItemExit";
      this.m_menuItemExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
      this.m_menuItemExit.Size = new System.Drawing.Size(177, 22);
      this.m_menuItemExit.Text = "s71256010";
      this.m_menuItemExit.Click += (s, a) => Close();
      // 
      // m_menuItemEdit
      // 
      this.m_menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemUndo,
            this.m_menuItemRedo,
            new System.Windows.Forms.ToolStripSeparator(),
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripMenuItem3,
            this.m_menuItemFind,
            this.m_menuItemFindNext,
            this.toolStripSeparator4,
            this.m_menuItemGoToLine});
      this.m_menuItemEdit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
      this.m_menuItemEdit.MergeIndex = 1;
      this.m_menuItemEdit.Name = "m_menuItemEdit";
      this.m_menuItemEdit.Size = new System.Drawing.Size(37, 20);
      this.m_menuItemEdit.Text = "s71256019";
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Enabled = false;
      this.copyToolStripMenuItem.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.imgCopy;
      this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.copyToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
      this.copyToolStripMenuItem.Text = "sCopy";
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // selectAllToolStripMenuItem
      // 
      this.selectAllToolStripMenuItem.Enabled = false;
      this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
      this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
      this.selectAllToolStripMenuItem.Text = "sSelectAll";
      this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
      // 
      // m_menuItemGoToLine
      // 
      this.m_menuItemGoToLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
      this.m_menuItemGoToLine.ShowShortcutKeys = true;
      this.m_menuItemGoToLine.Click += new System.EventHandler(this.m_menuItemGoToLine_Click);
      this.m_menuItemGoToLine.Name = "menuItemGoToLine";
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(164, 6);
      // 
      // m_menuItemFind
      // 
      this.m_menuItemFind.Enabled = false;
      this.m_menuItemFind.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.imgFind;
      this.m_menuItemFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemFind.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.m_menuItemFind.MergeIndex = 4;
      this.m_menuItemFind.Name = "m_menuItemFind";
      this.m_menuItemFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
      this.m_menuItemFind.Size = new System.Drawing.Size(167, 22);
      this.m_menuItemFind.Text = "s71256023";
      this.m_menuItemFind.Click += new System.EventHandler(this.FindHandler);
      // 
      // m_menuItemFindNext
      // 
      this.m_menuItemFindNext.Enabled = false;
      this.m_menuItemFindNext.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.m_menuItemFindNext.MergeIndex = 5;
      this.m_menuItemFindNext.Name = "m_menuItemFindNext";
      this.m_menuItemFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
      this.m_menuItemFindNext.Size = new System.Drawing.Size(167, 22);
      this.m_menuItemFindNext.Text = "sFindNext";
      this.m_menuItemFindNext.Click += new System.EventHandler(this.FindNextHandler);
      // 
      // m_menuItemTools
      // 
      this.m_menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemSettings,
            this.m_menuItemColors});
      this.m_menuItemTools.Name = "m_menuItemTools";
      this.m_menuItemTools.Size = new System.Drawing.Size(44, 20);
      this.m_menuItemTools.Text = "sTools";
      this.m_menuItemTools.Visible = true;
      // 
      // m_menuItemSettings
      // 
      this.m_menuItemSettings.Name = "m_menuItemSettings";
      this.m_menuItemSettings.Size = new System.Drawing.Size(207, 22);
      this.m_menuItemSettings.Text = "s71256070";
      this.m_menuItemSettings.Visible = false;
      // 
      // m_menuItemColors
      // 
      this.m_menuItemColors.Name = "m_menuItemColors";
      this.m_menuItemColors.Size = new System.Drawing.Size(207, 22);
      this.m_menuItemColors.Text = "sPostComparerColours";
      this.m_menuItemColors.Visible = true;
      this.m_menuItemColors.Click += new System.EventHandler(this.m_menuItemColors_Click);
      // 
      // m_menuItemWindow
      // 
      this.m_menuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemCreateWindow,
            this.m_menuItemSeparator3,
            this.m_menuItemCloseActiveWindow,
            this.m_menuItemCloseAllWindows,
            this.m_menuItemCloseAllButActiveWindow,
            this.m_menuItemSeparator4,
            this.m_menuItemResetLayout});
      this.m_menuItemWindow.Name = "m_menuItemWindow";
      this.m_menuItemWindow.Size = new System.Drawing.Size(57, 20);
      this.m_menuItemWindow.Text = "s71256021";
      // 
      // m_menuItemCreateWindow
      // 
      this.m_menuItemCreateWindow.Name = "m_menuItemCreateWindow";
      this.m_menuItemCreateWindow.Size = new System.Drawing.Size(192, 22);
      this.m_menuItemCreateWindow.Text = "sCreateEmptyWindow";
      this.m_menuItemCreateWindow.Click += new System.EventHandler(this.OpenNewWindowHandler);
      // 
      // m_menuItemSeparator3
      // 
      this.m_menuItemSeparator3.Name = "m_menuItemSeparator3";
      this.m_menuItemSeparator3.Size = new System.Drawing.Size(189, 6);
      // 
      // m_menuItemCloseActiveWindow
      // 
      this.m_menuItemCloseActiveWindow.Name = "m_menuItemCloseActiveWindow";
      this.m_menuItemCloseActiveWindow.Size = new System.Drawing.Size(192, 22);
      this.m_menuItemCloseActiveWindow.Text = "sCloseActive";
      this.m_menuItemCloseActiveWindow.Click += new System.EventHandler(this.CloseActiveWindowHandler);
      // 
      // m_menuItemCloseAllWindows
      // 
      this.m_menuItemCloseAllWindows.Name = "m_menuItemCloseAllWindows";
      this.m_menuItemCloseAllWindows.Size = new System.Drawing.Size(192, 22);
      this.m_menuItemCloseAllWindows.Text = "sCloseAll";
      this.m_menuItemCloseAllWindows.Click += new System.EventHandler(this.CloseAllWindowsHandler);
      // 
      // m_menuItemCloseAllButActiveWindow
      // 
      this.m_menuItemCloseAllButActiveWindow.Name = "m_menuItemCloseAllButActiveWindow";
      this.m_menuItemCloseAllButActiveWindow.Size = new System.Drawing.Size(192, 22);
      this.m_menuItemCloseAllButActiveWindow.Text = "sCloseAllButActive";
      this.m_menuItemCloseAllButActiveWindow.Click += new System.EventHandler(this.CloseAllButActiveHandler);
      // 
      // m_menuItemSeparator4
      // 
      this.m_menuItemSeparator4.Name = "m_menuItemSeparator4";
      this.m_menuItemSeparator4.Size = new System.Drawing.Size(189, 6);
      // 
      // m_menuItemResetLayout
      // 
      this.m_menuItemResetLayout.Name = "m_menuItemResetLayout";
      this.m_menuItemResetLayout.Size = new System.Drawing.Size(192, 22);
      this.m_menuItemResetLayout.Text = "sResetLayout";
      this.m_menuItemResetLayout.Click += new System.EventHandler(this.m_menuItemResetLayout_Click);
      // 
      // m_menuItemHelp
      // 
      this.m_menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemAbout});
      this.m_menuItemHelp.Name = "m_menuItemHelp";
      this.m_menuItemHelp.Size = new System.Drawing.Size(40, 20);
      this.m_menuItemHelp.Text = "s71256014";
      // 
      // m_menuItemAbout
      // 
      this.m_menuItemAbout.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.About;
      this.m_menuItemAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_menuItemAbout.Name = "m_menuItemAbout";
      this.m_menuItemAbout.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.m_menuItemAbout.Size = new System.Drawing.Size(253, 22);
      this.m_menuItemAbout.Text = string.Format(Strings.s71256071, "Autodesk");
      this.m_menuItemAbout.Click += this.AboutHandler;
      // 
      // m_statusBar
      // 
      this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.m_progressBar,
            this.toolStripButtonCancel,
            this.toolStripStatusLabel4});
      this.m_statusBar.Location = new System.Drawing.Point(0, 383);
      this.m_statusBar.Name = "m_statusBar";
      this.m_statusBar.Size = new System.Drawing.Size(700, 26);
      this.m_statusBar.TabIndex = 0;
      this.m_statusBar.Text = "statusStrip1";
      // 
      // toolStripStatusLabel3
      // 
      this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
      this.toolStripStatusLabel3.Size = new System.Drawing.Size(475, 21);
      this.toolStripStatusLabel3.Spring = true;
      // 
      // m_progressBar
      // 
      this.m_progressBar.AutoSize = false;
      this.m_progressBar.Name = "m_progressBar";
      this.m_progressBar.Size = new System.Drawing.Size(200, 20);
      this.m_progressBar.Visible = false;
      // 
      // toolStripButtonCancel
      // 
      this.toolStripButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCancel.Image = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.Stop;
      this.toolStripButtonCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripButtonCancel.Name = "toolStripButtonCancel";
      this.toolStripButtonCancel.ShowDropDownArrow = false;
      this.toolStripButtonCancel.Size = new System.Drawing.Size(20, 24);
      this.toolStripButtonCancel.Text = "sCancel";
      this.toolStripButtonCancel.ToolTipText = "Cancel";
      this.toolStripButtonCancel.Visible = false;
      this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
      // 
      // toolStripStatusLabel4
      // 
      this.toolStripStatusLabel4.AutoSize = false;
      this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
      this.toolStripStatusLabel4.Size = new System.Drawing.Size(120, 21);
      // 
      // m_openFileDialog
      // 
      this.m_openFileDialog.AutoUpgradeEnabled = true;
      this.m_openFileDialog.Filter = "Option Files|*.pmopt;*.pmoptz|All Files|*.*";
      this.m_openFileDialog.FilterIndex = 0;
      // 
      // m_recentFileContextMenu
      // 
      this.m_recentFileContextMenu.Name = "m_recentFileContextMenu";
      this.m_recentFileContextMenu.Size = new System.Drawing.Size(61, 4);
      // 
      // m_selectFileTextBox1
      // 
      this.m_selectFileTextBox1.AllowDrop = true;
      this.m_selectFileTextBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
      this.m_selectFileTextBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
      this.m_selectFileTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_selectFileTextBox1.Location = new System.Drawing.Point(3, 3);
      this.m_selectFileTextBox1.Name = "m_selectFileTextBox1";
      this.m_selectFileTextBox1.ReadOnly = true;
      this.m_selectFileTextBox1.RecentFileButtonEnabled = true;
      this.m_selectFileTextBox1.SelectFileButtonEnabled = true;
      this.m_selectFileTextBox1.Size = new System.Drawing.Size(344, 20);
      this.m_selectFileTextBox1.TabIndex = 0;
      this.m_selectFileTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.m_selectFileTextBox1_Validating);
      this.m_selectFileTextBox1.ExecuteAction += this.CompareHandler;
      this.m_selectFileTextBox1.TextChanged += this.TextChangedHandler;
      this.m_selectFileTextBox1.SelectFileClick += new System.EventHandler(this.SelectFirstFileHandler);
      this.m_selectFileTextBox1.RecentFileClick += new System.EventHandler(this.selectFileTextBox1_RecentFileClick);
      // 
      // m_selectFileTextBox2
      // 
      this.m_selectFileTextBox2.AllowDrop = true;
      this.m_selectFileTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_selectFileTextBox2.Location = new System.Drawing.Point(353, 3);
      this.m_selectFileTextBox2.Name = "m_selectFileTextBox2";
      this.m_selectFileTextBox2.ReadOnly = true;
      this.m_selectFileTextBox2.RecentFileButtonEnabled = true;
      this.m_selectFileTextBox2.SelectFileButtonEnabled = true;
      this.m_selectFileTextBox2.Size = new System.Drawing.Size(344, 20);
      this.m_selectFileTextBox2.TabIndex = 1;
      this.m_selectFileTextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.m_selectFileTextBox2_Validating);
      this.m_selectFileTextBox2.ExecuteAction += this.CompareHandler;
      this.m_selectFileTextBox2.TextChanged += this.TextChangedHandler;
      this.m_selectFileTextBox2.SelectFileClick += new System.EventHandler(this.SelectSecondFileHandler);
      this.m_selectFileTextBox2.RecentFileClick += new System.EventHandler(this.selectFileTextBox2_RecentFileClick);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
      // 
      // guiComparerMainForm
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(700, 409);
      this.Controls.Add(this.m_toolStripContainer);
      this.Controls.Add(this.m_mainMenu);
      this.Controls.Add(this.m_statusBar);
      this.DoubleBuffered = true;
      this.Icon = global::Veltelio.Postprocessor.UI.ComparerGui.Properties.Resources.Comparer;
      this.IsMdiContainer = false;
      this.KeyPreview = true;
      this.MainMenuStrip = this.m_mainMenu;
      this.Name = "guiComparerMainForm";
      this.Text = Strings.sPostComparer;
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.m_toolStripContainer.ContentPanel.ResumeLayout(false);
      this.m_toolStripContainer.TopToolStripPanel.ResumeLayout(false);
      this.m_toolStripContainer.TopToolStripPanel.PerformLayout();
      this.m_toolStripContainer.ResumeLayout(false);
      this.m_toolStripContainer.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.m_mainToolBar.ResumeLayout(false);
      this.m_mainToolBar.PerformLayout();
      this.m_mainMenu.ResumeLayout(false);
      this.m_mainMenu.PerformLayout();
      this.m_statusBar.ResumeLayout(false);
      this.m_statusBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Container that InitializeComponent creates and passes to the recent-file context menu; it is
    /// disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemUndo;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemRedo;
    private System.Windows.Forms.ToolStripContainer m_toolStripContainer;
    private System.Windows.Forms.MenuStrip m_mainMenu;
    private System.Windows.Forms.ToolStrip m_mainToolBar;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemFile;
    private System.Windows.Forms.ToolStripButton toolbarButtonCompare;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemHelp;
    private System.Windows.Forms.ToolStripSplitButton m_toolItemUndo;
    private System.Windows.Forms.ToolStripSplitButton m_toolItemRedo;
    private System.Windows.Forms.StatusStrip m_statusBar;
    private WeifenLuo.WinFormsUI.Docking.DockPanel m_dockPanel;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemExit;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemWindow;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemCreateWindow;
    private System.Windows.Forms.ToolStripSeparator m_menuItemSeparator3;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseActiveWindow;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseAllWindows;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseAllButActiveWindow;
    private System.Windows.Forms.ToolStripSeparator m_menuItemSeparator4;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemResetLayout;
    private System.Windows.Forms.ToolStripSeparator m_menuItemSeparator2;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemAbout;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemRecompare;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSwapFiles;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemTools;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSettings;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemColors;
    private System.Windows.Forms.OpenFileDialog m_openFileDialog;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Veltelio.Postprocessor.Controls.GeneralControls.uicSelectFileTextBox m_selectFileTextBox1;
    private Veltelio.Postprocessor.Controls.GeneralControls.uicSelectFileTextBox m_selectFileTextBox2;
    private System.Windows.Forms.ContextMenuStrip m_recentFileContextMenu;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemEdit;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemFind;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemFindNext;
    private System.Windows.Forms.ToolStripMenuItem openLeftFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openRightFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveLeft;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveRight;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveAsLeft;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveAsRight;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem recentRightToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recentLeftToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemGoToLine;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripSplitButton toolbarButtonLoadLeft;
    private System.Windows.Forms.ToolStripSplitButton toolbarButtonLoadRight;
    private System.Windows.Forms.ToolStripButton toolbarButtonSaveLeft;
    private System.Windows.Forms.ToolStripButton toolbarButtonSaveRight;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton toolbarButtonSwapFiles;
    /// <summary>
    /// Hidden by default; UpdateProgress sets its value during a document update, and
    /// UpdateCompleted resets it to zero.
    /// </summary>
    private System.Windows.Forms.ToolStripProgressBar m_progressBar;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
    private System.Windows.Forms.ToolStripDropDownButton toolStripButtonCancel;
  }
}
