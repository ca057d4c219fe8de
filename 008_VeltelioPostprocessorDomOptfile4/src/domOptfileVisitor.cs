/*
 * Gives every hook of the option, block-list, block-item and kinematics visitor interfaces
 * declared here a do-nothing default: each VisitStart returns false, and each Visit and VisitEnd
 * is empty. Subclasses such as the finder, remover and replacer override only the element types
 * they act on and inherit the rest, so an element type with no override is passed over silently.
 * The block-item hooks they override, such as those for links and columns, come from
 * domOptfileVisitorOfBlockList rather than from here.
 */
using Veltelio.Postprocessor.Dom.Kinematics48;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domOptfileVisitor : domOptfileVisitorOfBlockList , IOptfileVisitor, IOptfileVisitorOfBlockList, IOptfileVisitorOfBlockItem, IKinematicsVisitor
{
  /// <summary>
  /// The class holds no fields, so any state a visit keeps belongs to the subclass.
  /// </summary>
  public domOptfileVisitor()
  {
  }

  public virtual void VisitEnd(domCommandGeneric a_cmd)
  {
  }
  /// <summary>
  /// The finder overrides the command and command-list starts to return true; the remover and
  /// replacer inherit this false.
  /// </summary>
  public virtual bool VisitStart(domCommandGeneric a_cmd)
  {
    return false;
  }

  public virtual void VisitEnd(domCommandList a_list)
  {
  }
  public virtual bool VisitStart(domCommandList a_list)
  {
    return false;
  }

  public virtual void VisitEnd(domCommandUser a_cmd)
  {
  }
  public virtual bool VisitStart(domCommandUser a_cmd)
  {
    return false;
  }

  #region IDOMOptfileVisitor Members

  /// <summary>
  /// Option sections such as ACC, general, kinematics and multiaxis get a single Visit with no
  /// start and end pair, while drilling gets both.
  /// </summary>
  public virtual void Visit(domACC a_obj)
  {
  }

  public virtual void Visit(domArcsSplines a_obj)
  {
  }


  public virtual bool VisitStart(domDrilling a_obj)
  {
    return false;
  }
  public virtual void VisitEnd(domDrilling a_obj)
  {
  }

  public virtual void Visit(domGeneral a_obj)
  {
  }

  public virtual void Visit(domKinematics a_obj)
  {
  }

  public virtual void Visit(domMultiaxis a_obj)
  {
  }

  public virtual void Visit(domRetractReconfigure a_obj)
  {
  }

  public virtual void Visit(domFormat a_format)
  {
  }
  /// <summary>
  /// domFormatUnitDependentPart.Accept lands here, so a visitor must override this to see a
  /// format's unit part.
  /// </summary>
  public virtual void Visit(domFormatUnitDependentPart a_obj)
  {
  }
  public virtual void VisitEnd(domFormatList a_list)
  {
  }
  public virtual bool VisitStart(domFormatList a_list)
  {
    return false;
  }

  public virtual void VisitEnd(domInfo a_info)
  {
  }
  public virtual bool VisitStart(domInfo a_info)
  {
    return false;
  }

  public virtual void VisitEnd(domParameterDrilling a_param)
  {
  }
  /// <summary>
  /// None of the three visitors in these files overrides the parameter starts, so parameters
  /// themselves are not inspected; the finder matches on the items and holders that refer to them.
  /// </summary>
  public virtual bool VisitStart(domParameterDrilling a_param)
  {
    return false;
  }
  
  public virtual void VisitEnd(domParameterAxis a_param)
  {
  }
  public virtual bool VisitStart(domParameterAxis a_param)
  {
    return false;
  }

  public virtual void VisitEnd(domParameterGeneric a_param)
  {
  }
  public virtual bool VisitStart(domParameterGeneric a_param)
  {
    return false;
  }
  public virtual void Visit(domGroupState a_state)
  {
  }

  public virtual void Visit(domGroupStateProtected a_state)
  {
  }

  public virtual void VisitEnd(domParameterList a_list)
  {
  }
  public virtual bool VisitStart(domParameterList a_list)
  {
    return false;
  }

  public virtual void VisitEnd(domParameterUser a_param)
  {
  }
  public virtual bool VisitStart(domParameterUser a_param)
  {
    return false;
  }

  /// <summary>
  /// Value holders get plain Visit hooks here. The parameter-referencing holder that the finder and
  /// replacer handle is declared on the block-list base instead.
  /// </summary>
  public virtual void Visit(domParameterValueDuration a_valueHolder)
  {
  }

  public virtual void VisitEnd(domParameterValueGroup a_valueHolder)
  {
  }
  public virtual bool VisitStart(domParameterValueGroup a_valueHolder)
  {
    return false;
  }

  public virtual void Visit(domParameterValueInteger a_valueHolder)
  {
  }
    
  public virtual void Visit(domParameterValueReal a_valueHolder)
  {
  }
    
  public virtual void Visit(domParameterValueString a_valueHolder)
  {
  }
    
  public virtual void Visit(domParameterValueNull a_valueHolder)
  {
  }

  public virtual void Visit(domProtection a_protection)
  {
  }

  public virtual bool VisitStart(domRevisionList a_list)
  {
    return false;
  }
  public virtual void VisitEnd(domRevisionList a_list)
  {
  }

  public virtual void Visit(domRevision a_revision)
  {
  }
  /// <summary>
  /// The finder and replacer override this, and both return false after their text work, like the
  /// default.
  /// </summary>
  public virtual bool VisitStart(domScript a_script)
  {
    return false;
  }
  public virtual void VisitEnd(domScript a_script)
  {
  }

  public virtual void VisitEnd(domStructure a_struct)
  {
  }
  public virtual void VisitEnd(domStructureList a_list)
  {
  }
  public virtual bool VisitStart(domStructureList a_list)
  {
    return false;
  }
  /// <summary>
  /// The finder answers true for structures, structure lists, tables and table lists. Its matches
  /// on block items that refer to them come through the block-list base.
  /// </summary>
  public virtual bool VisitStart(domStructure a_struct)
  {
    return false;
  }

  public virtual void VisitEnd(domTable a_table)
  {
  }
  public virtual void VisitEnd(domTableList a_tableList)
  {
  }
  public virtual bool VisitStart(domTableList a_tableList)
  {
    return false;
  }
  public virtual bool VisitStart(domTable a_table)
  {
    return false;
  }

  public virtual void VisitEnd(domFunctionList a_list)
  {
  }
  public virtual bool VisitStart(domFunctionList a_list)
  {
    return false;
  }

  public virtual void Visit(domFunction a_item)
  {
  }

  public virtual void Visit(domCharacterSubstitution a_item)
  {
  }
  public virtual bool VisitStart(domCharacterSubstitutionList a_list)
  {
    return false;
  }
  public virtual void VisitEnd(domCharacterSubstitutionList a_list)
  {
  }

  public virtual bool VisitStart(domRunTimeEventList a_list)
  {
    return false;
  }
  public virtual void VisitEnd(domRunTimeEventList a_list)
  {
  }

  public virtual void Visit(domRunTimeEvent a_item)
  {
  }
    


  /// <summary>
  /// domKinematics has both the single Visit above and this start and end pair, each with its own
  /// empty default.
  /// </summary>
  public virtual bool VisitStart(domKinematics a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domKinematics a_obj)
  {
  }




  public virtual bool VisitStart(domStaticElementList a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domStaticElementList a_obj)
  {
  }


  public virtual bool VisitStart(domShapeList a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domShapeList a_obj)
  {
  }

  public virtual void Visit(domShape a_obj)
  {
  }


  /// <summary>
  /// Axes, chains and attach points for the kinematics visitor follow the same defaults: starts
  /// return false, and ends and visits do nothing.
  /// </summary>
  public virtual bool VisitStart(domAxisList a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domAxisList a_obj)
  {
  }

  public virtual bool VisitStart(domAxisRotary a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domAxisRotary a_obj)
  {
  }

  public virtual bool VisitStart(domAxisLinear a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domAxisLinear a_obj)
  {
  }

  public virtual bool VisitStart(domKinematicChainHead a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domKinematicChainHead a_obj)
  {
  }

  public virtual bool VisitStart(domKinematicChainTable a_obj)
  {
    return false;
  }

  public virtual void VisitEnd(domKinematicChainTable a_obj)
  {
  }

  public virtual void Visit(domAttachPointHead a_obj)
  {
  }

  public virtual void Visit(domAttachPointTable a_obj)
  {
  }

  #endregion
}

}
