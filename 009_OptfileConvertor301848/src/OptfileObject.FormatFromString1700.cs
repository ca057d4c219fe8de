#pragma warning disable 108
#pragma warning disable 114

using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
    public virtual FormatObject create_format_from_string_1700(object a_name, object a_definition)
    {
        FormatObject format;
        object num_str;
        object match0;
        object match0_1;
        object match0_2;
        object multiplier_str;
        object match1;
        format = new FormatObject(a_name);
        ((Microsoft.JScript.INeedEngine)format).SetEngine(script_engine());
        // Character 1 selects the output mode; any other character leaves output_to_tape as
        // constructed.
        if (js_equals(late_call(a_definition, "charAt", 1), "-")) format.output_to_tape = 1;
        else if (js_equals(late_call(a_definition, "charAt", 1), "M")) format.output_to_tape = 2;
        else if (js_equals(late_call(a_definition, "charAt", 1), "Q")) format.output_to_tape = 3;
        format.dependency = js_equals(late_call(a_definition, "charAt", 2), "D") ? (object)2 : (object)0;
        format.incremental = js_equals(late_call(a_definition, "charAt", 3), "I") ? (object)1 : (object)0;
        // Character 0 must be a digit, or the conversion throws.
        format.sign = System.Convert.ToInt32(late_call(a_definition, "charAt", 0));
        // Everything after the four leading flag characters holds the metric and imperial parts
        // read by re22.
        num_str = late_call(a_definition, "substr", 4);
        match0 = late_call(StaticObject.MiSplitRegex, "Match", num_str);
        match0_1 = group_value(match0, 1);
        match0_2 = group_value(match0, 2);
        // Zero and width flags come from the metric part when output is in MM or the imperial part
        // is "-the same"; otherwise they come from the imperial part.
        if (js_equals(output_units, "MM") || js_equals(match0_2, "-the same")) multiplier_str = match0_1;
        else multiplier_str = match0_2;
        match1 = late_call(StaticObject.BacktickParamRegex, "Match", multiplier_str);
        // The zero flags sit at characters 0, 2, 1, 3 in that order: lead, trail, int, dec. Each
        // must be a digit, or the conversion throws.
        format.lead_zeros = System.Convert.ToInt32(late_call(multiplier_str, "charAt", 0));
        format.trail_zeros = System.Convert.ToInt32(late_call(multiplier_str, "charAt", 2));
        format.int_zero = System.Convert.ToInt32(late_call(multiplier_str, "charAt", 1));
        format.dec_zero = System.Convert.ToInt32(late_call(multiplier_str, "charAt", 3));
        format.exponent = System.Convert.ToInt32(group_value(match1, 3));
        // Group 4 maps 2 to 0, 0 to 2 and 1 to 1; any other value leaves width_mode unchanged.
        if (System.Convert.ToInt32(group_value(match1, 4)) == 2) format.width_mode = 0;
        else if (System.Convert.ToInt32(group_value(match1, 4)) == 0) format.width_mode = 2;
        else if (System.Convert.ToInt32(group_value(match1, 4)) == 1) format.width_mode = 1;
        format.width = System.Convert.ToInt32(group_value(match1, 6));
        format.dec_sep = System.Convert.ToInt32(group_value(match1, 2));
        match1 = late_call(StaticObject.BacktickParamRegex, "Match", match0_1);
        format.metr_zero_string = group_value(match1, 1);
        format.metr_dec_places = System.Convert.ToInt32(group_value(match1, 5));
        format.metr_scale = StaticObject.string_to_double(group_value(match1, 7));
        // When the imperial part is "-the same", match1 keeps the metric match from the line
        // above, so the imperial zero string, decimal places and scale copy the metric ones.
        if (!js_equals(match0_2, "-the same")) match1 = late_call(StaticObject.BacktickParamRegex, "Match", match0_2);
        format.imper_zero_string = group_value(match1, 1);
        format.imper_dec_places = System.Convert.ToInt32(group_value(match1, 5));
        format.imper_scale = StaticObject.string_to_double(group_value(match1, 7));
        return format;
    }

    public virtual bool skip_command(object code)
    {
        bool result;
        result = false;
        // Only the code "CW" is skipped.
        if (js_equals(code, "CW")) result = true;
        return result;
    }

    public virtual int free_format_id()
    {
        int result;
        Microsoft.JScript.Relational less_than = new Microsoft.JScript.Relational(58);
        result = 0;
        // This returns the lowest id that is not in format_list, or Count when every id below
        // Count is taken. For example, {0, 1, 3} gives 2 and {0, 1, 2} gives 3.
        while (less_than.EvaluateRelational(result, late_get(format_list, "Count")) < 0
            && Microsoft.JScript.Convert.ToBoolean(late_call(format_list, "Contains", result), true))
            result = checked(result + 1);
        return result;
    }

    private bool js_equals(object left, object right)
    {
        return new Microsoft.JScript.Equality(53).EvaluateEquality(left, right);
    }

    private object group_value(object match, int index)
    {
        return late_get(late_call(match, "Groups", index), "Value");
    }
}
