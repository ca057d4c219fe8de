/*
 * Models an axis parameter on top of domParameterBase: it reports the Axis type and linear units,
 * and lets an axis object from the kinematics model be attached. The workplane flag chooses both
 * the category (Workplane or Move) and the first NCB integer passed to the base (1 or 0); the
 * second NCB integer is fixed at -1. Visiting calls VisitParameterAxisStart, then the value, then
 * VisitParameterAxisEnd.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
///<summary>
///Implementation of axis parameter in OPTFILE.
///</summary>
public class domParameterAxis : domParameterBase, IParameterAxisRO
{
	private domAxisBase m_axis = null;

	public domParameterAxis(
		string a_sId,		
		string a_sName,
		bool a_bIsWorkplaneAxis,
		eNcbType a_ncbType,
		bool a_isIncrementalSupported,
		string a_sHelp,
		eGuiContext a_guiContext = eGuiContext.None)
		: base(
		a_sId,
		a_sName,
		a_ncbType,
		a_bIsWorkplaneAxis ? 1 : 0,
		-1,
		a_isIncrementalSupported,
		a_sHelp,
		a_guiContext)
	{
		m_IsWorkplaneAxis = a_bIsWorkplaneAxis;

		m_Category = a_bIsWorkplaneAxis ? eParameterCategory.Workplane : eParameterCategory.Move;
	}

	public override void Accept(IOptfileVisitor a_visitor)
	{
		if (a_visitor.VisitParameterAxisStart(this))
		{
			m_ParameterValue.Accept(a_visitor);

			a_visitor.VisitParameterAxisEnd(this);
		}
	}

	[Fundamental.Comparable()]
	public domAxisBase Axis
	{
		get
		{
			return m_axis;
		}
		set
		{
			m_axis = value;
			// Notifies on every assignment, with no check for an unchanged axis.
			Notify(CreateNotification(eAction.ParameterAxisFileAssigned, this));
		}
	}

	object IParameterAxisRO.Axis
	{
		get
		{
			return m_axis;
		}
	}

	public virtual bool IsRotary
	{
		get
		{
			return false;
		}
	}

	public override bool IsAxis
	{
		get
		{
			return true;
		}
	}

    private bool m_IsWorkplaneAxis;
    public bool IsWorkplaneAxis
    {
        get
        {
            return m_IsWorkplaneAxis;
        }
    }

	public override eParameterType Type
	{
		get { return eParameterType.Axis; }
	}

	public override eNcbUnits Units
	{
		get
		{
			return eNcbUnits.Linear;
		}
		// The setter discards its input, so Units stays Linear even when Assign copies units from
		// another parameter.
		set
		{
		}
	}

	public override object Clone()
	{
        domParameterAxis param = base.Clone<domParameterAxis>();
        // Assigning through ParameterValue runs SetParameterValue, which makes the copy the Parent
        // of the cloned value, and also raises a ParameterValue notification.
        param.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;
        return param;
	}
}

}
