/*
 * Reads the 3009 option-file layout. load_config_3009 runs the 3005 configuration reader first
 * and, only if that succeeds, copies the pmp:config-retract-reconfig attributes into the multiaxis
 * fields. load_parameters_3009 walks the pmp:format nodes, creates each format and stores it in
 * format_list under its zero-based position. It then hands every parameter or group child of that
 * format to a loader, passing the same position, so the loaders can find the format already
 * stored.
 */
using System;
using System.Collections;
using System.Xml;

public partial class OptfileObject
{
	/// <summary>
	/// The 3005 settings, then the retract and reconfigure settings that 3009 adds.
	/// </summary>
	public virtual bool load_config_3009(object a_model_root)
	{
		// The 3005 result decides everything: when it is false the retract settings are not read,
		// and false is returned.
		bool result = load_config_3005(a_model_root);
		XmlElement setting = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", NamespaceManager) as XmlElement;
		// A missing pmp:config-retract-reconfig element is no error; the multiaxis fields keep
		// their earlier values and the 3005 result is returned as is.
		if (result && setting != null)
		{
			multiaxis_angular_limits = setting.GetAttribute("limitMode");
			// GetAttribute gives an empty string for an absent attribute, and Convert.ToInt32
			// throws FormatException on that, so the integer attributes must be present and
			// numeric.
			multiaxis_min_rotation = System.Convert.ToInt32(setting.GetAttribute("minMode"));
			multiaxis_rotations_limit = StaticObject.string_to_double(setting.GetAttribute("rotateLimit"));
			multiaxis_reconfig_mode = setting.GetAttribute("reconfigMode");
			multiaxis_withdrawal_distance = StaticObject.string_to_double(setting.GetAttribute("withdrawal"));
			multiaxis_plunge_distance = StaticObject.string_to_double(setting.GetAttribute("plungeDistPerc"));
			multiaxis_retract_rate_mode = System.Convert.ToInt32(setting.GetAttribute("retractRateMode"));
			multiaxis_retract_rate_specific = StaticObject.string_to_double(setting.GetAttribute("retractRate"));
			multiaxis_plunge_rate_mode = System.Convert.ToInt32(setting.GetAttribute("plungeRateMode"));
			multiaxis_plunge_rate_specific = StaticObject.string_to_double(setting.GetAttribute("plungeRate"));
		}
		return result;
	}

	/// <summary>
	/// Fills format_list from the pmp:format nodes, each stored under its position, and loads its
	/// parameters: axis parameters (axis or wp-axis set), groups and user groups, plain and user
	/// parameters. A format without a name or definition ends the loading; a failing loader gives false.
	/// </summary>
	public virtual bool load_parameters_3009(object a_model_root)
	{
		bool result = true;
		XmlNodeList formats = ((XmlNode)a_model_root).SelectNodes("/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager);
		if (formats == null)
			return false;
		// The loop ends at the first loader that returns false, and later formats are not read.
		for (int format_index = 0; format_index < formats.Count && result; format_index++)
		{
			XmlElement format_node = (XmlElement)formats[format_index];
			string name = format_node.GetAttribute("name");
			string definition = format_node.GetAttribute("definition");
			// This is break, not continue: with three formats where the second has no definition,
			// only the first is loaded and the result stays true.
			if (name == "" || definition == "")
				break;
			string description = "";
			XmlNode description_node = format_node.SelectSingleNode("./pmp:description", NamespaceManager);
			// The description is taken only when the first child is a CDATA section; plain text
			// content leaves it empty.
			if (description_node != null && description_node.ChildNodes.Count > 0 && description_node.ChildNodes[0].Name == "#cdata-section")
				description = description_node.ChildNodes[0].Value;
			FormatObject format = create_format_from_string_1700(name, definition);
			format.description = description;
			((IDictionary)format_list).Add(format_index, format);

			// The XPath union returns its nodes in document order, so params and groups are loaded
			// in the order they appear in the file.
			XmlNodeList params_nodes = format_node.SelectNodes("./pmp:param | ./pmp:user-param | ./pmp:group | ./pmp:user-group", NamespaceManager);
			for (int param_index = 0; param_index < params_nodes.Count && result; param_index++)
			{
				XmlElement param_node = (XmlElement)params_nodes[param_index];
				// Groups are checked first, so a group is always given to load_group_3009; for
				// example, a pmp:param with only wp-axis="1" goes to load_axis_param_3009.
				if (param_node.Name == "pmp:group" || param_node.Name == "pmp:user-group")
					result = load_group_3009(format_index, param_node);
				else if (param_node.GetAttribute("axis") != "" || param_node.GetAttribute("wp-axis") != "")
					result = load_axis_param_3009(format_index, param_node);
				else
					result = load_param_3009(format_index, param_node);
			}
		}
		return result;
	}
}
