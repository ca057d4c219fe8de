namespace Veltelio.Postprocessor.Controls.OutputView
{
  using Veltelio.Postprocessor.Dom.Fundamental;
  using Veltelio.Postprocessor.Dom.Optfile;

  /// <summary>
  /// Finds the option file element that corresponds to a debug element.
  /// </summary>
  public class dbgNavigationHelper : dbgDebugModelVisitorBase
  {
    /// <summary>
    /// The opt. file
    /// </summary>
    private domOptfile m_optFile;
    private object m_result;

    /// <summary>
    /// default constructor
    /// </summary>
    public dbgNavigationHelper()
    {
    }

    /// <summary>
    /// Gets or sets the opt file.
    /// </summary>
    /// <value>
    /// The opt file.
    /// </value>
    public domOptfile OptFile
    {
      get { return m_optFile; }
      set { m_optFile = value; }
    }

    /// <summary>
    /// Gets the item for navigation.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    /// <param name="a_optfile">The a_optfile.</param>
    /// <returns></returns>
    public object GetElementForNavigation(IAcceptor<IDebugModelVisitor> a_obj, domOptfile a_optfile)
    {
      // The option file and the result are reset on every call, so one helper can be reused for
      // lookup after lookup.
      m_optFile = a_optfile;
      m_result = null;
      // Each matching visit overwrites m_result, so when several elements match, the last element
      // visited decides the returned target.
      a_obj.Accept(this);
      // Null when nothing in the option file matches the visited element.
      return m_result;
    }

    /// <summary>
    /// Visits the start.
    /// </summary>
    /// <param name="a_obj">A_obj.</param>
    /// <returns></returns>
    public override bool VisitStart(dbgCommand a_obj)
    {
      // Commands are matched by Id. If the Id is missing, the result is left as it is, so an outer
      // match still stands.
      if (m_optFile.Commands.ContainsKey(a_obj.Id))
      {
        m_result = m_optFile.Commands[a_obj.Id];
      }
      return base.VisitStart(a_obj);
    }

    /// <summary>
    /// Visits the start.
    /// </summary>
    /// <param name="a_obj">A_obj.</param>
    /// <returns></returns>
    public override bool VisitStart(dbgNestedCommand a_obj)
    {
      if (m_optFile.Commands.ContainsKey(a_obj.Id))
      {
        m_result = m_optFile.Commands[a_obj.Id];
      }
      return base.VisitStart(a_obj);
    }

    /// <summary>
    /// Visits the specified a_obj.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    public override void Visit(dbgTable a_obj)
    {
      // The base visit runs before the lookup here, while the command overloads do their lookup
      // before calling the base.
      base.Visit(a_obj);
      if (m_optFile.Tables.ContainsKey(a_obj.Id))
      {
        m_result = m_optFile.Tables[a_obj.Id];
      }
    }

    /// <summary>
    /// Visits the specified a_obj.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    public override void Visit(dbgNestedText a_obj)
    {
      base.Visit(a_obj);
      if (m_optFile.Texts.ContainsKey(a_obj.Id))
      {
        m_result = m_optFile.Texts[a_obj.Id];
      }
    }

    /// <summary>
    /// Visits the specified a_obj.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    public override void Visit(dbgParameter a_obj)
    {
      base.Visit(a_obj);
      // The cast picks the shared block-item overload, which maps the item to a position inside
      // its parent command or structure.
      Visit((dbgBlockItemSimple)a_obj);
    }

    /// <summary>
    /// Visits the specified a_obj.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    public override void Visit(dbgText a_obj)
    {
      base.Visit(a_obj);
      Visit((dbgBlockItemSimple)a_obj);
    }

    /// <summary>
    /// Visits the comment.
    /// </summary>
    /// <param name="a_obj">The a_comment.</param>
    public override void Visit(dbgComment a_obj)
    {
      base.Visit(a_obj);
      this.Visit((dbgBlockItemSimple)a_obj);
    }

    /// <summary>
    /// Visits the block item.
    /// </summary>
    /// <param name="a_obj">The a_obj.</param>
    public void Visit(dbgBlockItemSimple a_obj)
    {
      // ParentElement must not be null here. Commands are tried first; a structure is tried only
      // when no command has the same Id.
      if (m_optFile.Commands.ContainsKey(a_obj.ParentElement.Id))
      {
        domBlockList blocks = m_optFile.Commands[a_obj.ParentElement.Id].Blocks;
        {
          if(blocks.Count == 0)
          {
            return;
          }

          // Clamps to the last block, so a debug index past the option file's blocks still lands
          // on an element. For example, index 5 with 3 blocks selects block 2.
          var block = blocks[System.Math.Min(a_obj.BlockIndex, blocks.Count - 1)];
          {
            if(block.Count == 0)
            {
              return;
            }

            // The position is clamped the same way. Empty blocks or an empty block list leave the
            // earlier result unchanged.
            m_result = block[System.Math.Min(a_obj.Position, block.Count - 1)];
          }
        }
      }
      else if (m_optFile.Structures.ContainsKey(a_obj.ParentElement.Id))
      {
        domBlockItemList blockItems = m_optFile.Structures[a_obj.ParentElement.Id].Items;
        {
          if (blockItems.Count == 0)
          {
            return;
          }

          // Structures are flat, so only Position is used and BlockIndex is ignored.
          m_result = blockItems[System.Math.Min(a_obj.Position, blockItems.Count - 1)];
        }
      }
    }
  }
}
