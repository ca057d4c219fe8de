/*
 * Reads group definitions from an XSLT model, then adds fixed machine-specific parameters.
 * load_group_0017 finds the template named DefineGroups and walks its direct children. For each
 * xsl:if child, it takes a call name from the child's first attribute using a shared regex, and
 * passes the whole attribute text to the matching pmpCore handler. An unknown name or a handler
 * returning false ends the walk. Five parameter entries are taken from the standard list and given
 * their own state names only if every step succeeded.
 */
using System;
using Microsoft.JScript;

public partial class OptfileObject : INeedEngine
{
public virtual bool load_group_0017(    Object a_model_root)
{
	bool l_success = true;

	dynamic l_mach_specific_node;
	dynamic l_groups_node;
	int l_child_index;
	// NamespaceManager resolves the xsl prefix in this XPath; a null or DBNull result marks
	// failure.
	l_groups_node = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]", NamespaceManager);
	if (l_groups_node == null || l_groups_node is DBNull)
		l_success = false;

	l_child_index = 0;
	// l_success is tested first, so ChildNodes is never read when the template node was not found.
	while (l_success && ((l_child_index) < (l_groups_node.ChildNodes.Count)))
	{
		// Children other than xsl:if, such as whitespace or comments, are skipped and do not
		// change l_success.
		if ((l_groups_node.ChildNodes[l_child_index].Name) == "xsl:if")
		{
			string l_condition = l_groups_node.ChildNodes[l_child_index].Attributes[0].Value;
			// Groups[1] is the first capture group; when the regex does not match, its Value is
			// empty and the else branch below fails the load.
			string l_group_name = ((System.Text.RegularExpressions.Regex)StaticObject.PmpCoreCallRegex).Match(l_condition).Groups[1].Value;
			if ((l_group_name) == "DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes")
			{
				l_success = pmpCore_DefCoolant_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "DefCutterComp_ON_OFF_LEFT_RIGHT_Codes")
			{
				l_success = pmpCore_DefCutterComp_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "DefSpinDirection_CW_CCW_Codes")
			{
				l_success = pmpCore_DefSpinDirection_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "DefPlane_XY_XZ_YZ_Codes")
			{
				l_success = pmpCore_DefPlane_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "DefMotion_RAP_LIN_CW_CCW_SPL_Codes")
			{
				l_success = pmpCore_DefMotion_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "DefNewGroup")
			{
				l_success = pmpCore_DefNewGroup_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "AddValueToGroup")
			{
				l_success = pmpCore_AddValueToGroup_1_7_0(l_groups_node.ChildNodes[l_child_index].Attributes[0].Value);
			}
			else if ((l_group_name) == "#text")
			{
			}
			else
			{
				l_success = false;
			}
		}
		l_child_index += 1;
	}

	if (l_success)
	{
		((dynamic)param_list).Add("MZ", ((dynamic)s_global_data.param_list_std)["MZ"].copy());
		l_mach_specific_node = ((dynamic)param_list)["MZ"];
		l_mach_specific_node.state_names[0] = "ON";
		l_mach_specific_node.state_names[1] = "OFF";
		l_mach_specific_node.state_values[0] = "";
		l_mach_specific_node.state_values[1] = "";
	}

	if (l_success)
	{
		((dynamic)param_list).Add("WM", ((dynamic)s_global_data.param_list_std)["WM"].copy());
		l_mach_specific_node = ((dynamic)param_list)["WM"];
		l_mach_specific_node.state_names[0] = "euler";
		l_mach_specific_node.state_names[1] = "machine";
		l_mach_specific_node.state_values[0] = "";
		l_mach_specific_node.state_values[1] = "";
	}

	if (l_success)
	{
		((dynamic)param_list).Add("MW", ((dynamic)s_global_data.param_list_std)["MW"].copy());
		l_mach_specific_node = ((dynamic)param_list)["MW"];
		l_mach_specific_node.state_names[0] = "ON";
		l_mach_specific_node.state_names[1] = "OFF";
		l_mach_specific_node.state_values[0] = "";
		l_mach_specific_node.state_values[1] = "";
	}

	if (l_success)
	{
		((dynamic)param_list).Add("TA", ((dynamic)s_global_data.param_list_std)["TA"].copy());
		l_mach_specific_node = ((dynamic)param_list)["TA"];
		// TA has three states, so indexes 0 to 2 are filled instead of the usual 0 and 1.
		l_mach_specific_node.state_names[0] = "3axis";
		l_mach_specific_node.state_names[1] = "5axis";
		l_mach_specific_node.state_names[2] = "3+2";
		l_mach_specific_node.state_values[0] = "";
		l_mach_specific_node.state_values[1] = "";
		l_mach_specific_node.state_values[2] = "";
	}

	if (l_success)
	{
		((dynamic)param_list).Add("TC", ((dynamic)s_global_data.param_list_std)["TC"].copy());
		l_mach_specific_node = ((dynamic)param_list)["TC"];
		l_mach_specific_node.state_names[0] = "ON";
		l_mach_specific_node.state_names[1] = "OFF";
		l_mach_specific_node.state_values[0] = "";
		l_mach_specific_node.state_values[1] = "";
	}

	// Nothing after the loop changes l_success, so the result is decided by the template lookup
	// and the handler calls.
	return l_success;
}
}
