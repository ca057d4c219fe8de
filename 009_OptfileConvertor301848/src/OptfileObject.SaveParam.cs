/*
 * Builds the XML element for one parameter and appends it under the format element in the
 * XmlDocument model whose name matches the parameter's format entry. A parameter counts as
 * user-defined when its code is missing from the standard list, or when its standard type contains
 * USER or UGROUP. Groups become group or user-group elements with one group-value child per state.
 * Axes, user params and params with a format, prefix, postfix or initial value become param or
 * user-param elements. IsScriptNull treats null and DBNull alike.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

public partial class OptfileObject
{
	/// <summary>
	/// Saves the param and related data which will be converted to XML.
	/// </summary>
	/// <param name="a_param_code">Param code which will be saved.</param>
	/// <param name="a_param">Param data which will be saved.</param>
	public virtual void save_param(object a_param_code, object a_param)
	{
		dynamic param = a_param;
		object foundParamNode, paramContainderNode;
		bool isUgroup = false;

		// Finds the format node the param belongs to.
		foundParamNode = ((XmlDocument)model).SelectSingleNode(
			"/pmp:option-file/pmp:parameters/pmp:format[@name = \""
			+ Convert.ToString(((dynamic)format_list)[param.format].name) + "\"]",
			NamespaceManager);
		// If no format element matches, nothing is written for this parameter.
		if (foundParamNode == null)
		{
			return;
		}

		// DBNull.Value means that no element has been built yet, and the check before appending
		// relies on it.
		paramContainderNode = DBNull.Value;

		// Checks if the param is in ugroup.
		if (((dynamic)s_global_data.param_list_std).Contains(a_param_code) == false)
		{
			// Codes that are missing from the standard list are treated as user-defined.
			isUgroup = true;
		}
		else
		{
			// The match ignores case, so a standard type such as "User" or "ugroup" also counts.
			if (Regex.IsMatch(Convert.ToString(((dynamic)s_global_data.param_list_std)[a_param_code].type), "USER|UGROUP", RegexOptions.IgnoreCase))
			{
				isUgroup = true;
			}
		}
		// For groups, isUgroup and not param.type decides between user-group and group, so a GROUP
		// whose code is user-defined still becomes a user-group.
		if ((param.type == "GROUP") || (param.type == "UGROUP"))
		{
			// Creates a user group or ordinary group.

			if (isUgroup == true)
			{
				paramContainderNode = ((XmlDocument)model).CreateElement("pmp:user-group", "urn:dorvitro");
				((XmlElement)(paramContainderNode)).SetAttribute("name", param.name);
				((XmlElement)(paramContainderNode)).SetAttribute("type", param.value_type);
			}
			else
			{
				paramContainderNode = ((XmlDocument)model).CreateElement("pmp:group", "urn:dorvitro");
			}
			int i=0;
			// state_values is read with the same index as state_names, so it must be at least as
			// long.
			while (i < param.state_names.length)
			{
				XmlElement tmpElement = (XmlElement)((XmlElement)(paramContainderNode)).AppendChild(((XmlDocument)model).CreateElement("pmp:group-value", "urn:dorvitro"));
				tmpElement.SetAttribute("state", param.state_names[i]);
				// The state that equals init_data is marked init, and the container's outputted
				// attribute takes init_mode as an integer.
				if (object.Equals(param.state_names[i], param.init_data))
				{
					tmpElement.SetAttribute("init", "true");
					((XmlElement)(paramContainderNode)).SetAttribute("outputted", Convert.ToInt32((param.init_mode)).ToString());
				}
				// An empty state value leaves its group-value element without text.
				if (param.state_values[i] != "")
				{
					tmpElement.InnerText = param.state_values[i];
				}
				i++;
			}
		}
		else
		{
			if (param.type == "AXIS")
			{
				// For an axis, the first attribute's name is wp-axis or axis, and the second
				// attribute's name is the value of axis_type itself.
				paramContainderNode = ((XmlDocument)model).CreateElement("pmp:param",
					"urn:dorvitro");
				((XmlElement)(paramContainderNode)).SetAttribute(
					(param.is_wp_axis) ? "wp-axis" : "axis", param.axis_name);
				((XmlElement)(paramContainderNode)).SetAttribute(param.axis_type, Convert.ToString(param.axis_number));
			}
			else if (isUgroup == true)
			{
				paramContainderNode = ((XmlDocument)model).CreateElement("pmp:user-param",
					"urn:dorvitro");
				((XmlElement)(paramContainderNode)).SetAttribute("name", param.name);
				((XmlElement)(paramContainderNode)).SetAttribute("type", param.value_type);
			}
			else if ((param.format != 0)
				|| (param.prefix != "")
				|| (param.postfix != "")
				|| !IsScriptNull((object)param.init_data))
			{
				// A standard param with format 0, an empty prefix and postfix, and no initial
				// value gets no element, so it is not written.
				paramContainderNode = ((XmlDocument)model).CreateElement("pmp:param",
					"urn:dorvitro");
			}
			if (!IsScriptNull((object)param.init_data))
			{
				((XmlElement)(paramContainderNode)).SetAttribute("outputted", Convert.ToInt32((param.init_mode)).ToString());
				((XmlElement)(paramContainderNode)).AppendChild(((XmlDocument)model).CreateElement("pmp:init-value",
					"urn:dorvitro")).AppendChild(
					((XmlDocument)model).CreateCDataSection(param.init_data));
			}
		}

		// Sets description node.
		if (isUgroup == true)
		{
			// Only user-defined parameters get a description, and it is prepended so that it comes
			// before any group-value or init-value children.
			if (param.description != "")
			{
				((XmlElement)(paramContainderNode)).PrependChild(((XmlDocument)model).CreateElement("pmp:description",
					"urn:dorvitro")).AppendChild(
					((XmlDocument)model).CreateCDataSection(param.description));
			}
		}

		// id, prefix and postfix are set on every element that was built.
		if (paramContainderNode != DBNull.Value)
		{
			((XmlElement)(paramContainderNode)).SetAttribute("id", Convert.ToString(a_param_code));
			((XmlElement)(paramContainderNode)).SetAttribute("prefix", param.prefix);
			((XmlElement)(paramContainderNode)).SetAttribute("postfix", param.postfix);
			((XmlNode)foundParamNode).AppendChild((XmlNode)paramContainderNode);
		}
	}

	/// <summary>
	/// Checks whether a script value is null.
	/// </summary>
	private static bool IsScriptNull(object value)
	{
		return (value == null) || (value is DBNull);
	}
}
