namespace Veltelio.Postprocessor.Dom.Optfile
{

/// <summary>
/// No-op base for block lists, layered on the block item visitor so a subclass can override only
/// the level it needs.
/// </summary>
public class domOptfileVisitorOfBlockList : domOptfileVisitorOfBlockItem, IOptfileVisitorOfBlockList
{

	public domOptfileVisitorOfBlockList()
	{}


#region functions
#region performing actions for elements and/or lists of elements
				#region especialisation

	public virtual void VisitBlockEnd(IBlockRO a_optfile)
	{}
	public virtual void VisitBlockListEnd(IOptfileElementArrayListRO a_blockList)
	{}
	public virtual bool	VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
	{
		return false;
	}

	public virtual void	VisitBlockItemListEnd(IOptfileElementArrayListRO a_list)
	{}
	/// <summary>
	/// Column lists follow the block item list decision by default, so overriding
	/// VisitBlockItemListStart also opens column lists unless this method is overridden too.
	/// </summary>
	public virtual bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
	{
		return VisitBlockItemListStart(a_list);
	}
	public virtual void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
	{}
	public virtual bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
	{
		return false;
	}
			
	/// <summary>
	/// Returning false keeps the block's items and any nested commands, texts or tables from being
	/// visited.
	/// </summary>
	public virtual bool	VisitBlockStart(IBlockRO a_block)
	{
		return false;
	}

	public virtual void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
	{}
	public virtual void VisitBlockNestedText(IBlockNestedTextRO a_item)
	{}
	public virtual void VisitBlockTable(IBlockTableRO a_item)
	{}


	public virtual void VisitBlockDescription(IBlockDescriptionRO a_item)
	{}


	///<summary>
	///Do nothing by default.
	///</summary>
	public virtual void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
	{
		// do nothing by default
	}

	///<summary>
	///Do nothing by default.
	///</summary>
	public virtual void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
	{
		// do nothing by default
	}

	///<summary>
	///Do nothing by default.
	///</summary>

	public virtual void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
	{
		// do nothing by default
	}

	///<summary>
	///Do nothing by default.
	///</summary>
	public virtual void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
	{
		// do nothing by default
	}

	/// <summary>
	/// Hook for a null block; it does nothing, so empty entries produce no output by default.
	/// </summary>
	public virtual void VisitBlockNull(IBlockRO a_list)
	{}
#endregion
#endregion
#endregion

}

}
