using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Base of the block list documents (command, structure, table): a uicBlockListView filled from
  /// Items, whose edits (drops, pastes, inserted and edited items, context menu settings) all go
  /// through the modification manager, so they can be undone; the view refills when the list
  /// notifies a change.
  /// </summary>
  public abstract class guiBlockListViewBase : guiDocumentWindow, ISelectedPositionContainer
  {
    #region Fields

    protected uicBlockListView m_blockListView;
    private guiBlockItemTextEditor m_editingEditor;
    private ILinkable m_linkSource;
    private bool m_bLinkPositive;

    #endregion

    #region Events

    public event guiOnSelectedPositionChanged OnSelectedPositionChanged;

    /// <summary>
    /// An element to open (the parameter initialised, the format of an item).
    /// </summary>
    public event ParameterizedEventHandler<object> OpenDocument;

    /// <summary>
    /// An object whose references are to be found (null: the view's document).
    /// </summary>
    public event ParameterizedEventHandler<object> FindReferences;

    /// <summary>
    /// An object to show in the item properties window, or in the item reference properties
    /// window.
    /// </summary>
    public event ParameterizedEventHandler<object> ShowItemProperties;
    public event ParameterizedEventHandler<object> ShowItemReferenceProperties;

    #endregion

    public guiBlockListViewBase(object a_document)
      : base(a_document)
    {
      m_blockListView = new uicBlockListView();
      m_blockListView.Dock = DockStyle.Fill;
      m_blockListView.BlockListVisitor.PreAddCell = PreAddCell;
      m_blockListView.CellGotFocus += (sender, args) => OnCellGotFocus();
      Grid l_grid = m_blockListView.Grid;
      l_grid.AllowDrop = true;
      l_grid.DragEnter += (sender, args) => DefineDropEffect(args);
      l_grid.DragOver += (sender, args) => DefineDropEffect(args);
      l_grid.DragDrop += (sender, args) => DropHandler(args);
      Controls.Add(m_blockListView);
      BlockNotesController.Default.Executed += NotesHandler;
      InitializeContextMenu();
      InitializeContextMenuHandlers();
    }

    #region Properties

    /// <summary>
    /// The block list shown.
    /// </summary>
    public abstract IBlockAggregator Items { get; }

    public uicBlockListView BlockListView
    {
      get { return m_blockListView; }
    }

    public IBlockItem ActiveBlockItem
    {
      get { return m_blockListView.ActiveBlockItem; }
    }

    /// <summary>
    /// The active item; setting it activates the cell of that item.
    /// </summary>
    public override object DocumentSelection
    {
      get { return ActiveBlockItem; }
      set
      {
        Position l_position = FindItemPosition(value);
        if (!l_position.IsEmpty())
        {
          m_blockListView.SetSelection(new Range(l_position, l_position));
        }
      }
    }

    protected new virtual guiContextMenuOfColumnList ContextMenu
    {
      get { return null; }
    }

    /// <summary>
    /// Where an insert goes: before the active item, at the end of the active row, or at the end of
    /// the list.
    /// </summary>
    protected IBlockItemLocation ActiveLocation
    {
      get { return GetLocation(m_blockListView.Grid.Selection.ActivePosition); }
    }

    #endregion

    #region Filling

    public void FillBlockList()
    {
      EndEditCell();
      m_blockListView.Clear();
      m_blockListView.Fill(Items);
    }

    /// <summary>
    /// Ends the running edit of a text cell, keeping what was typed.
    /// </summary>
    public void EndEditCell()
    {
      if (m_editingEditor != null && m_editingEditor.IsEditing)
      {
        m_editingEditor.EndEdit(false);
      }
      m_editingEditor = null;
    }

    /// <summary>
    /// Makes the cell of the item anew.
    /// </summary>
    public void UpdateItem(domBlockItemBase a_item)
    {
      Position l_position = FindItemPosition(a_item);
      if (!l_position.IsEmpty())
      {
        m_blockListView.UpdateCell(l_position, a_item);
      }
    }

    /// <summary>
    /// Text cells edit through guiBlockItemTextEditor, which writes the typed text to the model.
    /// </summary>
    private void PreAddCell(ItemCell a_cell)
    {
      domBlockItemText l_text = a_cell.Tag as domBlockItemText;
      if (l_text != null && a_cell.Editor != null)
      {
        a_cell.Editor = new guiBlockItemTextEditor(this, l_text);
      }
    }

    private Position FindItemPosition(object a_item)
    {
      Grid l_grid = m_blockListView.Grid;
      if (a_item != null)
      {
        for (int l_row = l_grid.FixedRows; l_row < l_grid.RowsCount; l_row++)
        {
          for (int l_column = l_grid.FixedColumns; l_column < l_grid.ColumnsCount; l_column++)
          {
            ItemCell l_cell = l_grid[l_row, l_column] as ItemCell;
            if (l_cell != null && l_cell.Tag == a_item)
            {
              return new Position(l_row, l_column);
            }
          }
        }
      }
      return Position.Empty;
    }

    /// <summary>
    /// The location of a grid position in Items: the item of the cell, else the end of the row's
    /// block, else the end of the list.
    /// </summary>
    protected IBlockItemLocation GetLocation(Position a_position)
    {
      Grid l_grid = m_blockListView.Grid;
      domBlockItemList l_row = null;
      if (!a_position.IsEmpty() && a_position.Row >= l_grid.FixedRows && a_position.Row < l_grid.RowsCount)
      {
        l_row = l_grid.Rows[a_position.Row].Tag as domBlockItemList;
      }
      if (l_row == null)
      {
        return Items.CreateLocation(Items.Count, Items.Count);
      }
      ItemCell l_cell = l_grid[a_position.Row, a_position.Column] as ItemCell;
      IBlockItem l_item = l_cell == null ? null : l_cell.Tag as IBlockItem;
      int l_column = l_item != null && l_row.IndexOf(l_item) >= 0 ? l_row.IndexOf(l_item) : l_row.Count;
      return Items.CreateLocation(l_row is domBlock ? l_row.Position : 0, l_column);
    }

    /// <summary>
    /// The selected items as a range of Items; empty when the selection holds no item.
    /// </summary>
    protected domBlockItemRange GetSelectedRange()
    {
      Grid l_grid = m_blockListView.Grid;
      IBlockItemLocation l_start = null;
      IBlockItemLocation l_end = null;
      foreach (Range l_range in l_grid.Selection.GetSelectionRegion().GetRanges())
      {
        for (int l_row = l_range.Start.Row; l_row <= l_range.End.Row; l_row++)
        {
          for (int l_column = l_range.Start.Column; l_column <= l_range.End.Column; l_column++)
          {
            ItemCell l_cell = l_grid[l_row, l_column] as ItemCell;
            if (l_cell != null && l_cell.Tag is IBlockItem)
            {
              IBlockItemLocation l_location = GetLocation(new Position(l_row, l_column));
              if (l_start == null || l_location.CompareTo(l_start) < 0)
              {
                l_start = l_location;
              }
              if (l_end == null || l_location.CompareTo(l_end) > 0)
              {
                l_end = l_location;
              }
            }
          }
        }
      }
      return l_start == null ? domBlockItemRange.Empty : Items.CreateRange(l_start, l_end);
    }

    /// <summary>
    /// The selected items (the active one when the selection holds none).
    /// </summary>
    protected List<object> GetSelectedItems()
    {
      List<object> l_items = new List<object>();
      domBlockItemRange l_range = GetSelectedRange();
      if (!l_range.IsEmpty)
      {
        l_items.AddRange(Items.GetItemsInRange(l_range));
      }
      else if (ActiveBlockItem != null)
      {
        l_items.Add(ActiveBlockItem);
      }
      return l_items;
    }

    #endregion

    #region Editing

    public void InsertItem(IBlockItem a_item)
    {
      InsertItemToLocation(a_item, ActiveLocation);
    }

    public void InsertBlockListToLocation(IBlockAggregator a_list, IBlockItemLocation a_location)
    {
      Modifier.ExecuteCommand(eModificationCommand.BlockListInsert, Items, a_list, a_location);
    }

    protected abstract IBlockItem CreateBlockItem(IAcceptor<IOptfileVisitor> a_acceptor);

    protected abstract void InsertItemToLocation(IBlockItem a_item, IBlockItemLocation a_location);

    /// <summary>
    /// Writes an edited text to its item (called when a text cell's edit ends).
    /// </summary>
    private void ChangeText(domBlockItemText a_item, string a_text)
    {
      if (a_text != a_item.Text)
      {
        Modifier.ExecuteCommand(eModificationCommand.BlockItemText, a_item, a_text);
      }
    }

    /// <summary>
    /// Copy for the dragged elements of the explorers (IDragDataSimple), none for anything else.
    /// </summary>
    protected virtual void DefineDropEffect(DragEventArgs args)
    {
      args.Effect = args.Data.GetDataPresent(typeof(IDragDataSimple)) ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void DropHandler(DragEventArgs args)
    {
      DefineDropEffect(args);
      if (args.Effect == DragDropEffects.None)
      {
        return;
      }
      IDragDataSimple l_data = args.Data.GetData(typeof(IDragDataSimple)) as IDragDataSimple;
      IAcceptor<IOptfileVisitor> l_element = l_data.DataObject as IAcceptor<IOptfileVisitor>;
      IBlockItem l_item = l_element == null ? null : CreateBlockItem(l_element);
      if (l_item != null)
      {
        Grid l_grid = m_blockListView.Grid;
        InsertItemToLocation(l_item, GetLocation(l_grid.PositionAtPoint(l_grid.PointToClient(new System.Drawing.Point(args.X, args.Y)))));
      }
    }

    #endregion

    #region Notifications

    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();
      // Block list commands and their undo replace the content of Items.
      Handlers.Add(eContext.BlockItemList, eAction.ReplaceItSelf, RefillHandler);
      Handlers.Add(eContext.Block, eAction.Replace, RefillHandler);
      Handlers.Add(eContext.BlockItem, eAction.Text, a_notification =>
      {
        domBlockItemText l_item = a_notification.Parameters[0] as domBlockItemText;
        if (l_item != null)
        {
          UpdateItem(l_item);
        }
      });
    }

    private void RefillHandler(INotification a_notification)
    {
      if (a_notification.Parameters[0] == Items)
      {
        FillBlockList();
      }
    }

    #endregion

    #region Selection

    private void OnCellGotFocus()
    {
      Position l_position = m_blockListView.ActivePosition;
      if (m_linkSource != null)
      {
        domBlockItemParameter l_target = ActiveBlockItem as domBlockItemParameter;
        ILinkable l_source = m_linkSource;
        m_linkSource = null;
        if (l_target != null && l_target != l_source)
        {
          Modifier.ExecuteCommand(eModificationCommand.LinkAdd, l_source,
            domFactory<domBlockListFactory>.Instance.CreateLink(m_bLinkPositive, l_target.Reference));
        }
      }
      if (OnSelectedPositionChanged != null)
      {
        OnSelectedPositionChanged(l_position.Row, l_position.Column);
      }
    }

    protected void OnFindAllReferences(object a_object)
    {
      Raise(FindReferences, a_object);
    }

    private void Raise(ParameterizedEventHandler<object> a_event, object a_object)
    {
      if (a_event != null)
      {
        a_event(this, new uicParameterizedEventArgs<object>(a_object));
      }
    }

    #endregion

    #region Context menu

    protected virtual void InitializeContextMenu()
    {
      m_blockListView.Grid.ContextMenuStrip = ContextMenu;
    }

    public virtual void InitializeContextMenuHandlers()
    {
    }

    protected void DeleteHandler(object sender, EventArgs args)
    {
      domBlockItemRange l_range = GetSelectedRange();
      if (!l_range.IsEmpty)
      {
        Modifier.ExecuteCommand(eModificationCommand.BlockListRemove, Items, l_range);
      }
    }

    protected void CutHandler(object sender, EventArgs args)
    {
      CopyHandler(sender, args);
      DeleteHandler(sender, args);
    }

    protected void CopyHandler(object sender, EventArgs args)
    {
      domBlockItemRange l_range = GetSelectedRange();
      if (!l_range.IsEmpty)
      {
        domClipboardFactory.Instance.CreateClipboard(m_application.Optfile.Guid, Items.CopyRange(l_range)).Save();
      }
    }

    protected void PasteHandler(object sender, EventArgs args)
    {
      domClipboard l_clipboard = guiPasteWizard.Paste(m_application.Optfile, Items,
        new domOptfileReaderUniversal(null).LoadClipboard());
      if (l_clipboard != null && l_clipboard.Format != eClipboardFormat.Empty)
      {
        IBlockItemLocation l_location = ActiveLocation;
        Modifier.ExecuteCommand(eModificationCommand.ClipboardPaste, m_application.Optfile, l_clipboard,
          Items, Items.CreateRange(l_location, l_location));
      }
    }

    protected void SelectAllHandler(object sender, EventArgs args)
    {
      Grid l_grid = m_blockListView.Grid;
      if (l_grid.RowsCount > l_grid.FixedRows && l_grid.ColumnsCount > l_grid.FixedColumns)
      {
        m_blockListView.SetSelection(new Range(l_grid.FixedRows, l_grid.FixedColumns, l_grid.RowsCount - 1, l_grid.ColumnsCount - 1));
      }
    }

    protected void GoToInitialisationHandler(object sender, EventArgs args)
    {
      domBlockItemParameter l_item = ActiveBlockItem as domBlockItemParameter;
      if (l_item != null)
      {
        Raise(OpenDocument, l_item.Reference);
      }
    }

    protected void OpenFormatHandler(object sender, EventArgs args)
    {
      domBlockItemParameter l_item = ActiveBlockItem as domBlockItemParameter;
      if (l_item != null && l_item.Reference != null && l_item.Reference.Format != null)
      {
        Raise(OpenDocument, l_item.Reference.Format);
      }
    }

    protected void ShowPropertiesHandler(object sender, EventArgs args)
    {
      Raise(ShowItemProperties, ActiveBlockItem);
    }

    protected void ShowRefPropertiesHandler(object sender, EventArgs args)
    {
      IBlockItem l_item = ActiveBlockItem;
      Raise(ShowItemReferenceProperties, l_item == null ? null : l_item.Reference);
    }

    protected virtual void FindAllReferencesHandler(object sender, EventArgs args)
    {
      IBlockItem l_item = ActiveBlockItem;
      OnFindAllReferences(l_item == null ? null : l_item.Reference);
    }

    protected void DependencyHandler(object sender, EventArgs args)
    {
      SetSelectedItemsValue<IBlockItemWithDependency>(eModificationCommand.BlockItemDependency, sender);
    }

    protected void OutputNextTimeHandler(object sender, EventArgs args)
    {
      SetSelectedItemsValue<domBlockItemParameter>(eModificationCommand.BlockItemOutputNext, sender);
    }

    protected void OutputToTapeHandler(object sender, EventArgs args)
    {
      SetSelectedItemsValue<domBlockItemBase>(eModificationCommand.BlockItemOutputToTape, sender);
    }

    protected void WorkplaneForOutputHandler(object sender, EventArgs args)
    {
      SetSelectedItemsValue<domBlockItemParameter>(eModificationCommand.BlockItemCoordinateSystem, sender);
    }

    /// <summary>
    /// Runs the setter command with the value of the menu entry (its Tag) on the selected items
    /// that have that setting.
    /// </summary>
    private void SetSelectedItemsValue<C>(eModificationCommand a_command, object a_menuEntry)
    {
      List<C> l_items = new List<C>();
      foreach (object l_item in GetSelectedItems())
      {
        if (l_item is C)
        {
          l_items.Add((C)l_item);
        }
      }
      if (l_items.Count > 0)
      {
        Modifier.ExecuteCommand(a_command, l_items, ((ToolStripItem)a_menuEntry).Tag);
      }
    }

    protected void CommentSelectionHandler(object sender, EventArgs args)
    {
      domBlockItemRange l_range = GetSelectedRange();
      if (!l_range.IsEmpty)
      {
        Modifier.ExecuteCommand(eModificationCommand.BlockListInsertComment, Items, l_range);
      }
    }

    /// <summary>
    /// The next parameter item activated becomes a positive link of the active item.
    /// </summary>
    protected void SetPositiveLinkModeHandler(object sender, EventArgs args)
    {
      m_linkSource = ActiveBlockItem as ILinkable;
      m_bLinkPositive = true;
    }

    protected void SetNegativeLinkModeHandler(object sender, EventArgs args)
    {
      m_linkSource = ActiveBlockItem as ILinkable;
      m_bLinkPositive = false;
    }

    /// <summary>
    /// Removes the links of the active item.
    /// </summary>
    protected void SetUnlinkModeHandler(object sender, EventArgs args)
    {
      ILinkable l_item = ActiveBlockItem as ILinkable;
      if (l_item != null && l_item.Links != null)
      {
        foreach (domLink l_link in new List<domLink>(l_item.Links.ByName.Values))
        {
          Modifier.ExecuteCommand(eModificationCommand.LinkRemove, l_item, l_link);
        }
      }
    }

    #endregion

    #region Notes

    /// <summary>
    /// A click on the notes cell of this view opens the notes (the description's HTML text);
    /// a changed text is written through the modification manager.
    /// </summary>
    private void NotesHandler(object sender, EventArgs args)
    {
      CellContext l_context = sender as CellContext;
      if (l_context == null || l_context.Grid != m_blockListView.Grid)
      {
        return;
      }
      domBlockDescription l_description = ((ItemCell)l_context.Cell).Tag as domBlockDescription;
      if (l_description == null)
      {
        return;
      }
      using (Form l_form = new Form())
      {
        TextBox l_text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = l_description.HtmlText };
        Button l_ok = new Button { Text = CommonResources.Properties.Strings.sOK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        l_form.Text = CommonResources.Properties.Strings.sNotes;
        l_form.Controls.Add(l_text);
        l_form.Controls.Add(l_ok);
        l_form.AcceptButton = l_ok;
        if (l_form.ShowDialog(this) == DialogResult.OK && l_text.Text != l_description.HtmlText)
        {
          Modifier.ExecuteCommand(eModificationCommand.DescriptionBlockHtml, l_description, l_text.Text);
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        BlockNotesController.Default.Executed -= NotesHandler;
      }
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Text editor of a text item's cell: the edited text goes to the item through the "block item
    /// text" command.
    /// </summary>
    private class guiBlockItemTextEditor : Controls.SourceGrid.Cells.Editors.TextBox
    {
      private guiBlockListViewBase m_view;
      private domBlockItemText m_item;

      public guiBlockItemTextEditor(guiBlockListViewBase a_view, domBlockItemText a_item)
        : base(typeof(string))
      {
        m_view = a_view;
        m_item = a_item;
      }

      protected override void SetEditValue(Control a_control, object a_value)
      {
        m_view.m_editingEditor = this;
        base.SetEditValue(a_control, a_value);
      }

      protected override object GetEditedValue(Control a_control)
      {
        string l_text = (string)base.GetEditedValue(a_control);
        m_view.ChangeText(m_item, l_text);
        return l_text;
      }
    }
  }
}
