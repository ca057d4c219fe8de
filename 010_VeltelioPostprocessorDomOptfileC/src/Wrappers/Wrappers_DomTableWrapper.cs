/*
 * Wraps the table attach point, the kinematic axes and their limits. Point-valued properties
 * return a domPoint3DWrapper that holds a read lambda and a write delegate, so edits made through
 * the point wrapper take the same command path as assigning the property. Axis names come from
 * static per-type counters, so they depend on the order in which wrappers are built.
 */
using System;
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge]
	public class domAttachPointTableWrapper : domWrapperBase
	{
		public Dom.Kinematics.domAttachPointBase AttachPoint { get; protected set; }

		public domAttachPointTableWrapper(domAttachPointBase a_obj)
		{
			AttachPoint = a_obj;
		}

		[DisplayName("Origin"), Comparable]
		[AllowMerge]
		public domPoint3DWrapper Origin
		{
			// A new point wrapper is built on each get; it reads the current origin and writes
			// through the virtual SetPoint method.
			get { return new domPoint3DWrapper(() => { return AttachPoint.Origin; }, SetPoint); }
			set { SetPoint(value.Point); }
		}

		/// <summary>
		/// Both Origin's setter and the point wrapper's write delegate end here, so an override
		/// redirects both of them.
		/// </summary>
		protected virtual void SetPoint(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsTableAttachPointOrigin, a_value);
		}
	}

	public abstract class domAxisBaseWrapper : domWrapperBase
	{
		protected domAxisBase m_obj;
		domAxisLimitsWrapper m_limits;
		Func<string> m_paramName;
		string m_name = string.Empty;

		/// <summary>
		/// a_name stays fixed for the wrapper's lifetime, while a_paramName is called again on
		/// every Parameter read, so the parameter name follows the DOM.
		/// </summary>
		public domAxisBaseWrapper(string a_name, Func<string> a_paramName, domAxisBase a_obj)
		{
			m_obj = a_obj;
			m_name = a_name;
			m_paramName = a_paramName; ;
			m_limits = new domAxisLimitsWrapper(m_obj);
		}

		[ListElementIdentifier()]
		public string Name { get { return m_name; } }

		[DisplayName("Direction"), Comparable]
		[AllowMerge()]
		public domPoint3DWrapper Direction
		{
			get { return new domPoint3DWrapper(() => { return m_obj.Direction; }, SetDirection); }
			set { SetDirection(value.Point); }
		}

		void SetDirection(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisDirection, m_obj, a_value);
		}

		[DisplayName("Limits"), Comparable]
		[AllowMerge()]
		public domAxisLimitsWrapper Limits
		{
			get { return m_limits; }
			// Merging the limits passes the source axis to the command, which takes its values
			// from that axis as a whole, and this wrapper's axis, which receives them.
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.ComparerAxisLimits, value.Axis, m_obj); }
		}

		[DisplayName("Parameter"), Comparable]
		[AllowMerge()]
		public string Parameter
		{
			get { return m_paramName(); }
			// The current parameter name is read before the command runs and passed together with
			// the new name, which gives the command both the old value and the new one.
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.ComparerParameterReplaceAxis, value, m_paramName()); }
		}
	}

	[AllowMerge()]
	public class domAxisLimitsWrapper : domWrapperBase
	{
		/// <summary>
		/// Setters send Axis and the value. No ordering between Min, Initial and Max is checked
		/// here, and IsUnlimited is set on its own.
		/// </summary>
		public domAxisBase Axis { get; protected set; }

		public domAxisLimitsWrapper(domAxisBase a_obj)
		{
			Axis = a_obj;
		}

		[DisplayName("Min"), Comparable]
		[AllowMerge()]
		public double Min
		{
			get { return Axis.MinValue; }
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisMinValue, Axis, value); }
		}

		[DisplayName("Initial"), Comparable]
		[AllowMerge()]
		public double Initial
		{
			get { return Axis.InitValue; }
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisInitValue, Axis, value); }
		}

		[DisplayName("Max"), Comparable]
		[AllowMerge()]
		public double Max
		{
			get { return Axis.MaxValue; }
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisMaxValue, Axis, value); }
		}

		[DisplayName("Is Unlimited"), Comparable]
		[AllowMerge()]
		public bool IsUnlimited
		{
			get { return Axis.IsUnlimited; }
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisIsUnlimited, Axis, value); }
		}
	}

	public class domAxisLinearWrapper : domAxisBaseWrapper
	{
		/// <summary>
		/// Shared by all linear wrappers: each constructor passes the current number to CreateName
		/// and then increments it. Starting from 1, three wrappers get CreateName(1), CreateName(2)
		/// and CreateName(3), and the counter is left at 4.
		/// </summary>
		static int m_currentNumber = 1;
		public static int CurrentNumber { get { return m_currentNumber; } set { m_currentNumber = value; } }
		public domAxisLinearWrapper(Func<string> a_paramName, domAxisLinear a_obj) : base(domAxisLinear.CreateName(CurrentNumber), a_paramName, a_obj) { CurrentNumber++; }
	}

	public class domAxisRotaryWrapper : domAxisBaseWrapper
	{
		/// <summary>
		/// Unlike the linear counter, this one starts at the default value 0, so the first rotary
		/// wrapper gets CreateName(0).
		/// </summary>
		static int m_currentNumber;
		public static int CurrentNumber { get { return m_currentNumber; } set { m_currentNumber = value; } }
		public domAxisRotaryWrapper(Func<string> a_paramName, domAxisRotary a_obj) : base(domAxisRotary.CreateName(CurrentNumber), a_paramName, a_obj) { CurrentNumber++; m_obj = a_obj; }

		[DisplayName("Origin"), Comparable]
		[AllowMerge()]
		public domPoint3DWrapper Origin
		{
			// The cast succeeds while m_obj still holds the domAxisRotary that was given to the
			// constructor.
			get { return new domPoint3DWrapper(() => { return (m_obj as domAxisRotary).Origin; }, SetOrigin); }
			set { SetOrigin(value.Point); }
		}

		void SetOrigin(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.AxisOrigin, m_obj, a_value);
		}
	}
}
