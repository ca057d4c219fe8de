using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  /// <summary>
  /// Removes the function.
  /// Also removes all their references and reset corresponded values to null.
  /// Please note that the values themselves could be correct,
  /// so they aren't neccessarily have to be changed manually.
  /// </summary>
  public class domMCFunctionRemove : domMCCompoundBase
  {
    protected domFunctionRemover m_functionRemover;
    protected string[] m_commandNames;

    /// <summary>
    /// Static constructor.
    /// </summary>
    static domMCFunctionRemove()
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="a_id">Command identificator.</param>
    /// <param name="a_commandNames">Child command names.</param>
    public domMCFunctionRemove(string a_id, params string[] a_commandNames) :
      base(a_id)
    {
      m_commandNames = a_commandNames;
    }

    /// <summary>
    /// Parameters of command.
    /// The array cooresponded to it:
    /// { domFunctionList, domFunction } type.
    /// </summary>
    public override IList Parameters
    {
      set
      {
        // The first element must be a domFunctionList whose parent is a domScript; the optfile is
        // reached through that chain.
        domOptfile l_diptface = ((value[0] as domFunctionList).Parent as domScript).Parent;

        // Cleared so that assigning Parameters again replaces the earlier sequence instead of
        // appending to it.
        m_mcSequence.Clear();

        domFunction l_function = value[1] as domFunction;

        // The visitor writes straight into this command's m_mcSequence, so it must be pointed at
        // it before the visits start.
        m_functionRemover.Function = l_function;
        m_functionRemover.McSequence = m_mcSequence;

        List<object> l_list = domElementFinder.Instance.Find(l_function, l_diptface);

        // Only items accepting a block-item visitor produce commands; any other found item is
        // passed over.
        foreach (object l_item in l_list)
        {
          // Check type.
          if (l_item is IAcceptor<IOptfileVisitorOfBlockItem>)
          {
            (l_item as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(m_functionRemover);
          }
        }
      }
    }

    /// <summary>
    /// Init the obhect.
    /// </summary>
    /// <param name="a_modificationManager">Modification manager.
    /// Cannot be null.</param>
    public override void Init(IModificationManager a_modificationManager)
    {
      // Both child prototypes are initialised before the visitor takes them, so every clone starts
      // from an initialised prototype.
      a_modificationManager.Prototypes[m_commandNames[0]].Init(a_modificationManager);
      a_modificationManager.Prototypes[m_commandNames[1]].Init(a_modificationManager);

      m_functionRemover = new domFunctionRemover(
        a_modificationManager.Prototypes[m_commandNames[0]],
        a_modificationManager.Prototypes[m_commandNames[1]]);
    }

    #region Intrnal classes.

    /// <summary>
    /// Visitor that turns each reference to the function into a child command: a removal of the
    /// holding block item for columns, a reset to a null value holder for parameters.
    /// </summary>
    protected class domFunctionRemover : domOptfileVisitorOfBlockItem
    {
      private List<IModificationCommand> m_mcSequence = new List<IModificationCommand>();
      protected IModificationCommand m_mcRemoveBlockItem;
      protected IModificationCommand m_mcResetValue;

      private domFunction m_function;

      /// <summary>
      /// Hidden default constructor.
      /// </summary>
      private domFunctionRemover()
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="a_mcRemoveBlockItem">Command of removing
      /// block items.</param>
      /// <param name="a_mcResetValue">Command of resetting values of
      /// the parameters or column values.</param>
      public domFunctionRemover(IModificationCommand a_mcRemoveBlockItem,
        IModificationCommand a_mcResetValue)
      {
        m_mcRemoveBlockItem = a_mcRemoveBlockItem;
        m_mcResetValue = a_mcResetValue;
      }

      /// <summary>
      /// Modification sequence.
      /// </summary>
      public List<IModificationCommand> McSequence
      {
        get
        {
          return m_mcSequence;
        }
        set
        {
          m_mcSequence = value;
        }
      }

      /// <summary>
      /// Function.
      /// </summary>
      public domFunction Function
      {
        get
        {
          return m_function;
        }
        set
        {
          m_function = value;
        }
      }

      #region IOptfileVisitorOfBlockItem Members

      /// <summary>
      /// Accumulates the modification command which removes the block item
      /// holding the column.
      /// </summary>
      /// <param name="a_holder">Visiting column value holder.</param>
      public override void VisitColumnValueHolderFunction(
        IParameterValueHolderRO a_holder)
      {
        // Each visit clones the prototype so every reference gets its own command with its own
        // parameters.
        IModificationCommand l_mc =
          (m_mcRemoveBlockItem.Clone() as IModificationCommand);

        // The column's parent is passed as the block item to remove, together with the function.
        l_mc.Parameters = new object[]
        {
          Function,
          ((a_holder as IChildRO).Parent as domColumn).Parent
        };

        m_mcSequence.Add(l_mc);
      }

      /// <summary>
      /// Accumulates the modification command which resets parameter value.
      /// </summary>
      /// <param name="a_holder">Visiting parameter value holder.</param>
      public override void VisitParameterValueHolderFunction(
        IParameterValueHolderRO a_holder)
      {
        IModificationCommand l_mc =
          (m_mcResetValue.Clone() as IModificationCommand);

        // The parameter is not removed; its value is replaced by a null value holder.
        l_mc.Parameters = new object[]
        {
          (a_holder as IChildRO).Parent,
          domBlockListFactory.Instance.CreateParameterValueHolderNull()
        };

        m_mcSequence.Add(l_mc);
      }

      #endregion
    }
    #endregion
  }
}
