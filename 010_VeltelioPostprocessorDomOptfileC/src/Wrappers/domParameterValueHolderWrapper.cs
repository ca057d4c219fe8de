/*
 * Presents a parameter value holder for comparison and merging. Changing Type picks a starting
 * value suited to the new kind, then replaces the holder with one built by the block list factory.
 * Changing Value builds a holder of the current type around the new value. Both writes go through
 * the modification manager, choosing the column or block-item command from the parent's IsColumn
 * flag.
 */
using System;
using System.Linq;
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	using Dom = Veltelio.Postprocessor.Dom.Optfile;

	public class domParameterValueHolderWrapper : domWrapperBase
	{
		private Dom.domParameterValueHolderBase m_obj;

		public domParameterValueHolderWrapper(Dom.domParameterValueHolderBase a_obj)
		{
			m_obj = a_obj;
		}

		[Comparable]
		[AllowMerge]
		[DisplayName("Type")]
		public Dom.eParameterValueHolderType Type
		{
			get { return m_obj.Type; }
			set
			{
				object valueNew = null;
				switch (value)
				{
					case Dom.eParameterValueHolderType.Parameter:
					{
						// A Parameter holder first refers to the first other parameter with the
						// same value type as the owning parameter, skipping that parameter by Id.
						// It is null when none exists.
						valueNew = Optfile.Parameters.ByName.Values.Where<Dom.domParameterBase>(o => o.ValueType == (m_obj.Parent.Reference as Dom.domParameterBase).ValueType && o.Id != (m_obj.Parent.Reference as Dom.domParameterBase).Id).FirstOrDefault();
						break;
					}

					case Dom.eParameterValueHolderType.Explicit:
					{
						Dom.domParameterBase parameter = m_obj.Parent.Reference as Dom.domParameterBase;
						// The owning parameter's value type sets the starting value: None uses its
						// default value, numeric types use 0, and date and time use the current
						// time. Any other type leaves null.
						if (parameter.ValueType == Dom.eValueType.None)
						{
							valueNew = parameter.ParameterValue.DefaultValue;
						}
						else if ((parameter.ValueType == Dom.eValueType.Duration) || (parameter.ValueType == Dom.eValueType.Integer) || (parameter.ValueType == Dom.eValueType.Real))
						{
							valueNew = 0;
						}
						else if ((parameter.ValueType == Dom.eValueType.Date) || (parameter.ValueType == Dom.eValueType.Time))
						{
							valueNew = DateTime.Now;
						}
						break;
					}

					case Dom.eParameterValueHolderType.Expression:
					{
						valueNew = String.Empty;
						break;
					}
						
					case Dom.eParameterValueHolderType.Function:
					{
						valueNew = 0;
						break;
					}
				}

				// Column holders are built with the optfile's parameters and commands and go
				// through ColumnValueType. Block-item holders take only the type and value.
				if (m_obj.Parent.IsColumn)
				{
					domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ColumnValueType,
						m_obj.Parent,
						domFactory<Dom.domBlockListFactory>.Instance.CreateColumnValueHolder(value, valueNew, Optfile.Parameters, Optfile.Commands)
						);
				}
				else
				{
					domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemValueType,
						m_obj.Parent,
						domFactory<Dom.domBlockListFactory>.Instance.CreateParameterValueHolder(value, valueNew)
						);
				}
			}
		}

		public Dom.domParameterValueHolderBase ValueHolder
		{
			get { return m_obj; }
		}

		public override bool IsMergeAvailable(Dom.domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value)
		{
			if (a_propertyName != "Value")
			{
				return base.IsMergeAvailable(a_oppositeOptfile, a_oppositeObject, a_propertyName, a_value);
			}
			// Merging Value is offered only between holders of the same type, because the Value
			// setter rebuilds the holder using this side's Type.
			return this.m_obj.Type == (a_oppositeObject as domParameterValueHolderWrapper).ValueHolder.Type;
		}

		[Comparable]
		public string ValueString
		{
			get
			{
				// A null value compares as an empty string.
				if (Value == null)
				{
					return string.Empty;
				}
				return Value.ToString();
			}
		}

		[AllowMerge]
		[DisplayName("Value")]
		public object Value
		{
			get { return m_obj.Value; }
			set
			{
				// Rather than editing the holder in place, this replaces it with a new holder of
				// the current Type that carries the new value.
				domModificationManagerEx.ExecuteCommand(Modifier, m_obj.Parent.IsColumn ? eModificationCommand.ColumnValueType : eModificationCommand.BlockItemValueType,
					m_obj.Parent,
					m_obj.Parent.IsColumn ?
						domFactory<Dom.domBlockListFactory>.Instance.CreateColumnValueHolder(m_obj.Type, value, this.Optfile.Parameters, this.Optfile.Commands) as Dom.domParameterValueHolderBase :
						domFactory<Dom.domBlockListFactory>.Instance.CreateParameterValueHolder(m_obj.Type, value)
					);
			}
		}
	}
}
