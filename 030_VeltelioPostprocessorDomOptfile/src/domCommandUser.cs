// domCommandUser.cs

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// A command the user defines, with no XML definition; the factory creates it with the User
  /// category and empty help.
  /// </summary>
  public class domCommandUser : domCommandBase, ICommandUserRO
  {
    public domCommandUser(string a_sId, string a_sName,
      eCommandCategory a_eCatId, string a_sHelp)
      : base(a_sId, a_sName, a_eCatId, a_sHelp)
    {
    }
    /// <summary>
    /// The same start/end protocol as generic commands: the blocks are visited only when the start
    /// callback returns true.
    /// </summary>
    public override void Accept(IOptfileVisitor a_visitor)
    {
      if(a_visitor.VisitCommandUserStart(this))
      {
        m_Blocks.Accept(a_visitor);
        a_visitor.VisitCommandUserEnd(this);
      }
    }

    public override bool IsUser
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Generic indexes run from 0 below each category's command count, so by Index user commands
    /// come after every generic command.
    /// </summary>
    public override int Index
    {
      get
      {
        return int.MaxValue;
      }
    }

    /// <summary>
    /// The clone gets its own copy of the block list, so edits to one command's blocks do not reach
    /// the other.
    /// </summary>
    public override object Clone()
    {
      domCommandUser new_user = base.Clone<domCommandUser>();
      new_user.Blocks = this.m_Blocks.Clone() as domBlockList;
      return new_user;
    }

    public override void Assign(domCommandBase a_obj)
    {
      base.Assign(a_obj);
      Description = a_obj.Description;
    }
  } // class domCommandUser
} // namespace Veltelio.Postprocessor.Dom.Optfile
