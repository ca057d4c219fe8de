// domCommandBase.cs
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
// CommandBase are options/commands that
// place entire blocks of code.
// These include:
//  Main tab commands, Setup tab commands,
//  Tolerance tab commands, Cycles, Toolchanges, 
// 
// This object contains information about the arguments
// to be collected from the GUI, and the block order
// in which they should be output.
// But it does not contain command's values, which are
// stored in a separate variable tree.

  public abstract class domCommandBase 
      : domNamedElement<IOptfileVisitor>, ICommandRO, ICategorizedElement, IGuiContextSensitive
  {
    public abstract int Index { get; }

    /// <summary>
    /// Every command starts with AppearVersion 6.3.0000.0, which the factory overwrites for
    /// commands read from XML. The block list is assigned through the virtual Blocks setter, so its
    /// Parent becomes this command and a Blocks notification fires during construction.
    /// </summary>
    public domCommandBase(string a_sId, string a_sName,
      eCommandCategory a_eCatId, string a_sHelp)
      : base(a_sId, a_sName)
    {
      AppearVersion = new Version("6.3.0000.0");
      m_Category = a_eCatId;
      m_Help = a_sHelp;
      Blocks = domFactory<domBlockListFactory>.
        Instance.CreateBlockList();
      GuiContext = eGuiContext.None;
    }
    /// <summary>
    ///     The version of PPC that introduced the command
    /// </summary>
    public Version AppearVersion { get; set; }

    // The cycle setting commands. Used for GUI generation.
    static SortedSet<string> m_cycleIds = new SortedSet<string>(
          new string[] { "CS", "CD", "CE", "CB", "CT", "CA", "CTL", "CAL", "CH", "CG",
                         "BA", "BB", "BC", "BD", "BE", "SA", "SC", "SD", "SF", "SG",
                         "SH", "SI", "SJ", "SK", "SL", 
                         "UCC", "UCW", "DCC", "DCW", "DCA", "DCB", "DCE", "DCF" });
    /// <summary>
    /// Exact membership test against the fixed cycle ids above; the GUI uses it to pick out cycle
    /// setting commands.
    /// </summary>
    public static bool IsCycleSetup(string a_sId)
    {
      return m_cycleIds.Contains(a_sId);
    }
    /// <summary>
    /// Only the ids LF and LT count as tool changes; a null id throws, because Equals is called on
    /// it.
    /// </summary>
    public static bool IsToolChange(string a_sId)
    {
      return a_sId.Equals("LF") || a_sId.Equals("LT");
    }

    [Comparable]
    public virtual string Advanced
    {
      get
      {
        return m_Advanced;
      }
      // Notifies only on a real change and passes the command itself rather than the new value;
      // Description, DisallowedMessage and State follow the same rule.
      set
      {
        if (m_Advanced != value)
        {
          m_Advanced = value;
          Notify(CreateNotification(eAction.Advanced, new object[] { this }));
        }
      }
    }
    [Comparable]
    public virtual domBlockList Blocks
    {
      get
      {
        return m_Blocks;
      }
      // Unlike the string setters, this one always reparents the list and notifies; a null list
      // throws at the Parent assignment.
      set
      {
        m_Blocks = value;
        m_Blocks.Parent = this;
        Notify(CreateNotification(eAction.Blocks, new object[] { this }));
      }
    }
    [Comparable]
    public virtual eCommandCategory Category
    {
      get
      {
        return m_Category;
      }
    }
    [Comparable]
    public virtual string Description
    {
      get
      {
        return m_Description;
      }
      set
      {
        if (m_Description != value)
        {
          m_Description = value;
          Notify(CreateNotification(eAction.Description, new object[] { this }));
        }
      }
    }
    // Optionally, when the command 'State' is set to 'false'
    // this message will be displayed when the user attempts
    // to enable the command
    [Comparable]
    public virtual string DisallowedMessage
    {
      get
      {
        return m_DisallowedMessage;
      }
      set
      {
        if (m_DisallowedMessage != value)
        {
          m_DisallowedMessage = value;
          Notify(CreateNotification(eAction.DisallowedMessage, new object[] { this }));
        }
      }
    }
    /// <summary>
    /// Read-only; fixed by the constructor argument.
    /// </summary>
    [Comparable]
    public virtual string Help
    {
      get
      {
        return m_Help;
      }
    }
    public virtual bool IsGeneric
    {
      get
      {
        return false;
      }
    }
    public virtual bool IsUser
    {
      get
      {
        return false;
      }
    }
    [Comparable]
    public virtual eCommandState State
    {
      get { return m_State; }
      set
      {
        if (m_State != value)
        {
          m_State = value;
          Notify(CreateNotification(eAction.State, new object[] { this }));
        }
      }
    }

    public override eContext Context
    {
      get
      {
        return eContext.Command;
      }
    }
    [Comparable]
    object ICategorizedElement.Category
    {
      get { return m_Category; }
    }
    /// <summary>
    /// A null or non-command argument gives false; the typed overload below throws on null.
    /// </summary>
    public override bool Equals(object a_other)
    {
      return a_other is domCommandBase && Equals(a_other as domCommandBase);
    }
    public bool Equals(domCommandBase a_other)
    {
      // Advanced, Help, Category, Index and AppearVersion are not part of equality.
      return Name.Equals(a_other.Name) &&
              m_Blocks.Equals(a_other.m_Blocks) &&
              m_Description.Equals(a_other.m_Description) &&
              m_DisallowedMessage.Equals(a_other.m_DisallowedMessage) &&
              IsGeneric.Equals(a_other.IsGeneric) &&
              IsUser.Equals(a_other.IsUser) &&
              m_State.Equals(a_other.m_State);
    }
    public override int GetHashCode()
    {
      // Name is left out of the hash, which still agrees with Equals, because objects that are
      // equal also match on every hashed field.
      return m_Blocks.GetHashCode()
              ^ m_Description.GetHashCode()
              ^ m_DisallowedMessage.GetHashCode()
              ^ IsGeneric.GetHashCode()
              ^ IsUser.GetHashCode()
              ^ m_State.GetHashCode();
    }
    /// <summary>
    /// Copies a clone of the source's blocks, so the two commands never share a block list. The
    /// other values go through their setters, so each notifies only if it changed; Help, Category
    /// and the name are not copied.
    /// </summary>
    public virtual void Assign(domCommandBase a_obj)
    {
      Blocks = a_obj.Blocks.Clone() as domBlockList;
      Blocks.Parent = this;
      Advanced = a_obj.Advanced;
      DisallowedMessage = a_obj.DisallowedMessage;
      State = a_obj.State;
      Description = a_obj.Description;
    }
    /// <summary>
    /// Set by the factory from an optional gui-context XML attribute; otherwise it stays None.
    /// </summary>
    public eGuiContext GuiContext { get; set; }

    /// <summary>
    /// Strings start empty, so Equals and GetHashCode dereference null only if a setter stores
    /// null.
    /// </summary>
    protected string m_Advanced = string.Empty;
    protected domBlockList m_Blocks;
    protected eCommandCategory m_Category;
    protected string m_Description = string.Empty;
    protected string m_DisallowedMessage = string.Empty;
    protected string m_Help = string.Empty;
    protected eCommandState m_State = eCommandState.Inactive;

  } // class domCommandBase
} // namespace Veltelio.Postprocessor.Dom.Optfile
