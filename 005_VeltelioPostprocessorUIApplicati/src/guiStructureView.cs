/*
 * Lists the items of one domStructure as an editable block list and keeps that list in step with
 * notifications. Dropped or pasted objects pass two filters. First DefineDropEffect rejects
 * commands, tables and texts. Then BlockItemListItemCreator turns parameters into parameter items
 * and structures into structure items, giving a null item for other kinds and a null reference for
 * commands. InsertItemToLocation inserts only non-null items, each wrapped in a domBlockItemList,
 * and renaming or removing the structure retitles or closes the dock page.
 */
using System;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiStructureView : guiBlockListViewBase
  {
    private domStructure m_structure; 

    public guiStructureView(domStructure a_obj)
      : base(a_obj)
    {
      m_structure = a_obj;
      Text = a_obj.Name;
      FillBlockList();
    }

    protected override void DefineDropEffect(DragEventArgs args)
    {
      base.DefineDropEffect(args);
      if (args.Effect == DragDropEffects.None)
      {
        return;
      }

      // The base has already accepted the drop, so only the kinds a structure cannot hold are
      // refused here.
      IDragDataSimple l_data = args.Data.GetData(typeof(IDragDataSimple)) as IDragDataSimple;
      if (l_data.DataObject is domCommandBase || l_data.DataObject is domTable || l_data.DataObject is domText)
      {
        args.Effect = DragDropEffects.None;
      }
    }

    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();

      Handlers.Add(eContext.BlockItemList, eAction.Add, a_notification =>
      {
        // Any open cell edit is ended before the list may be rebuilt.
        EndEditCell();
        object l_parent = ((a_notification.Parameters[0] as IChild).Parent);
        // Refills only when the added object has the same parent as this view's item list, so
        // additions elsewhere leave the view untouched.
        if (l_parent == (Items as IChild).Parent)
        {
          FillBlockList();
        }
      });

      Handlers.Add(eContext.Structure, eAction.PROPERTY_CHANGED, a_notification =>
      {
        // Parameters[1] holds the changed structure, and only this view's own structure renames
        // its tab.
        domStructure l_structure = a_notification.Parameters[1] as domStructure;
        if (l_structure != null && l_structure.Equals(Structure))
        {
          m_dockPage.TabText = l_structure.Name;
        }
      });

      Handlers.Add(eContext.Structure, eAction.Remove, a_notif =>
      {
        domStructure l_structure = a_notif.Parameters[0] as domStructure;
        if (l_structure.Equals(Structure))
        {
          // Unregistering first stops further notifications from reaching the view while its dock
          // page is disposed.
          m_application.NotificationManager.Unregister(this);
          m_dockPage.Dispose();
        }
      });
    }

    public override IBlockAggregator Items
    {
      get
      {
        return Structure.Items;
      }
    }

    public domStructure Structure
    {
      get
      {
        return m_structure;
      }
    }

    public override object Document
    {
      get
      {
        return m_structure;
      }
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    protected class BlockItemListItemCreator : ItemCreatorBase
    {
      /// <summary>
      /// A single shared instance is built eagerly. The private constructor keeps others from being
      /// made, and CreateBlockItem goes through this one.
      /// </summary>
      static BlockItemListItemCreator m_instance = new BlockItemListItemCreator();

      private BlockItemListItemCreator()
      { }

      public static BlockItemListItemCreator Instance
      {
        get
        {
          return m_instance;
        }
      }

      #region ItemCreatorBase Members

      protected override IBlockItem Create(domParameterBase a_param)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(a_param);
      }

      /// <summary>
      /// Commands give a null reference, not the null item that the other unsupported kinds give.
      /// </summary>
      protected override IBlockItem Create(domCommandBase a_command)
      {
        return null;
      }

      protected override IBlockItem Create(domTable a_table)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      protected override IBlockItem Create(domStructure a_structure)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(a_structure);
      }

      protected override IBlockItem Create(domFunction a_function)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      protected override IBlockItem CreateFromExpression(string a_expression, domParameterList a_parameters, domCommandList a_commands)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      protected override IBlockItem Create(domText a_text)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      #endregion
    }

    protected override IBlockItem CreateBlockItem(IAcceptor<IOptfileVisitor> a_acceptor)
    {
      return BlockItemListItemCreator.Instance.Create(a_acceptor);
    }

    protected override void InsertItemToLocation(IBlockItem a_item, IBlockItemLocation a_location)
    {
      if (!a_item.IsNull)
      {
        // The single item is wrapped in a domBlockItemList so it goes through the list insertion
        // path.
        InsertBlockListToLocation(a_item.CreateParentList<domBlockItemList>(), a_location);
      }
    }

    protected override guiContextMenuOfColumnList ContextMenu
    {
      get { return m_contextMenu; }
    }

    guiContextMenuOfBlockItemList m_contextMenu;

    protected override void InitializeContextMenu()
    {
      // Set before the base call so the ContextMenu override already returns this menu during that
      // call.
      m_contextMenu = new guiContextMenuOfBlockItemList();
      base.InitializeContextMenu();
    }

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
      // Unlike the table view, this menu also wires dependency, output, workplane, comment and
      // link-mode actions.
      m_contextMenu.Dependency += DependencyHandler;
      m_contextMenu.OutputNextTime += OutputNextTimeHandler;
      m_contextMenu.OutputToTape += OutputToTapeHandler;
      m_contextMenu.WorkplaneForOutput += WorkplaneForOutputHandler;
      m_contextMenu.CommentSelection += CommentSelectionHandler;
      m_contextMenu.PositiveLink += SetPositiveLinkModeHandler;
      m_contextMenu.NegativeLink += SetNegativeLinkModeHandler;
      m_contextMenu.Unlink += SetUnlinkModeHandler;
      m_contextMenu.FindAllReferences += FindAllReferencesHandler;
      m_contextMenu.InsertText += (object sender, EventArgs args) => 
      {
        // Inserts a text item holding an empty string.
        InsertItem(domFactory<domBlockListFactory>.Instance.CreateBlockItemText(string.Empty));
      };
    }
  }
}
