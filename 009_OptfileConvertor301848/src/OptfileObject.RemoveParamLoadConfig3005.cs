/*
 * Renames or removes a named parameter across the option data held in block_list, param_list and
 * script_text, and reads extra configuration settings, using JScript late binding throughout.
 * remove_DV rewrites "DV" to "PM" in item codes, value types, link collections and script text,
 * then drops "DV" from param_list. remove_param removes a given parameter from each block's frames
 * and from each STRUCT parameter's frames through remove_param_in_frame_list, then from
 * param_list. load_config_3005 runs load_config_3003 and then reads two more settings. The private
 * helpers resolve members by name at run time, each fetching the engine through INeedEngine.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Collections;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
	public virtual bool remove_DV()
	{
		//return code
		bool result;
		//locals
		double frame_index, item_index;
		object block, frames, links;
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		// These objects give script-style loose comparison, so values are coerced as JScript would
		// before being compared.
		Equality equal = new Equality((int)JSToken.Equal);
		Relational less_than = new Relational((int)JSToken.LessThan);

		result = true;
		block = null;
		// Walks the values of block_list the same way a JScript for-in loop would.
		IEnumerator blocks = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(get_member(block_list, "Values"), engine));
		while (blocks.MoveNext())
		{
			block = blocks.Current;
			frames = get_member(block, "frames_list");
			// EvaluateRelational is negative while frame_index is below length, and length is
			// re-read on every pass.
			for (frame_index = 0; less_than.EvaluateRelational(frame_index, get_member(frames, "length")) < 0; frame_index += 1)
			{
				// The bound is re-resolved each pass through frame_at and items_list, so each item
				// lookup repeats the late-bound walk.
				for (item_index = 0; less_than.EvaluateRelational(item_index, get_member(get_member(frame_at(frames, frame_index), "items_list"), "length")) < 0; item_index += 1)
				{
					if (equal.EvaluateEquality(get_member(item_at(frames, frame_index, item_index), "code"), "DV"))
					{
						set_member(item_at(frames, frame_index, item_index), "code", "PM");
					}
					// Only items whose value_type equals 2 or 4 and whose value equals "DV" get
					// value_type 0; the value itself is left as "DV".
					if ((equal.EvaluateEquality(get_member(item_at(frames, frame_index, item_index), "value_type"), 2)
						|| equal.EvaluateEquality(get_member(item_at(frames, frame_index, item_index), "value_type"), 4))
						&& equal.EvaluateEquality(get_member(item_at(frames, frame_index, item_index), "value"), "DV"))
					{
						set_member(item_at(frames, frame_index, item_index), "value_type", 0);
					}
					links = get_member(item_at(frames, frame_index, item_index), "links");
					if (Microsoft.JScript.Convert.ToBoolean(call_member(links, "Contains", "DV"), true))
					{
						links = get_member(item_at(frames, frame_index, item_index), "links");
						// Adds "PM" only when it is absent, so an item already linking to "PM"
						// keeps its existing entry.
						if (!Microsoft.JScript.Convert.ToBoolean(call_member(links, "Contains", "PM"), true))
						{
							links = get_member(item_at(frames, frame_index, item_index), "links");
							call_member(links, "Add", "PM", call_member(get_member(item_at(frames, frame_index, item_index), "links"), "Remove", "DV"));
						}
						links = get_member(item_at(frames, frame_index, item_index), "links");
						// "DV" is removed whether or not "PM" was added above.
						call_member(links, "Remove", "DV");
					}
				}
			}
		}
		// Script text is rewritten after the block walk, so blocks see the old text; each quoted "DV"
		// literal becomes the "%pr(PM)%" reference form, not plain "PM".
		script_text = call_member(call_member(script_text, "split", "\"DV\""), "join", "\"%pr(PM)%\"");
		// Quoted "%pr(DV)%" references are a separate pattern, since the first split on "\"DV\""
		// cannot match inside them.
		script_text = call_member(call_member(script_text, "split", "\"%pr(DV)%\""), "join", "\"%pr(PM)%\"");
		// The parameter entry goes last, after every reference has been moved to "PM"; the method
		// always returns true.
		call_member(param_list, "Remove", "DV");
		return result;
	}
	/// <summary>
	/// Returns false when the configuration node equals DBNull; otherwise returns what
	/// load_config_3003 returns.
	/// </summary>
	public virtual bool load_config_3005(object a_model_root)
	{
		//return code
		bool result;
		//locals
		object configuration, setting;

		result = true;
		configuration = call_member(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration", NamespaceManager);
		if (Microsoft.JScript.Equality.JScriptEquals(configuration, System.DBNull.Value))
			result = false;
		if (result)
		{
			result = load_config_3003(a_model_root);

		}
		// The separator and trim settings are read even when result is false, and only overwrite
		// the fields when their nodes are found.
		setting = call_member(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-separator", NamespaceManager);
		if (!Microsoft.JScript.Equality.JScriptEquals(setting, System.DBNull.Value))
		{
			config_separator = call_member(setting, "GetAttribute", "value");
		}
		setting = call_member(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", NamespaceManager);
		if (!Microsoft.JScript.Equality.JScriptEquals(setting, System.DBNull.Value))
		{
			config_trim_spaces = call_member(setting, "GetAttribute", "value");

		}
		return result;
	}
	/// <summary>
	/// Always returns true; block frames are cleaned first, then STRUCT parameters, then the
	/// param_list entry itself.
	/// </summary>
	public virtual bool remove_param(object a_reg)
	{
		//return code
		bool result;
		//locals
		object block, param;
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		Equality equal = new Equality((int)JSToken.Equal);

		result = true;
		block = null;
		IEnumerator blocks = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(get_member(block_list, "Values"), engine));
		while (blocks.MoveNext())
		{
			block = blocks.Current;
			remove_param_in_frame_list(get_member(block, "frames_list"), a_reg);
		}
		param = null;
		IEnumerator parameters = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(get_member(param_list, "Values"), engine));
		while (parameters.MoveNext())
		{
			param = parameters.Current;
			// Only parameters of type "STRUCT" have a frames_list that is walked.
			if (equal.EvaluateEquality(get_member(param, "type"), "STRUCT"))
			{
				remove_param_in_frame_list(get_member(param, "frames_list"), a_reg);

			}
		}
		// Remove runs only after Contains reports the key is present.
		if (Microsoft.JScript.Convert.ToBoolean(call_member(param_list, "Contains", a_reg), true))
		{
			call_member(param_list, "Remove", a_reg);

		}
		return result;
	}

	private object get_member(object target, string name)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		return new LateBinding(name, Microsoft.JScript.Convert.ToObject(target, engine)).GetNonMissingValue();
	}

	private void set_member(object target, string name, object value)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		new LateBinding(name, Microsoft.JScript.Convert.ToObject(target, engine)).SetValue(value);
	}

	private object call_member(object target, string name, params object[] arguments)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		// Both flags false make this a plain method call rather than a constructor call or an
		// index.
		return new LateBinding(name, Microsoft.JScript.Convert.ToObject(target, engine)).Call(arguments, false, false, engine);
	}

	private object frame_at(object frames, double frame_index)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		object this_object = ((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject();
		// With brackets set, this evaluates frames[frame_index].
		return LateBinding.CallValue(this_object, frames, new object[] { frame_index }, false, true, engine);
	}

	private object item_at(object frames, double frame_index, double item_index)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		// Evaluates frames[frame_index].items_list[item_index], re-fetching the frame on every
		// call.
		return new LateBinding("items_list", Microsoft.JScript.Convert.ToObject(frame_at(frames, frame_index), engine)).Call(new object[] { item_index }, false, true, engine);
	}
}
