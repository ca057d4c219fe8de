/*
 * Attribute holding a list of values resolved through the shared string resources when it is
 * built: each value is converted to a string and used as a resource key, and its localized text is
 * stored if found, otherwise the raw text.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using System.Reflection;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiNotEditableValuesAttribute : Attribute
	{
		#region Fields
		private ArrayList m_notEditableValues = new ArrayList();
		#endregion
		#region Constructors
		/// <summary>
		/// The single-value form wraps its value in a one-element array.
		/// </summary>
		public guiNotEditableValuesAttribute(Object a_notEditableValue)
			: this(new object[] { a_notEditableValue })
		{ }
		#endregion
		#region Constructors
		public guiNotEditableValuesAttribute(Object[] a_notEditableValues)
		{
			ResourceManager res = Veltelio.Postprocessor.CommonResources.Properties.Strings.ResourceManager;
			String value = null;
			foreach (Object obj in a_notEditableValues)
			{
				value = res.GetString(Convert.ToString(obj));
				if (String.IsNullOrEmpty(value))
				{
					value = Convert.ToString(obj);
				}
				this.m_notEditableValues.Add(value);
			}
		}
		#endregion
		#region Properties
		public ArrayList NotEditableValues
		{
			get
			{
				return this.m_notEditableValues;
			}
		}
		#endregion
	}
}
