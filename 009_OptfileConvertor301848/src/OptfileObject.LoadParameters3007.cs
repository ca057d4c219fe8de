/*
 * Maintains an option file's parameter and format tables through late-bound JScript calls on
 * param_list and format_list. One method drops a register parameter outright or, when it is still
 * in use, adds a uniquely named USER parameter under a fresh id, copies the old entry's settings
 * into it and then calls replace_param with the old and new ids. The other reads format nodes from
 * an XML model, builds a format object with its CDATA description for each, stores it in
 * format_list under its node position and passes each child param node to the axis or the plain
 * parameter loader. Both take the engine from this object and pass it to every late-bound call.
 */
using System;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
	/// <summary>
	/// Removes the parameter stored under key a_s_reg, or replaces it with a USER parameter when
	/// is_param_used reports it is still referenced; a_s_name and a_s_type only shape the
	/// replacement.
	/// </summary>
	public virtual bool remove_param_ex(object a_s_reg, object a_s_name, object a_s_type)
	{
		bool l_b_ret;
		object l_s_param;
		bool l_b_name_found;
		double l_i_suffix;
		object l_s_free_id;
		object l_ps_free_param;
		object l_ps_param;
		Microsoft.JScript.Vsa.VsaEngine l_engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
		// Nothing below sets this to false, so the method returns true on both branches.
		l_b_ret = true;
		if (is_param_used(a_s_reg))
		{
			// Candidate names run a_s_name+"_USER", then "_USER1", "_USER2" and so on; for "SPEED"
			// with "SPEED_USER" already taken the loop settles on "SPEED_USER1".
			l_s_param = Microsoft.JScript.Convert.ToString(a_s_name, true)+"_USER";
			l_b_name_found = false;
			l_i_suffix = 0;
			// The free id is fetched once, before the name search, and becomes the dictionary key
			// of the new parameter, kept apart from its display name.
			l_s_free_id = get_free_param_id("PARAM");
			// Each pass scans every stored parameter's name and stops at the first match; the loop
			// ends only once a pass finds no clash.
			do
			{
				l_b_name_found = false;
				object l_values = new Microsoft.JScript.LateBinding("Values", Microsoft.JScript.Convert.ToObject(this.param_list, l_engine)).GetNonMissingValue();
				System.Collections.IEnumerator l_enum = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(l_values, l_engine));
				while (l_enum.MoveNext() == true)
				{
					object l_existing = l_enum.Current;
					if (Microsoft.JScript.Equality.JScriptEquals(new Microsoft.JScript.LateBinding("name", Microsoft.JScript.Convert.ToObject(l_existing, l_engine)).GetNonMissingValue(), l_s_param) == true)
					{
						l_b_name_found = true;
						break;
					}
				}
				if (l_b_name_found == true)
				{
					l_i_suffix = l_i_suffix+1;
					l_s_param = Microsoft.JScript.Convert.ToString(a_s_name, true)+"_USER"+Microsoft.JScript.Convert.ToString(l_i_suffix);
				}
			}
			while (l_b_name_found);
			// The new parameter is built with type "USER", the caller's type and fixed arguments
			// false, 11 and "".
			ParamObject l_c_user_param = new ParamObject(l_s_param, "USER", a_s_type, false, 11, "");
			((Microsoft.JScript.INeedEngine)l_c_user_param).SetEngine(l_engine);
			new Microsoft.JScript.LateBinding("Add", Microsoft.JScript.Convert.ToObject(this.param_list, l_engine)).Call(new object[]{l_s_free_id, l_c_user_param}, false, false, l_engine);
			// Only an entry still present under a_s_reg can supply settings; if it is missing, the
			// USER parameter keeps the values its constructor gave it.
			if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Contains", Microsoft.JScript.Convert.ToObject(this.param_list, l_engine)).Call(new object[]{a_s_reg}, false, false, l_engine), true))
			{
				l_ps_free_param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[]{l_s_free_id}, false, false, l_engine);
				l_ps_param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[]{a_s_reg}, false, false, l_engine);
				// Copies prefix, postfix, format, init_data and init_mode in turn from the old
				// entry to the new one.
				new Microsoft.JScript.LateBinding("prefix", Microsoft.JScript.Convert.ToObject(l_ps_free_param, l_engine)).SetValue(new Microsoft.JScript.LateBinding("prefix", Microsoft.JScript.Convert.ToObject(l_ps_param, l_engine)).GetNonMissingValue());
				new Microsoft.JScript.LateBinding("postfix", Microsoft.JScript.Convert.ToObject(l_ps_free_param, l_engine)).SetValue(new Microsoft.JScript.LateBinding("postfix", Microsoft.JScript.Convert.ToObject(l_ps_param, l_engine)).GetNonMissingValue());
				new Microsoft.JScript.LateBinding("format", Microsoft.JScript.Convert.ToObject(l_ps_free_param, l_engine)).SetValue(new Microsoft.JScript.LateBinding("format", Microsoft.JScript.Convert.ToObject(l_ps_param, l_engine)).GetNonMissingValue());
				new Microsoft.JScript.LateBinding("init_data", Microsoft.JScript.Convert.ToObject(l_ps_free_param, l_engine)).SetValue(new Microsoft.JScript.LateBinding("init_data", Microsoft.JScript.Convert.ToObject(l_ps_param, l_engine)).GetNonMissingValue());
				new Microsoft.JScript.LateBinding("init_mode", Microsoft.JScript.Convert.ToObject(l_ps_free_param, l_engine)).SetValue(new Microsoft.JScript.LateBinding("init_mode", Microsoft.JScript.Convert.ToObject(l_ps_param, l_engine)).GetNonMissingValue());
			}
			// This runs after the new entry has been added, whether or not any settings were
			// copied.
			replace_param(a_s_reg, l_s_free_id);
		}
		else
		{
			// The Contains check keeps Remove from being called for a key the list lacks.
			if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Contains", Microsoft.JScript.Convert.ToObject(this.param_list, l_engine)).Call(new object[]{a_s_reg}, false, false, l_engine), true))
			{
				new Microsoft.JScript.LateBinding("Remove", Microsoft.JScript.Convert.ToObject(this.param_list, l_engine)).Call(new object[]{a_s_reg}, false, false, l_engine);
			}
		}
		return l_b_ret;
	}

	/// <summary>
	/// Returns true when every format and parameter loads, and false when the format query yields
	/// DBNull or any parameter loader fails.
	/// </summary>
	public virtual bool load_parameters_3007(object a_model_root)
	{
		bool l_b_ret;
		double l_i_param_ix;
		object l_ps_format;
		int l_i_ix;
		object l_s_name;
		object l_s_definition;
		object l_s_description;
		object l_ps_params;
		FormatObject l_c_form;
		Microsoft.JScript.Vsa.VsaEngine l_engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
		l_b_ret = true;
		l_s_name = "";
		l_s_definition = "";
		l_s_description = "";
		// The query is absolute from the document root and resolves the pmp prefix through
		// NamespaceManager.
		l_ps_format = new Microsoft.JScript.LateBinding("SelectNodes", Microsoft.JScript.Convert.ToObject(a_model_root, l_engine)).Call(new object[]{"/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager}, false, false, l_engine);
		// A DBNull result sets the flag to false, so the loop below never runs and the method
		// returns false.
		if (Microsoft.JScript.Equality.JScriptEquals(l_ps_format, System.DBNull.Value))
			l_b_ret = false;
		// Counts are read through late binding and compared with JScript rules; the loop also ends
		// as soon as a loader clears the flag.
		for (l_i_ix = 0; Microsoft.JScript.Relational.JScriptCompare(l_i_ix, new Microsoft.JScript.LateBinding("Count", Microsoft.JScript.Convert.ToObject(l_ps_format, l_engine)).GetNonMissingValue()) < 0 && l_b_ret; l_i_ix = l_i_ix+1)
		{
			l_s_name = "";
			l_s_definition = "";
			l_s_description = "";
			l_s_name = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_format, new object[]{l_i_ix}, false, true, l_engine), l_engine)).Call(new object[]{"name"}, false, false, l_engine);
			// An empty name, and below an empty definition, stops all later formats too, yet the
			// return value stays true.
			if (Microsoft.JScript.Equality.JScriptEquals(l_s_name, ""))
				break;
			l_s_definition = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_format, new object[]{l_i_ix}, false, true, l_engine), l_engine)).Call(new object[]{"definition"}, false, false, l_engine);
			if (Microsoft.JScript.Equality.JScriptEquals(l_s_definition, ""))
				break;
			object l_ps_sub_nodes = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_format, new object[]{l_i_ix}, false, true, l_engine), l_engine)).Call(new object[]{"./pmp:description", NamespaceManager}, false, false, l_engine);
			// The description stays empty unless the description node exists and its first child
			// is a CDATA section.
			if (Microsoft.JScript.Equality.JScriptEquals(l_ps_sub_nodes, System.DBNull.Value) == false)
			{
				object l_first_child = new Microsoft.JScript.LateBinding("ChildNodes", Microsoft.JScript.Convert.ToObject(l_ps_sub_nodes, l_engine)).Call(new object[]{0}, false, true, l_engine);
				if (Microsoft.JScript.Equality.JScriptEquals(l_first_child, System.DBNull.Value) == false
					&& Microsoft.JScript.Equality.JScriptEquals(new Microsoft.JScript.LateBinding("Name", Microsoft.JScript.Convert.ToObject(l_first_child, l_engine)).GetNonMissingValue(), "#cdata-section") == true)
				{
					// This reads child 0 again; it is the same node already checked to be
					// "#cdata-section".
					object l_cdata_child = new Microsoft.JScript.LateBinding("ChildNodes", Microsoft.JScript.Convert.ToObject(l_ps_sub_nodes, l_engine)).Call(new object[]{0}, false, true, l_engine);
					l_s_description = new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject(l_cdata_child, l_engine)).GetNonMissingValue();
				}
			}
			// The format is built from name and definition alone, and the description is set on it
			// afterwards.
			l_c_form = create_format_from_string_1700(l_s_name, l_s_definition);
			l_c_form.description = l_s_description;
			// Formats are keyed by node position, so the parameter loaders below get the same
			// index to link each parameter to this format.
			new Microsoft.JScript.LateBinding("Add", Microsoft.JScript.Convert.ToObject(this.format_list, l_engine)).Call(new object[]{l_i_ix, l_c_form}, false, false, l_engine);
			// The union selects both plain and user parameter children of this format, in document
			// order.
			l_ps_params = new Microsoft.JScript.LateBinding("SelectNodes", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_format, new object[]{l_i_ix}, false, true, l_engine), l_engine)).Call(new object[]{"./pmp:param | pmp:user-param", NamespaceManager}, false, false, l_engine);
			// A failed parameter stops this inner loop and, through the shared flag, the outer one
			// as well.
			for (l_i_param_ix = 0; Microsoft.JScript.Relational.JScriptCompare(l_i_param_ix, new Microsoft.JScript.LateBinding("Count", Microsoft.JScript.Convert.ToObject(l_ps_params, l_engine)).GetNonMissingValue()) < 0 && l_b_ret; l_i_param_ix = l_i_param_ix+1)
			{
				// This goes to the axis loader when "axis" or "wp-axis" is non-empty.
				if (l_b_ret
					&& !(Microsoft.JScript.Equality.JScriptEquals(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_params, new object[]{l_i_param_ix}, false, true, l_engine), l_engine)).Call(new object[]{"axis"}, false, false, l_engine), "")
						&& Microsoft.JScript.Equality.JScriptEquals(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, l_ps_params, new object[]{l_i_param_ix}, false, true, l_engine), l_engine)).Call(new object[]{"wp-axis"}, false, false, l_engine), "")))
				{
					l_b_ret = load_axis_param_3007(l_i_ix, Microsoft.JScript.LateBinding.CallValue(this, l_ps_params, new object[]{l_i_param_ix}, false, true, l_engine));
				}
				else
				{
					l_b_ret = load_param_3000(l_i_ix, Microsoft.JScript.LateBinding.CallValue(this, l_ps_params, new object[]{l_i_param_ix}, false, true, l_engine));
				}
			}
		}
		// This is false only from the DBNull check or a failing loader.
		return l_b_ret;
	}
}
