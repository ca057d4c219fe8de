/*
 * Updates an option file's parameter list according to its numeric file version. add_dummy_list
 * calls add_dummy_param for codes that older versions lack, and delete_dummy_list removes, renames
 * or rewrites the states of codes for the versions it covers. Both methods read file_version again
 * at every check through file_version_number. The other methods reset init_mode 2 to 0 on
 * parameter objects, substitute %pr(...)% references in script_text from param_replacements, and
 * read the output units and angle from a matched init program text.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Microsoft.JScript;

public partial class OptfileObject
{
	/// <summary>
	/// Converts file_version with JScript rules. A numeric string such as "3010" gives 3010, while
	/// text that is not a number gives NaN, which makes every version comparison below false and so
	/// skips every step.
	/// </summary>
	private double file_version_number()
	{
		return Microsoft.JScript.Convert.ToNumber(file_version);
	}

	public virtual bool add_dummy_list()
	{
		// Each step runs only while result is still true, so the first call that returns false
		// stops all later steps and becomes the return value. The version is tested at each step.
		// For 3010 the <= 3004, <= 3005 and <= 3009 groups are skipped, while the <= 3012 group
		// and the < 3017 group are added.
		var result = true;
		if (result && file_version_number() <= 3004)
		{
			result = add_dummy_param("DV", "r");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("ZE", "s");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("S+", "s");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("S-", "s");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("S/", "s");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("DX", "r");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("DJ", "r");
		}
		if (result && file_version_number() <= 3005)
		{
			result = add_dummy_param("DK", "r");
		}
		if (result && file_version_number() <= 3012)
		{
			result = add_dummy_param("AZ", "r");
		}
		if (result && file_version_number() <= 3012)
		{
			result = add_dummy_param("EL", "r");
		}
		if (result && file_version_number() <= 3012)
		{
			result = add_dummy_param("SA", "r");
		}
		if (result && file_version_number() <= 3012)
		{
			result = add_dummy_param("WA", "r");
		}
		if (result && file_version_number() <= 3012)
		{
			result = add_dummy_param("WE", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("AL", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("UI", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("UO", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("UA", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MC", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("DS", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("EX", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("AM", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MR", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("S1", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("CE", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("CQ", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("LV", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("AD", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MS", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MX", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MG", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("ML", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("SB", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("MT", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = add_dummy_param("ES", "s");
		}
		// This test is strictly less than, unlike the groups above, so version 3017 itself gets
		// none of these six codes.
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("XL", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("YL", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("ZL", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("XH", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("YH", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = add_dummy_param("ZH", "r");
		}
		return result;
	}



	public virtual bool delete_dummy_list()
	{
		// Uses the same chaining as add_dummy_list: a false return ends the run. For each code
		// that it removes by name, the version threshold is the same one add_dummy_list used when
		// adding that code.
		var result = true;
		if (result && file_version_number() <= 3005)
		{
			result = remove_param("ZE");
		}
		if (result && file_version_number() <= 3005)
		{
			result = remove_param("S+");
		}
		if (result && file_version_number() <= 3005)
		{
			result = remove_param("S-");
		}
		if (result && file_version_number() <= 3005)
		{
			result = remove_param("S/");
		}
		if (result && file_version_number() <= 3005)
		{
			// From here DX, DJ and DK are passed to replace_param with new codes instead of being
			// removed.
			result = replace_param("DX", "VI");
		}
		if (result && file_version_number() <= 3005)
		{
			result = replace_param("DJ", "VJ");
		}
		if (result && file_version_number() <= 3005)
		{
			result = replace_param("DK", "VK");
		}
		if (result && file_version_number() <= 3005)
		{
			result = replace_state("MK", "NONE", "CUTTING");
		}
		if (result && file_version_number() <= 3008)
		{
			result = replace_state("WM", "euler", "EULER");
		}
		if (result && file_version_number() <= 3008)
		{
			result = replace_state("WM", "machine", "MACHINE");
		}
		if (result && file_version_number() <= 3008)
		{
			result = replace_state("TA", "3axis", "3AXIS");
		}
		if (result && file_version_number() <= 3008)
		{
			result = replace_state("TA", "5axis", "5AXIS");
		}
		// These state rewrites must run before the rename below, because after it the entries are
		// addressed as XP rather than MZ. For version 3006 only the rename and the state removals
		// run; for 3015 neither block runs.
		if (result && file_version_number() >= 3007 && file_version_number() <= 3014)
		{
			result = replace_state("MZ", "PIVOT", "OFF");
			// Each inner call is made only if the previous one returned true.
			if (result)
			{
				result = replace_state("MZ", "GAUGE_FACE", "ON");
			}
			if (result)
			{
				result = replace_state("MZ", "TOOL_TIP", "ON");
			}
		}
		if (result && file_version_number() <= 3014)
		{
			result = replace_param("MZ", "XP");
			if (result)
			{
				result = remove_state("XP", "TOOL_TIP");
			}
			if (result)
			{
				result = remove_state("XP", "GAUGE_FACE");
			}
			if (result)
			{
				result = remove_state("XP", "PIVOT");
			}
		}
		if (result && file_version_number() <= 3004)
		{
			remove_DV();
		}
		// remove_param_ex receives the code, a text and a one-letter type. The type letter is the
		// same one that add_dummy_list passed to add_dummy_param for that code.
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("AL", "Arc is user lin tolerance used", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("UI", "Input Units", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("UO", "Output Units", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("UA", "Angular Units", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MC", "Machine Control Name", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("DS", "Decimal Separator", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("EX", "Exponent Letter", "s");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("AM", "Arc Interpolation Mode", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MR", "Arc Maximum Radius", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("S1", "Arc Minimum Radius", "r");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("CE", "Arc Output Enable", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("CQ", "Arc Quadrant Split Enable", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("LV", "Arc PM-Post Linearisation Used", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("AD", "Circle is arc CW", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MS", "Multi-Axis Mode", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MX", "Multi-Axis State", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MG", "Multi-Axis Program", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("ML", "Use Multi-Axis Linearisation", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("SB", "Spline Status", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("MT", "Multi-Axis Tolerance Mode", "i");
		}
		if (result && file_version_number() <= 3009)
		{
			result = remove_param_ex("ES", "Permanent Line End", "s");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("XL", "X Min", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("YL", "Y Min", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("ZL", "Z Min", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("XH", "X Max", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("YH", "Y Max", "r");
		}
		if (result && file_version_number() < 3017)
		{
			result = remove_param_ex("ZH", "Z Max", "r");
		}
		return result;
	}



	/// <summary>
	/// Walks the values of param_list and sets init_mode to 0 wherever it numerically equals 2.
	/// Values of other types and other modes are left as they were. Only properties of the stored
	/// objects change; no entries are added to or removed from the dictionary.
	/// </summary>
	public virtual void init_2_to_0()
	{
		foreach (Object param in ((IDictionary)param_list).Values)
		{
			ParamObject param_object = param as ParamObject;
			if (param_object != null)
			{
				if (Microsoft.JScript.Convert.ToNumber(param_object.init_mode) == 2)
				{
					param_object.init_mode = 0;
				}
				// The continue keeps a value from being tested against the later types once one
				// cast has succeeded.
				continue;
			}
			ParamAxisObject axis_object = param as ParamAxisObject;
			if (axis_object != null)
			{
				if (Microsoft.JScript.Convert.ToNumber(axis_object.init_mode) == 2)
				{
					axis_object.init_mode = 0;
				}
				continue;
			}
			ParamGroupObject group_object = param as ParamGroupObject;
			if (group_object != null)
			{
				if (Microsoft.JScript.Convert.ToNumber(group_object.init_mode) == 2)
				{
					group_object.init_mode = 0;
				}
			}
		}
	}



	/// <summary>
	/// For each key of param_replacements, builds a pattern for the literal text %pr(key)% and
	/// replaces every occurrence in script_text. The key is escaped, so characters such as dots
	/// match themselves. Keys are applied one after another, so a replacement value that itself
	/// contains %pr(...)% can be replaced again by a later key. Always returns true.
	/// </summary>
	public virtual bool replace_conflicted_params_in_script()
	{
		IDictionary replacements = (IDictionary)param_replacements;
		foreach (Object key in replacements.Keys)
		{
			// Each $ in the value is doubled so Regex.Replace emits it literally. A value X$1 is
			// written as X$1 rather than being read as a group reference.
			script_text = new Regex("%pr\\(" + Regex.Escape(Microsoft.JScript.Convert.ToString(key, true)) + "\\)%").Replace(
				Microsoft.JScript.Convert.ToString(script_text, true),
				Microsoft.JScript.Convert.ToString(replacements[key], true).Replace("$", "$$"));
		}
		return true;
	}



	public virtual bool pmpCore_InitProgram_1_7_0(Object a_text)
	{
		Match match;
		// InitProgramRegex comes from StaticObject. Only its groups 2 and 3 are read here; group 1
		// is not used.
		match = ((Regex)StaticObject.InitProgramRegex).Match(Microsoft.JScript.Convert.ToString(a_text, true));
		// When there is no match, both output fields keep their earlier values.
		if (!match.Success)
		{
			return false;
		}
		else
		{
			// A group that took no part in the match yields an empty string, which is stored as it
			// is.
			output_units = match.Groups[2].Value;
			output_angle = match.Groups[3].Value;
			return true;
		}
	}
}
