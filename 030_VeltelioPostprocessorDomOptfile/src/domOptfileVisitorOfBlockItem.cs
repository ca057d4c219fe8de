/*
 * Provides the default, do-nothing implementation of IOptfileVisitorOfBlockItem at the root of the
 * visitor chain; domOptfileVisitorOfBlockList derives from it, and domOptfileVisitor from that.
 * Every method is virtual and empty. Each Start method here (block item parameter, block item
 * text, column, link list) returns false, so a subclass must override it to have that node's
 * contents visited.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{

public class domOptfileVisitorOfBlockItem : IOptfileVisitorOfBlockItem
{
	public domOptfileVisitorOfBlockItem()
	{}


#region performing actions for block items
					#region especialisation

	public virtual void VisitBlockItemNull(IBlockItemRO a_item)
	{}
	public virtual void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
	{}
	public virtual bool	VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
	{
		return false;
	}
	/// <summary>
	/// Each parameter value holder kind has its own callback, so overriding one leaves the other
	/// kinds as no-ops.
	/// </summary>
	public virtual void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitParameterValueHolderNull(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
	{}

	public virtual void VisitBlockItemStructure(IBlockItemStructureRO a_item)
	{}
	public virtual void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
	{}
	public virtual bool	VisitBlockItemTextStart(IBlockItemTextRO a_item)
	{
		return false;
	}

	public virtual bool VisitColumnStart(IColumnRO a_item)
	{
		return false;
	}
	public virtual void VisitColumnEnd(IColumnRO a_item)
	{}
	/// <summary>
	/// Column holders have their own callbacks, distinct from the VisitParameterValueHolder ones
	/// above, so overriding one set does not affect the other.
	/// </summary>
	public virtual void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
	{}
	public virtual void VisitColumnValueHolderNull(IParameterValueHolderRO a_holder)
	{}
    
    public virtual void VisitLink(ILinkRO a_link)
    {
        // do nothing by default
    }

    public virtual void VisitLinkListEnd(IOptfileElementMapListRO a_links)
    {
        // do nothing by default
    }

    public virtual bool VisitLinkListStart(IOptfileElementMapListRO a_links)
    {
        return false;
    }

    /// <summary>
    /// Comment start and comment end are two independent void callbacks rather than a flagged
    /// Start/End pair, so neither can suppress what lies between them.
    /// </summary>
    public virtual void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_commentStart)
    {
        // do nothing by default
    }

    public virtual void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_commentEnd)
    {
        // do nothing by default
    }

    public virtual void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
    {
        // do nothing by default
    }

#endregion
#endregion


}

}
