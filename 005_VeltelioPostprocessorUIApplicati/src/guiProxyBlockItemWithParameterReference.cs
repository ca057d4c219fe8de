/*
 * Base for property-grid proxies of block items that refer to a parameter, showing that reference
 * as a combo-edited Parameter property. Refresh fills the combo with names from the parameter list
 * holding the current reference, filtered by ValidatingForAdd, and wraps the current parameter in
 * an axis, group or plain proxy. ConvertComboResultToType turns a picked name back into a proxy.
 * Assigning Parameter issues a command through the modifier rather than setting the field, so the
 * shown proxy changes only on a later Refresh.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public abstract class
		guiProxyBlockItemWithParameterReference<ITEM, REFERENCE> :
		guiProxyOfBlockItemBase where ITEM : domBlockItemReferringBase<REFERENCE>
		where REFERENCE : class, IChild
	{
		#region Fields
		protected guiProxyOfParameters m_parametersProxy = null;
		#endregion

		public guiProxyBlockItemWithParameterReference(guiPropertyGrid a_parent) : base(a_parent) { }
		#region Methods
		/// <summary>
		/// Axis is checked before Group, so an axis parameter always gets the axis proxy, whatever
		/// its value type.
		/// </summary>
		protected guiProxyOfParameters CreateParametersProxy(domParameterBase a_parameter)
		{
			if (a_parameter.IsAxis)
			{
				return new guiProxyOfParametersAxis(a_parameter, m_parent, true);
			}
			else if (a_parameter.ValueType == eValueType.Group)
			{
				return new guiProxyOfParametersGroup(a_parameter, m_parent, true);
			}
			else
			{
				return new guiProxyOfParameters(a_parameter, m_parent, true);
			}
		}

		protected void FillParametersCombo(guiProxyComboValues a_list)
		{
			a_list.Clear();
			// Candidates come from the list that owns the current reference, so the item must
			// already refer to a parameter inside a domParameterList.
			domParameterList parList = this.Item.Reference.Parent as domParameterList;
			foreach (domParameterBase par in parList.ByName.Values)
			{
				if (this.ValidatingForAdd(par))
				{
					a_list.Add(par.Name);
				}
			}
		}

		/// <summary>
		/// Override to keep parameters out of the combo; the default accepts all of them.
		/// </summary>
		protected virtual bool ValidatingForAdd(domParameterBase a_item)
		{
			return true;
		}

		public override object ConvertComboResultToType(string a_propertyName, string a_value)
		{
			if (a_propertyName.Equals("Parameter"))
			{
				domParameterList parList = this.Item.Reference.Parent as domParameterList;
				// Looks up the chosen name in the same list the combo was filled from.
				return CreateParametersProxy(parList.ByName[a_value]);
			}
			return base.ConvertComboResultToType(a_propertyName, a_value);
		}
		#endregion
		public override void Refresh(Veltelio.Postprocessor.Dom.Fundamental.INotification a_notif)
		{
			FillParametersCombo(this.m_editingComboBoxesValues["Parameter"]);
			domParameterBase param = this.Item.Reference as domParameterBase;
			if (param.IsAxis)
			{
				m_parametersProxy = new guiProxyOfParametersAxis(param, m_parent, true);
			}
			else if (param.ValueType == eValueType.Group)
			{
				m_parametersProxy = new guiProxyOfParametersGroup(param, m_parent, true);
			}
			else
			{
				m_parametersProxy = new guiProxyOfParameters(param, m_parent, true);
			}
			base.Refresh(a_notif);
		}
		#region Poperties
		[Browsable(false)]
		public abstract ITEM Item { get; }

		#region Designer Properties
		[Editor(typeof(guiComboboxEditor), typeof(UITypeEditor))]
		[DisplayName("sParameter")]
		[Category("sProperties")]
		[Description("s71133566")]
		[PropertyOrder(1)]
		public virtual guiProxyOfParameters Parameter
		{
			get
			{
				return m_parametersProxy;
			}
			set
			{
				// The command name is the proxy's type text followed by " reference", and the
				// chosen proxy's underlying item becomes the new reference.
				Modifier.ExecuteCommand(this.m_sType + " reference", this.Item, value.Item);
			}
		}
		#endregion
		#endregion
	}
}
