/*
 * Shows a command's blocks in a block list view and wires up the toolbar, context menu and
 * notifications that edit them. The constructor stores the command, builds the toolbar and then
 * fills the list. Items hands the command's blocks to the base class's editing operations. Dropped
 * or pasted elements pass through CreateBlockItem and BlockListItemCreator to become block items,
 * and InsertItemToLocation turns each one into a block list inserted at the target location.
 * Rename and remove notifications for this command keep the tab title current or close the page.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.BlockListView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Block list view of a command's blocks, one row per block, with the block toolbar (insert
  /// block, empty block, comment, text; show condition indents).
  /// </summary>
  public class guiCommandView : guiBlockListViewBase
  {
    private domCommandBase m_command;
    private guiContextMenuOfBlockItemList m_contextMenu;
    private ToolStrip m_toolStrip;
    private ToolStripButton m_buttonShowIndents;

    public guiCommandView(domCommandBase a_command)
      : base(a_command)
    {
      // Set first in the body, because Command, Document and Items all return this field.
      m_command = a_command;
      Text = a_command.Name;
      InitializeToolStrip();
      FillBlockList();
    }

    private void InitializeToolStrip()
    {
      m_toolStrip = new ToolStrip();
      // Runs the insert-block command on this view's blocks at the active location, passing an
      // empty item array.
      m_toolStrip.Items.Add(new ToolStripButton(Strings.sInsertBlock, Resources.ToolBarAddBlock, (s, e) =>
        Modifier.ExecuteCommand(eModificationCommand.BlockListInsertBlock, Items, ActiveLocation, new IBlockItem[0])) { DisplayStyle = ToolStripItemDisplayStyle.Image });
      // Same command as the first button, but the location is moved to the start of the active row
      // first.
      m_toolStrip.Items.Add(new ToolStripButton(Strings.sInsertBlockEmpty, Resources.ToolBarAddBlockEmpty, (s, e) =>
        Modifier.ExecuteCommand(eModificationCommand.BlockListInsertBlock, Items, ActiveLocation.MoveToRowStart(), new IBlockItem[0])) { DisplayStyle = ToolStripItemDisplayStyle.Image });
      m_toolStrip.Items.Add(new ToolStripButton(Strings.sInsertComment, Resources.ToolBarAddComment, CommentSelectionHandler) { DisplayStyle = ToolStripItemDisplayStyle.Image });
      m_toolStrip.Items.Add(new ToolStripButton(Strings.sInsertText, Resources.ToolBarAddText, InsertTextHandler) { DisplayStyle = ToolStripItemDisplayStyle.Image });
      m_buttonShowIndents = new ToolStripButton(Strings.sShowConditionIndents, Resources.ToolBarShowIndents, (s, e) =>
      {
        // The flag is read and written through the visitor type, so it is shared rather than held
        // per view. The list is refilled straight away so this view shows the new setting.
        uicFillBlockListViewVisitor.ShowConditionIndents = m_buttonShowIndents.Checked;
        FillBlockList();
      });
      m_buttonShowIndents.DisplayStyle = ToolStripItemDisplayStyle.Image;
      m_buttonShowIndents.CheckOnClick = true;
      // Starts from the shared flag, so a new view shows the state last chosen in any view.
      m_buttonShowIndents.Checked = uicFillBlockListViewVisitor.ShowConditionIndents;
      m_toolStrip.Items.Add(m_buttonShowIndents);
      Controls.Add(m_toolStrip);
    }

    public domCommandBase Command
    {
      get { return m_command; }
    }

    public override object Document
    {
      get { return m_command; }
    }

    public override IBlockAggregator Items
    {
      get { return Command.Blocks; }
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();

      // Only this command's page is retitled, and only once the view is docked; before that,
      // m_dockPage is null and the notification is ignored.
      Handlers.Add(eContext.Command, eAction.Rename, a_notification =>
      {
        // Parameters[1] holds the renamed command.
        if (Command.Equals(a_notification.Parameters[1]) && m_dockPage != null)
        {
          m_dockPage.TabText = Command.Name;
        }
      });

      Handlers.Add(eContext.Command, eAction.Remove, a_notification =>
      {
        // Parameters[0] holds the removed command. The view first unregisters itself from the
        // notification manager and then disposes its dock page.
        if (Command.Equals(a_notification.Parameters[0]) && m_dockPage != null)
        {
          m_application.NotificationManager.Unregister(this);
          m_dockPage.Dispose();
        }
      });
    }

    #region Context menu

    protected override guiContextMenuOfColumnList ContextMenu
    {
      get { return m_contextMenu; }
    }

    protected override void InitializeContextMenu()
    {
      // Assigned before the base call, which reads ContextMenu.
      m_contextMenu = new guiContextMenuOfBlockItemList();
      base.InitializeContextMenu();
    }

    /// <summary>
    /// Routes each context menu entry to its handler. Comment selection and Insert text reuse the
    /// same handlers as the matching toolbar buttons.
    /// </summary>
    public override void InitializeContextMenuHandlers()
    {
      m_contextMenu.Delete += DeleteHandler;
      m_contextMenu.Cut += CutHandler;
      m_contextMenu.Copy += CopyHandler;
      m_contextMenu.Paste += PasteHandler;
      m_contextMenu.SelectAll += SelectAllHandler;
      m_contextMenu.GoToInitialisation += GoToInitialisationHandler;
      m_contextMenu.OpenFormat += OpenFormatHandler;
      m_contextMenu.ShowProperties += ShowPropertiesHandler;
      m_contextMenu.ShowRefProperties += ShowRefPropertiesHandler;
      m_contextMenu.Dependency += DependencyHandler;
      m_contextMenu.OutputNextTime += OutputNextTimeHandler;
      m_contextMenu.OutputToTape += OutputToTapeHandler;
      m_contextMenu.WorkplaneForOutput += WorkplaneForOutputHandler;
      m_contextMenu.CommentSelection += CommentSelectionHandler;
      m_contextMenu.PositiveLink += SetPositiveLinkModeHandler;
      m_contextMenu.NegativeLink += SetNegativeLinkModeHandler;
      m_contextMenu.Unlink += SetUnlinkModeHandler;
      m_contextMenu.FindAllReferences += FindAllReferencesHandler;
      m_contextMenu.InsertText += InsertTextHandler;
    }

    private void InsertTextHandler(object sender, EventArgs args)
    {
      // Inserts a new text item with empty content through the shared InsertItem path.
      InsertItem(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(string.Empty));
    }

    #endregion

    #region Items

    /// <summary>
    /// Maps dropped or pasted elements to blocks and items: commands, tables and texts become
    /// blocks of their own (nested command, table, nested text), parameters and structures items;
    /// functions and expressions give a null item.
    /// </summary>
    protected class BlockListItemCreator : ItemCreatorBase
    {
      /// <summary>
      /// The one shared instance, created when the class is first used; the private constructor
      /// prevents any others.
      /// </summary>
      static BlockListItemCreator m_instance = new BlockListItemCreator();

      private BlockListItemCreator()
      { }

      public static BlockListItemCreator Instance
      {
        get { return m_instance; }
      }

      protected override IBlockItem Create(domParameterBase a_param)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(a_param);
      }

      protected override IBlockItem Create(domCommandBase a_command)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(a_command);
      }

      protected override IBlockItem Create(domTable a_table)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockTable(a_table);
      }

      protected override IBlockItem Create(domStructure a_structure)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(a_structure);
      }

      protected override IBlockItem Create(domFunction a_function)
      {
        // Functions give a null item rather than a block, so dropping one adds nothing to the
        // list.
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      protected override IBlockItem Create(domText a_text)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNestedText(a_text);
      }

      protected override IBlockItem CreateFromExpression(string a_expression, domParameterList a_parameters, domCommandList a_commands)
      {
        // Expressions are likewise mapped to a null item, whatever parameters and commands are
        // passed.
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }
    }

    protected override IBlockItem CreateBlockItem(IAcceptor<IOptfileVisitor> a_acceptor)
    {
      // Hands the element to the shared creator instance, which picks the block or item to build
      // for it.
      return BlockListItemCreator.Instance.Create(a_acceptor);
    }

    /// <summary>
    /// A block (nested command, table, text) is inserted as itself, an item inside a new block;
    /// null items are ignored.
    /// </summary>
    protected override void InsertItemToLocation(IBlockItem a_item, IBlockItemLocation a_location)
    {
      if (a_item.IsNull)
      {
        return;
      }
      // A block such as a nested command or table is used as it is. Any other item, for example a
      // parameter, is wrapped by CreateParentList in a new domBlock. Either way the result is
      // turned into a block list, which is the form InsertBlockListToLocation takes.
      domBlock l_block = a_item as domBlock ?? a_item.CreateParentList<domBlock>();
      InsertBlockListToLocation(l_block.CreateBlockList(), a_location);
    }

    #endregion
  }
}
