using System;
using System.Collections;
using Microsoft.JScript;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
    /// <summary>
    /// Searches for the first candidate id that param_list does not yet contain. Each candidate is
    /// the AlphaNumeric form of a type number followed by the AlphaNumeric form of an id number.
    /// Types are scanned from low to high, and for each type every id number is tried before the
    /// next type. The first free id is returned, so the result depends on what is already in
    /// param_list.
    /// </summary>
    public virtual object get_free_param_id(object a_s_type)
    {
        object s_id;
        double s_type;
        // These zero defaults apply when a_s_type matches neither string. Both loops then run
        // once, with type 0 and number 0, so only one candidate is checked.
        double d_type_from = 0;
        double d_type_to = 0;
        double d_id_from = 0;
        double d_id_to = 0;
        // The checks use strict equality, so only these exact string values select a range and no
        // type conversion takes place.
        if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM"))
        {
            // This gives 16 types times 36 numbers, which is 576 candidates. The first one tried
            // is AlphaNumeric(10) + AlphaNumeric(0), and the last is AlphaNumeric(25) +
            // AlphaNumeric(35).
            d_type_from = 10;
            d_type_to = 25;
            d_id_from = 0;
            d_id_to = 35;
        }
        else if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM_AXIS"))
        {
            // This gives 2 types times 36 numbers, which is 72 candidates, tried in the order
            // 26/0, 26/1 and so on up to 27/35.
            d_type_from = 26;
            d_type_to = 27;
            d_id_from = 0;
            d_id_to = 35;
        };
        for (s_type = d_type_from; s_type <= d_type_to; s_type = s_type + 1)
        {
            for (double s_number = d_id_from; s_number <= d_id_to; s_number = s_number + 1)
            {
                // Both parts are built by calling s_global_data.AlphaNumeric through late binding.
                // The leading "" makes the + join the two parts as strings rather than add them as
                // numbers.
                s_id = ("" + Microsoft.JScript.Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] {
                    s_type
                }, false, true, ((Microsoft.JScript.INeedEngine)this).GetEngine()), true)) + Microsoft.JScript.Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] {
                    s_number
                }, false, true, ((Microsoft.JScript.INeedEngine)this).GetEngine()), true);
                // The Contains binding is built again for every candidate, so any change to
                // param_list between calls is picked up.
                Microsoft.JScript.LateBinding contains_call = new Microsoft.JScript.LateBinding("Contains");
                contains_call.obj = Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Convert.ToBoolean(contains_call.Call(new object[] {
                    s_id
                }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), true))
                {
                    return s_id;
                };
            };
        };
        // An empty string means every candidate in the range is already taken.
        return "";
    }
    /// <summary>
    /// This method ignores its argument and always reports success.
    /// </summary>
    public virtual bool pre_load(object a_version_prefix)
    {
        return true;
    }
    /// <summary>
    /// Reports whether the register a_s_reg is referenced anywhere. It checks the script text
    /// first, then the items of every block, then the items of the params, and returns true at the
    /// first match.
    /// </summary>
    public virtual bool is_param_used(object a_s_reg)
    {
        Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
        Microsoft.JScript.LateBinding index_of_call = new Microsoft.JScript.LateBinding("indexOf");
        index_of_call.obj = Microsoft.JScript.Convert.ToObject(script_text, engine);
        // The check passes when indexOf finds the literal "%pr(<reg>)" at any position, so a match
        // at position 0 also counts.
        if (new Microsoft.JScript.Relational(60).EvaluateRelational(index_of_call.Call(new object[] {
            "%pr(" + Microsoft.JScript.Convert.ToString(a_s_reg, true) + ")"
        }, false, false, engine), 0) >= 0)
        {
            return true;
        };
        // These comparison objects are created once and reused by every test in both scans below.
        Microsoft.JScript.Relational less_than = new Microsoft.JScript.Relational(58);
        Microsoft.JScript.Equality equal = new Microsoft.JScript.Equality(53);
        Microsoft.JScript.Equality not_equal = new Microsoft.JScript.Equality(54);
        object s_block;
        Microsoft.JScript.LateBinding block_values = new Microsoft.JScript.LateBinding("Values");
        block_values.obj = Microsoft.JScript.Convert.ToObject(block_list, engine);
        // The loop walks the values of block_list rather than its keys.
        System.Collections.IEnumerator block_enumerator = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(block_values.GetNonMissingValue(), engine));
        while (block_enumerator.MoveNext())
        {
            s_block = block_enumerator.Current;
            // frames_list is read once per block. Its length is read again on every loop test.
            object a_frames_list = new Microsoft.JScript.LateBinding("frames_list", Microsoft.JScript.Convert.ToObject(s_block, engine)).GetNonMissingValue();
            double i_frame;
            // Each frame is fetched by calling a_frames_list with the index, and its items_list
            // length bounds the inner loop.
            for (i_frame = 0; less_than.EvaluateRelational(i_frame, new Microsoft.JScript.LateBinding("length", Microsoft.JScript.Convert.ToObject(a_frames_list, engine)).GetNonMissingValue()) < 0; i_frame = i_frame + 1)
            {
                double i_struct;
                for (i_struct = 0; less_than.EvaluateRelational(i_struct, new Microsoft.JScript.LateBinding("length", Microsoft.JScript.Convert.ToObject(new Microsoft.JScript.LateBinding("items_list", Microsoft.JScript.Convert.ToObject(LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(object)engine.ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new object[] {
                    i_frame
                }, false, true, engine), engine)).GetNonMissingValue(), engine)).GetNonMissingValue()) < 0; i_struct = i_struct + 1)
                {
                    // The frame is fetched again here because the loop condition above does not
                    // keep it. The item is then obtained by calling items_list with i_struct.
                    object s_item = new Microsoft.JScript.LateBinding("items_list", Microsoft.JScript.Convert.ToObject(LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(object)engine.ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new object[] {
                        i_frame
                    }, false, true, engine), engine)).Call(new object[] {
                        i_struct
                    }, false, true, engine);
                    // A direct match happens when the item's own code equals the register.
                    if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("code", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), a_s_reg))
                    {
                        return true;
                    };
                    // Only items whose code passes this negated not_equal test against "text" go
                    // on to the value check.
                    if (!not_equal.EvaluateEquality(new Microsoft.JScript.LateBinding("code", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), "text"))
                    {
                        // Among those items, only value_type 2 has its value compared with the
                        // register. Other value types are never matched on value.
                        if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("value_type", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), 2))
                        {
                            if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("value", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), a_s_reg))
                            {
                                return true;
                            };
                        };
                    };
                };
            };
        };
        // The second scan repeats the block scan's frame and item rules on the values of
        // param_list.
        Microsoft.JScript.LateBinding param_values = new Microsoft.JScript.LateBinding("Values");
        param_values.obj = Microsoft.JScript.Convert.ToObject(param_list, engine);
        System.Collections.IEnumerator param_enumerator = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(param_values.GetNonMissingValue(), engine));
        while (param_enumerator.MoveNext())
        {
            object s_param = param_enumerator.Current;
            // This type test decides which params are skipped. The rest have their frames_list
            // scanned.
            if (!not_equal.EvaluateEquality(new Microsoft.JScript.LateBinding("type", Microsoft.JScript.Convert.ToObject(s_param, engine)).GetNonMissingValue(), "STRUCT"))
            {
                continue;
            };
            object a_frames_list = new Microsoft.JScript.LateBinding("frames_list", Microsoft.JScript.Convert.ToObject(s_param, engine)).GetNonMissingValue();
            double i_frame;
            for (i_frame = 0; less_than.EvaluateRelational(i_frame, new Microsoft.JScript.LateBinding("length", Microsoft.JScript.Convert.ToObject(a_frames_list, engine)).GetNonMissingValue()) < 0; i_frame = i_frame + 1)
            {
                double i_struct;
                for (i_struct = 0; less_than.EvaluateRelational(i_struct, new Microsoft.JScript.LateBinding("length", Microsoft.JScript.Convert.ToObject(new Microsoft.JScript.LateBinding("items_list", Microsoft.JScript.Convert.ToObject(LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(object)engine.ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new object[] {
                    i_frame
                }, false, true, engine), engine)).GetNonMissingValue(), engine)).GetNonMissingValue()) < 0; i_struct = i_struct + 1)
                {
                    object s_item = new Microsoft.JScript.LateBinding("items_list", Microsoft.JScript.Convert.ToObject(LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(object)engine.ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new object[] {
                        i_frame
                    }, false, true, engine), engine)).Call(new object[] {
                        i_struct
                    }, false, true, engine);
                    if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("code", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), a_s_reg))
                    {
                        return true;
                    };
                    if (!not_equal.EvaluateEquality(new Microsoft.JScript.LateBinding("code", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), "text"))
                    {
                        if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("value_type", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), 2))
                        {
                            if (equal.EvaluateEquality(new Microsoft.JScript.LateBinding("value", Microsoft.JScript.Convert.ToObject(s_item, engine)).GetNonMissingValue(), a_s_reg))
                            {
                                return true;
                            };
                        };
                    };
                };
            };
        };
        // This is reached only when neither the script text, nor any block item, nor any scanned
        // param item refers to the register.
        return false;
    }
}
