/*
 * Parses single lines of option-file text into this object's param_list. Each pmpCore_..._1_7_0
 * method matches a_text against one regex held on StaticObject and returns whether it matched. On
 * a match it reads capture groups through late-bound JScript calls, each bound to the engine from
 * INeedEngine.GetEngine. The plane and motion methods add the copy result of a standard template
 * from s_global_data.param_list_std under a fixed key and fill its state_names and state_values
 * slots. The new-group method adds a template copy under a captured key, and the add-value method
 * hands captures to add_group_state_value for an entry looked up by name. correct_user_param_name
 * makes a name unused by appending asterisks.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.JScript;

public partial class OptfileObject : INeedEngine
{
	/// <summary>
	/// Handles a plane-codes line: on a match it adds a PL entry and fills three name/value slot
	/// pairs from capture groups 1 to 3; otherwise it leaves param_list untouched and returns
	/// false.
	/// </summary>
	public virtual bool pmpCore_DefPlane_1_7_0(object a_text)
	{
		// Holds the Match result so its Groups can be read again inside the branch after the
		// Success test.
		object @as;
		object plane_param;
		// The Match call, the Success read and the bool conversion are all late-bound, so the
		// regex object is reached only through its Match member at run time.
		if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Success", Microsoft.JScript.Convert.ToObject((@as = new Microsoft.JScript.LateBinding("Match", Microsoft.JScript.Convert.ToObject(StaticObject.DefPlaneCodesRegex, ((INeedEngine)(this)).GetEngine())).Call(new object[]{a_text}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), true))
		{
			// The value added under PL is what copy returns on the standard PL template, not the
			// template reference itself. This puts the writes below on the added entry rather than
			// straight on the template.
			new Microsoft.JScript.LateBinding("Add", Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)(this)).GetEngine())).Call(new object[]{"PL", (new Microsoft.JScript.LateBinding("copy", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{"PL"}, false, false, ((INeedEngine)(this)).GetEngine()), ((INeedEngine)(this)).GetEngine())).Call(new object[]{}, false, false, ((INeedEngine)(this)).GetEngine()))}, false, false, ((INeedEngine)(this)).GetEngine());
			// plane_param keeps the entry just added, so the following writes reuse it instead of looking
			// "PL" up again. The state_names slots are fixed: 0 is XY, 1 is XZ, 2 is YZ.
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject((plane_param = Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"PL"}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{0}, "XY");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(plane_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{1}, "XZ");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(plane_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{2}, "YZ");
			// Each state_values slot n takes capture group n+1: slot 0 (XY) gets group 1, slot 1
			// (XZ) gets group 2 and slot 2 (YZ) gets group 3. Each value therefore shares its
			// index with the name written above.
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(plane_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{0}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{1}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(plane_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{1}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{2}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(plane_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{2}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{3}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			// True reports only that the regex matched. The PL entry is filled in full before this
			// return.
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Handles a motion-codes line: on a match it adds an MM entry, names five states and fills
	/// their values from capture groups 1 to 5; a non-matching line returns false with no change.
	/// </summary>
	public virtual bool pmpCore_DefMotion_1_7_0(object a_text)
	{
		object @as;
		object motion_param;
		if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Success", Microsoft.JScript.Convert.ToObject((@as = new Microsoft.JScript.LateBinding("Match", Microsoft.JScript.Convert.ToObject(StaticObject.DefMotionCodesRegex, ((INeedEngine)(this)).GetEngine())).Call(new object[]{a_text}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), true))
		{
			// Same step as for PL: the copy result of the standard MM template, not the template
			// reference, is stored under MM in param_list.
			new Microsoft.JScript.LateBinding("Add", Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)(this)).GetEngine())).Call(new object[]{"MM", (new Microsoft.JScript.LateBinding("copy", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{"MM"}, false, false, ((INeedEngine)(this)).GetEngine()), ((INeedEngine)(this)).GetEngine())).Call(new object[]{}, false, false, ((INeedEngine)(this)).GetEngine()))}, false, false, ((INeedEngine)(this)).GetEngine());
			// motion_param keeps the MM entry just added, so later writes skip the lookup. Slots 0
			// to 4 hold LIN, RAP, CW, CCW and SPL in that fixed order.
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject((motion_param = Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"MM"}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{0}, "LIN");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{1}, "RAP");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{2}, "CW");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{3}, "CCW");
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_names", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{4}, "SPL");
			// The first two captures cross over against the slots: LIN (slot 0) takes group 2 and
			// RAP (slot 1) takes group 1, while slots 2 to 4 take groups 3 to 5 in order. Any
			// change to the regex's group order must be matched here.
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{0}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{2}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{1}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{1}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{2}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{3}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{3}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{4}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(new Microsoft.JScript.LateBinding("state_values", Microsoft.JScript.Convert.ToObject(motion_param, ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), new object[]{4}, (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{5}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Handles a new-group line: capture group 1 is the group's key. A template copy is added only
	/// when that key is not yet in param_list.
	/// </summary>
	public virtual bool pmpCore_DefNewGroup_1_7_0(object a_text)
	{
		object @as;
		object group_key;
		if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Success", Microsoft.JScript.Convert.ToObject((@as = new Microsoft.JScript.LateBinding("Match", Microsoft.JScript.Convert.ToObject(StaticObject.DefNewGroupRegex, ((INeedEngine)(this)).GetEngine())).Call(new object[]{a_text}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), true))
		{
			// group_key is assigned inside the test, so the captured text is read once and reused
			// by the Add below. If the key is already present nothing is added, and the existing
			// entry and its values stay as they were.
			if (!Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("ContainsKey", Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)(this)).GetEngine())).Call(new object[]{(group_key = (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{1}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()))}, false, false, ((INeedEngine)(this)).GetEngine()), true))
			{
				// group_key is the captured key. The entry is a copy of the standard template found under
				// that same key.
				new Microsoft.JScript.LateBinding("Add", Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)(this)).GetEngine())).Call(new object[]{group_key, (new Microsoft.JScript.LateBinding("copy", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{group_key}, false, true, ((INeedEngine)(this)).GetEngine()), ((INeedEngine)(this)).GetEngine())).Call(new object[]{}, false, false, ((INeedEngine)(this)).GetEngine()))}, false, false, ((INeedEngine)(this)).GetEngine());
			}
			// A match returns true even when the key already existed, so a repeated definition
			// still counts as handled.
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Handles an add-value line: capture group 1 names a group in param_list, and groups 2 and 3
	/// are the values passed on for it.
	/// </summary>
	public virtual bool pmpCore_AddValueToGroup_1_7_0(object a_text)
	{
		object @as;
		if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Success", Microsoft.JScript.Convert.ToObject((@as = new Microsoft.JScript.LateBinding("Match", Microsoft.JScript.Convert.ToObject(StaticObject.AddValueToGroupRegex, ((INeedEngine)(this)).GetEngine())).Call(new object[]{a_text}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue(), true))
		{
			// The entry is only read from param_list by the name in group 1, never created here.
			// Its name must already have been added, for example by pmpCore_DefNewGroup_1_7_0.
			// add_group_state_value then receives that entry, then group 2's value, then group 3's
			// value, in that order.
			this.add_group_state_value(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{(new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{1}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue())}, false, false, ((INeedEngine)(this)).GetEngine()), (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{2}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()), (new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject((new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(@as, ((INeedEngine)(this)).GetEngine())).Call(new object[]{3}, false, false, ((INeedEngine)(this)).GetEngine())), ((INeedEngine)(this)).GetEngine())).GetNonMissingValue()));
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Returns a_name unchanged when param_name_exists reports it free. Otherwise asterisks are
	/// appended one at a time until the check fails.
	/// </summary>
	public virtual object correct_user_param_name(object a_name)
	{
		while (this.param_name_exists(a_name))
		{
			// Example: if FEED and FEED* both exist, two passes give FEED**. Because one operand
			// of + is a string, this is string concatenation, so after the first pass a_name holds
			// a string even though it is typed object.
			a_name = a_name + "*";
		}

		return a_name;
	}
}
