/*
 * Lists the columns of one domTable as a block list and keeps them in step with notifications.
 * Drops are first filtered by DefineDropEffect, which lets through only parameters, functions and
 * expressions. ColumnListItemCreator then turns what is left into columns, and
 * InsertItemToLocation inserts only non-null items, wrapped in a domColumnList. Column additions
 * to this table refill the list, and a column's UI update redraws just that row. A rename retitles
 * the dock tab, and a removal unregisters the view and closes its page.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiTableView : guiBlockListViewBase
  {
    /// <summary>
    /// Column list menu, created in InitializeContextMenu and wired in
    /// InitializeContextMenuHandlers.
    /// </summary>
    guiContextMenuOfColumnList m_contextMenu;
    protected override void FindAllReferencesHandler(Object sender, EventArgs args)
    { 
      // For a column the search uses its value-holder value. For any other active item, or none,
      // null is passed on.
      domColumn l_column = ActiveBlockItem as domColumn;
      if (l_column != null)
      {
        OnFindAllReferences(l_column.ValueHolder.Value);
      }
      else
      {
        OnFindAllReferences(null);
      }
    }

    domTable m_table;

    public guiTableView(domTable a_obj) : base(a_obj)
    {
      m_table = a_obj;
      Text = a_obj.Name;
      FillBlockList();
    }

    protected override guiContextMenuOfColumnList ContextMenu
    {
      get { return m_contextMenu; }
    }

    protected override void InitializeContextMenu()
    {
      // Assigned before the base call so the ContextMenu override already returns it during that
      // call.
      m_contextMenu = new guiContextMenuOfColumnList();
      base.InitializeContextMenu();
    }

    #region Notifications
    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();

      Handlers.Add(eContext.ColumnList, eAction.Add, (a_notification) =>
      {
        object l_parent = ((a_notification.Parameters[0] as IChild).Parent);
        // Refills only when the added object shares a parent with this table's column list, so
        // additions to other tables are ignored.
        if (l_parent == (Items as IChild).Parent)
        {
          FillBlockList();
        }
      });
      Handlers.Add(eContext.Table, eAction.PROPERTY_CHANGED, (a_notification) =>
      {
        // Parameters[1] holds the changed table, and only this view's own table retitles the tab.
        domTable l_table = a_notification.Parameters[1] as domTable;
        if (l_table != null && l_table.Equals(Table))
        {
          m_dockPage.TabText = l_table.Name;
        }
      });

      Handlers.Add(eContext.Table, eAction.Remove, (a_notif) =>
      {
        domTable l_table = a_notif.Parameters[0] as domTable;
        if (l_table.Equals(Table))
        {
          // Unregistering before disposing the page stops further notifications from reaching the
          // closing view.
          m_application.NotificationManager.Unregister(this);
          m_dockPage.Dispose();
        }
      });

      Handlers.Add(eContext.Column, eAction.UI_UPDATED, (a_notif) =>
      {
        // Only the notified column is redrawn, not the whole list.
        UpdateItem(a_notif.Parameters[0] as domBlockItemBase);
      });
    }
    #endregion

    protected override void DefineDropEffect(DragEventArgs args)
    {
      base.DefineDropEffect(args);
      if (args.Effect == DragDropEffects.None)
      {
        return;
      }

      IDragDataSimple l_data = args.Data.GetData(typeof(IDragDataSimple)) as IDragDataSimple;
      // Only parameters, functions and expressions can become columns. So once the base has
      // accepted the drop, the other object kinds are refused here.
      if (l_data.DataObject is domCommandBase || l_data.DataObject is domStructure || l_data.DataObject is domTable || l_data.DataObject is domText)
      {
        args.Effect = DragDropEffects.None;
        return;
      }
    }

    public domTable Table
    {
      get
      {
        return m_table;
      }
    }

    public override object Document
    {
      get
      {
        return m_table;
      }
    }

    public override Veltelio.Postprocessor.Dom.Optfile.IBlockAggregator Items
    {
      get { return Table.Columns; }
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    public override void InitializeContextMenuHandlers()
    {
      // set handlers
      m_contextMenu.Delete += DeleteHandler;
      m_contextMenu.Cut += CutHandler;
      m_contextMenu.Copy += CopyHandler;
      m_contextMenu.Paste += PasteHandler;
      m_contextMenu.SelectAll += SelectAllHandler;
      m_contextMenu.GoToInitialisation += GoToInitialisationHandler;
      m_contextMenu.OpenFormat += OpenFormatHandler;
      m_contextMenu.ShowProperties += ShowPropertiesHandler;
      m_contextMenu.ShowRefProperties += ShowRefPropertiesHandler;
      // The table menu wires only editing, navigation, property and reference actions.
      m_contextMenu.FindAllReferences += FindAllReferencesHandler;
    }

    /// <summary>
    /// Maps dropped or pasted objects to columns. Parameters qualify unless their TableUsage is
    /// None, and functions and expressions become columns. Commands give a null reference; other
    /// kinds give a null item.
    /// </summary>
    protected class ColumnListItemCreator : ItemCreatorBase
    {
      /// <summary>
      /// A single shared instance is built eagerly. CreateBlockItem goes through it, and the
      /// private constructor keeps others from being made.
      /// </summary>
      static ColumnListItemCreator m_instance = new ColumnListItemCreator();

      private ColumnListItemCreator()
      { }

      public static ColumnListItemCreator Instance
      {
        get
        {
          return m_instance;
        }
      }

      public override void VisitFunction(IFunctionRO a_item)
      {
        // Function visits are routed to the domFunction overload so a dropped function becomes a
        // column, with the result left in m_result.
        m_result = Create(a_item as domFunction);
      }

      #region bodycreator Members

      protected override IBlockItem Create(domParameterBase a_param)
      {
        // A parameter whose TableUsage is None gives a null item, which InsertItemToLocation
        // skips, so it never becomes a column.
        if (a_param.TableUsage == eTableUsage.None)
        {
          return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
        }

        return domFactory<domBlockListFactory>.Instance.CreateColumn(a_param);
      }

      protected override IBlockItem Create(domFunction a_function)
      {
        return domFactory<domBlockListFactory>.Instance.CreateColumn(a_function);
      }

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
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      protected override IBlockItem CreateFromExpression(string a_expression, domParameterList a_parameters, domCommandList a_commands)
      {
        // The expression text is wrapped in an Expression value holder together with the given
        // parameter and command lists, and that holder becomes the column's value.
        return domFactory<domBlockListFactory>.Instance.CreateColumn(
          domFactory<domBlockListFactory>.Instance.CreateColumnValueHolder(eParameterValueHolderType.Expression, a_expression, a_parameters, a_commands));
      }

      protected override IBlockItem Create(domText a_text)
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }

      #endregion
    }

    protected override IBlockItem CreateBlockItem(IAcceptor<IOptfileVisitor> a_acceptor)
    {
      return ColumnListItemCreator.Instance.Create(a_acceptor);
    }

    protected override void InsertItemToLocation(IBlockItem a_item, IBlockItemLocation a_location)
    {
      if (!a_item.IsNull)
      {
        // The single column is wrapped in a domColumnList so it goes through the list insertion
        // path.
        InsertBlockListToLocation(a_item.CreateParentList<domColumnList>(), a_location);
      }
    }
  }
}
