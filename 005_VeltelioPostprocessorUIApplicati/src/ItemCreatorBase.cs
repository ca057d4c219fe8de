using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Makes the block item a dropped or pasted option-file element becomes in a block list view.
  /// The element accepts the creator, the visit of its kind calls the matching Create, and
  /// Create(IAcceptor) returns that result; an element of no handled kind gives a null item.
  /// </summary>
  public abstract class ItemCreatorBase : domOptfileVisitor
  {
    protected IBlockItem m_result;

    public IBlockItem Create(IAcceptor<IOptfileVisitor> a_element)
    {
      m_result = domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      a_element.Accept(this);
      return m_result;
    }

    protected abstract IBlockItem Create(domParameterBase a_param);
    protected abstract IBlockItem Create(domCommandBase a_command);
    protected abstract IBlockItem Create(domTable a_table);
    protected abstract IBlockItem Create(domStructure a_structure);
    protected abstract IBlockItem Create(domFunction a_function);
    protected abstract IBlockItem Create(domText a_text);
    protected abstract IBlockItem CreateFromExpression(string a_expression, domParameterList a_parameters, domCommandList a_commands);

    #region domOptfileVisitor

    /// <summary>
    /// A function gives the null item unless a creator routes it to Create(domFunction).
    /// </summary>
    public override void VisitFunction(IFunctionRO a_item)
    {
    }

    public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
    {
      m_result = Create(a_param as domParameterBase);
      return false;
    }

    public override bool VisitParameterUserStart(IParameterUserRO a_param)
    {
      m_result = Create(a_param as domParameterBase);
      return false;
    }

    public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
    {
      m_result = Create(a_param as domParameterBase);
      return false;
    }

    public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
    {
      m_result = Create(a_param as domParameterBase);
      return false;
    }

    public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
    {
      m_result = Create(a_param as domParameterBase);
      return false;
    }

    public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
    {
      m_result = Create(a_cmd as domCommandBase);
      return false;
    }

    public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
    {
      m_result = Create(a_cmd as domCommandBase);
      return false;
    }

    public override bool VisitTableStart(ITableRO a_table)
    {
      m_result = Create(a_table as domTable);
      return false;
    }

    public override bool VisitStructureStart(IStructureRO a_struct)
    {
      m_result = Create(a_struct as domStructure);
      return false;
    }

    public override bool VisitTextStart(ITextRO a_text)
    {
      m_result = Create(a_text as domText);
      return false;
    }

    #endregion
  }
}
