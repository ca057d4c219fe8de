/*
 * Supplies a do-nothing base visitor for the optfile and kinematics object model. Every Visit
 * method is virtual and empty, so a subclass overrides only the callbacks it needs. Start methods
 * return a flag. domParameterAxis.Accept shows how it is used: true makes the element visit its
 * contents and then call the matching End, while false skips both. Nearly every Start method here
 * returns false, so a default traversal stops at each such node; VisitOptfileStart and
 * VisitDrillingStart return true. Block-list and block-item callbacks are inherited from
 * domOptfileVisitorOfBlockList, which in turn derives from domOptfileVisitorOfBlockItem.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
/// <summary>
/// Because the block-list and block-item defaults are inherited, one subclass of this type can
/// serve every visitor interface listed here and override callbacks from any of them.
/// </summary>
public class domOptfileVisitor : domOptfileVisitorOfBlockList, IOptfileVisitor, IOptfileVisitorOfBlockList, IOptfileVisitorOfBlockItem, IKinematicsWithAxesOrderVisitor, IKinematicsVisitor
{
	public domOptfileVisitor()
	{}


	#region Especialisation

	public virtual void VisitOptfileEnd(IOptfileRO a_optfile)
	{}
	/// <summary>
	/// Returns true so that a default visit of the optfile root is not cut off at the top; the
	/// nested Start methods below then decide how far it goes.
	/// </summary>
	public virtual bool	VisitOptfileStart(IOptfileRO a_optfile)
	{
		return true;
	}

	public virtual void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
	{}
	/// <summary>
	/// False by default. Under the Start/contents/End pattern of domParameterAxis.Accept, a false
	/// result skips both the command's contents and VisitCommandGenericEnd. The same default holds
	/// for the Start methods that follow unless noted.
	/// </summary>
	public virtual bool	VisitCommandGenericStart(ICommandGenericRO a_cmd)
	{
		return false;
	}

	public virtual void VisitCommandListEnd(IOptfileElementMapListRO a_list)
	{}
	public virtual bool	VisitCommandListStart(IOptfileElementMapListRO a_list)
	{
		return false;
	}

	public virtual void VisitCommandUserEnd(ICommandUserRO a_cmd)
	{}
	public virtual bool	VisitCommandUserStart(ICommandUserRO a_cmd)
	{
		return false;
	}

	public virtual void	VisitAcc(IAccRO a_obj)
	{}
	public virtual void	VisitArcsSplines(IArcsSplinesRO a_obj)
	{}
	/// <summary>
	/// Canned cycles and drilling have separate Start flags, so overriding VisitDrillingStart does
	/// not make this one return true.
	/// </summary>
	public virtual bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
	{ return false; }
	public virtual void VisitCannedCyclesEnd(ICannedCyclesRO a_obj)
	{}
	/// <summary>
	/// Returns true, one of the two Start methods in this class that do; the other is
	/// VisitOptfileStart.
	/// </summary>
	public virtual bool VisitDrillingStart(IDrillingRO a_obj)
	{ return true; }
	public virtual void VisitDrillingEnd(IDrillingRO a_obj)
	{}
	public virtual void	VisitGeneral(IGeneralRO a_obj)
	{}
	public virtual void VisitMultiaxis(IMultiaxisRO a_obj)
	{}
	public virtual void	VisitRetractReconfigure(IRetractReconfigureRO a_obj)
	{}

	public virtual void	VisitFormat(IFormatRO a_format)
	{}
	public virtual void VisitFormatUnitDependentPart(IFormatUnitDependentPartRO a_obj)
	{ }
	public virtual void VisitFormatListEnd(IOptfileElementMapListRO a_list)
	{}
	public virtual bool VisitFormatListStart(IOptfileElementMapListRO a_list)
	{ return false; }

	public virtual void VisitInfoEnd(IInfoRO a_info)
	{ }
	public virtual bool VisitInfoStart(IInfoRO a_info)
	{
		return false;
	}

	public virtual void	VisitParameterDrillingEnd(IParameterDrillingRO a_param)
	{}
	public virtual bool	VisitParameterDrillingStart(IParameterDrillingRO a_param)
	{
		return false;
	}
	/// <summary>
	/// Called by domParameterAxis.Accept after the axis value has been visited, and only when
	/// VisitParameterAxisStart returned true.
	/// </summary>
	public virtual void	VisitParameterAxisEnd(IParameterAxisRO a_param)
	{}
	/// <summary>
	/// domParameterAxis.Accept calls this first; with the false default, neither the parameter's
	/// value nor VisitParameterAxisEnd is visited.
	/// </summary>
	public virtual bool	VisitParameterAxisStart(IParameterAxisRO a_param)
	{
		return false;
	}
	public virtual void	VisitParameterGenericEnd(IParameterGenericRO a_param)
	{}
	public virtual bool	VisitParameterGenericStart(IParameterGenericRO a_param)
	{
		return false;
	}
	public virtual void	VisitGroupState(IGroupStateRO a_state)
	{ }
	/// <summary>
	/// Takes the same IGroupStateRO as VisitGroupState but is a separate callback, so overriding
	/// one leaves the other a no-op.
	/// </summary>
	public virtual void	VisitGroupStateProtected(IGroupStateRO a_state)
	{
	}
	public virtual void	VisitParameterListEnd(IParameterListRO a_list)
	{}
	public virtual bool	VisitParameterListStart(IParameterListRO a_list)
	{
		return false;
	}
	public virtual void	VisitParameterUserEnd(IParameterUserRO a_param)
	{}
	public virtual bool	VisitParameterUserStart(IParameterUserRO a_param)
	{
		return false;
	}
	/// <summary>
	/// Value callbacks are void and come one per value kind: duration, integer, real, string and
	/// null here, and date and time further down. They return no flag, so they cannot stop a
	/// traversal.
	/// </summary>
	public virtual void VisitParameterValueDuration(IParameterValueRO a_valueHolder)
	{}
	public virtual void	VisitParameterValueGroupEnd(IParameterValueGroupRO a_valueHolder)
	{}
	public virtual bool	VisitParameterValueGroupStart(IParameterValueGroupRO a_valueHolder)
	{
		return false;
	}
	public virtual void VisitParameterValueInteger(IParameterValueRO a_valueHolder)
	{}
	public virtual void	VisitParameterValueReal(IParameterValueRO a_valueHolder)
	{}
	public virtual void	VisitParameterValueString(IParameterValueRO a_valueHolder)
	{}
    public virtual void VisitParameterValueNull(IParameterValueRO a_valueHolder)
	{}
	public virtual void	VisitProtection(IProtectionRO a_protection)
	{ }
	public virtual bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
	{ return false; }
	public virtual void VisitRevisionListEnd(IOptfileElementArrayListRO a_list)
	{ }
	public virtual void VisitRevision(IRevisionRO a_revision)
	{ }

	public virtual bool	VisitScriptStart(IScriptRO a_script)
	{
		return false;
	}
	public virtual void	VisitScriptEnd(IScriptRO a_script)
	{}

	public virtual void	VisitStructureEnd(IStructureRO a_struct)
	{}
	public virtual void	VisitStructureListEnd(IOptfileElementMapListRO a_list)
	{}
	public virtual bool	VisitStructureListStart(IOptfileElementMapListRO a_list)
	{
		return false;
	}

	public virtual bool	VisitStructureStart(IStructureRO a_struct)
	{
		return false;
	}
	public virtual void	VisitTableEnd(ITableRO a_table)
	{}
	public virtual void	VisitTableListEnd(IOptfileElementMapListRO a_tableList)
	{}
	public virtual bool	VisitTableListStart(IOptfileElementMapListRO a_tableList)
	{
		return false;
	}
	public virtual bool	VisitTableStart(ITableRO a_table)
	{
		return false;
	}

    public virtual bool VisitTextListStart(IOptfileElementMapListRO a_textList)
    {
        return false;
    }

    public virtual void VisitTextListEnd(IOptfileElementMapListRO a_textList)
    {
    }

    public virtual bool VisitTextStart(ITextRO a_text)
    {
        return false;
    }

    public virtual void VisitTextEnd(ITextRO a_text)
    {
    }

	public virtual bool VisitHelpDocumentListStart(IOptfileElementMapListRO a_helpDocumentList)
	{
	    return false;
	}

	public virtual void VisitHelpDocumentListEnd(IOptfileElementMapListRO a_helpDocumentList)
	{
	}

	public virtual void VisitHelpDocument(IHelpDocumentRO a_helpDocument)
	{
	}

	public virtual bool VisitHelpImageListStart(IOptfileElementMapListRO a_helpImageList)
	{
	    return false;
	}

	public virtual void VisitHelpImageListEnd(IOptfileElementMapListRO a_helpImageList)
	{
	}

	public virtual void VisitHelpImage(IHelpImageRO a_helpImage)
	{
	}

    public virtual void VisitFunctionListEnd(IOptfileElementMapListRO a_list)
    {}
    public virtual bool VisitFunctionListStart(IOptfileElementMapListRO a_list)
    {
        return false;
    }

    public virtual void VisitFunction(IFunctionRO a_item)
    {}

    public virtual void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
    {}

    public virtual bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
    {
        return false;
    }
    public virtual void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
    {}

	public virtual bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
	{
		return false;
	}
	public virtual void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
	{}
	public virtual void VisitRunTimeEvent(IRunTimeEventRO a_item)
	{}

	/// <summary>
	/// Kinematics callbacks keep the same convention. VisitKinematicsStart defaults to false, so a
	/// subclass that wants the chain, axis or attach-point callbacks below must also override this
	/// Start method.
	/// </summary>
	public virtual bool VisitKinematicsStart(IKinematicsRO a_obj)
	{
		return false;
	}
	public virtual void VisitKinematicsEnd(IKinematicsRO a_obj)
	{ ; }
	public virtual bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj)
	{
		return false;
	}
	public virtual void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj)
	{ ; }
	public virtual bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj)
	{
		return false;
	}
	public virtual void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj)
	{ ; }
	public virtual void VisitGeometryElement(IGeometryElementRO a_obj)
	{ ; }
	public virtual bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
	{
		return false;
	}
	public virtual void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj)
	{ ; }
	/// <summary>
	/// Rotary and linear axes have separate Start/End pairs; the linear pair is typed on the
	/// general IAxisRO.
	/// </summary>
	public virtual bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
	{
		return false;
	}
	public virtual void VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
	{ ; }
	public virtual bool VisitAxisLinearStart(IAxisRO a_obj)
	{
		return false;
	}
	public virtual void VisitAxisLinearEnd(IAxisRO a_obj)
	{ ; }
	public virtual bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
	{
		return false;
	}
	public virtual void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
	{ ; }
	public virtual bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
	{
		return false;
	}
	public virtual void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
	{ ; }
	/// <summary>
	/// Head and table attach points use separate callbacks with different parameter types,
	/// IAttachPointHeadRO and IAttachPointRO.
	/// </summary>
	public virtual void VisitAttachPointHead(IAttachPointHeadRO a_obj)
	{ ; }
	public virtual void VisitAttachPointTable(IAttachPointRO a_obj)
	{ ; }

	public virtual void VisitParameterValueDate(IParameterValueRO a_valueHolder)
	{
	}

	public virtual void VisitParameterValueTime(IParameterValueRO a_valueHolder)
	{
	}

	public virtual void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
	{
		// do nothing
	}

	/// <summary>
	/// Rotary axis parameters have their own pair, separate from VisitParameterAxisStart, so
	/// overriding only the axis pair leaves this one returning false.
	/// </summary>
	public virtual bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
	{
		return false;
	}

	public virtual bool VisitStringVariableListStart(IStringVariableListRO a_list)
	{
		return false;
	}

	public virtual void VisitStringVariableListEnd(IStringVariableListRO a_list)
	{
		// do nothing
	}

	public virtual void VisitStringVariable(IStringVariableRO a_list)
	{
		// do nothing
	}

    public virtual void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
    {
        // do nothing by default
    }

    public virtual void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
    {
        // do nothing by default
    }

    public virtual bool VisitTranslationListStart(ITranslationListRO a_list)
    {
        return false;
    }

    public virtual void VisitTranslationListEnd(ITranslationListRO a_list)
    {
        // do nothing by default
    }

    public virtual void VisitTranslation(ITranslationRO a_obj)
    {
        // do nothing by default
    }

	#endregion
}

}
