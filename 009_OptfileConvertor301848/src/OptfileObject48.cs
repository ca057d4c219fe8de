/*
 * Turns format-definition text into entries of format_list and binds the listed parameters to that
 * format. pmpCore_DefineFormat_1_7_0 stores the parsed format under a fresh id from
 * free_format_id, while pmpCore_DefineDefaultFormat_1_7_1 stores it under id 0 and falls back to a
 * second pattern if the first fails. Both split the variable section on '|' and give each matched
 * parameter in param_list the format id and a prefix. If a parameter exists only in
 * s_global_data.param_list_std, it is first copied into param_list. correct_user_format_name
 * appends '*' until format_name_exists no longer finds the name.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

public partial class OptfileObject
{
    public virtual bool pmpCore_DefineFormat_1_7_0(object a_name, object a_text)
    {
        bool result = true;
        // Group 1 holds the format body and group 2 the '|'-separated variable list; text that
        // does not match registers nothing and returns false.
        Match format_match = ((Regex)StaticObject.DefineFormatRegex).Match(Microsoft.JScript.Convert.ToString(a_text, true));
        if (!format_match.Success)
            return false;

        // The format is added to format_list before any variable is examined, so it stays
        // registered even when no variable entry matches.
        int newfid = free_format_id();
        object format_holder = format_match.Groups[1].Value;
        object variables_holder = format_match.Groups[2].Value;
        ((IDictionary)format_list).Add(newfid, create_format_from_string_1700(a_name, format_holder));
        // An empty variable section still returns true, since the format was already added.
        if (((string)variables_holder).Length == 0)
        {
            return true;
        }

        string[] variables = ((string)variables_holder).Split('|');
        for (int qq_ = 0; qq_ < variables.Length; qq_++)
        {
            // Entries that fail the pattern are skipped. In a match, group 2 is the parameter name
            // and group 1, after subst2symbols, becomes its prefix.
            Match variable_match = ((Regex)StaticObject.BacktickUpperRegex).Match(variables[qq_]);
            if (variable_match.Success)
            {
                object variable_holder = variable_match.Groups[2].Value;
                object expression_ = StaticObject.subst2symbols(variable_match.Groups[1].Value);
                if (((IDictionary)param_list).Contains(variable_holder))
                {
                    dynamic param = ((IDictionary)param_list)[variable_holder];
                    param.format = newfid;
                    param.prefix = expression_;
                }
                else if (((IDictionary)s_global_data.param_list_std).Contains(variable_holder))
                {
                    // A name found only in the standard list gets its own copy in param_list
                    // before format and prefix are set. Names in neither list are ignored.
                    object param_copy = ((dynamic)((IDictionary)s_global_data.param_list_std)[variable_holder]).copy();
                    ((IDictionary)param_list).Add(variable_holder, param_copy);
                    dynamic param = ((IDictionary)param_list)[variable_holder];
                    param.format = newfid;
                    param.prefix = expression_;
                }
            }
        }
        // result is never changed after it is set, so every text that matched the format pattern
        // returns true.
        return result;
    }

    public virtual object correct_user_format_name(object a_name)
    {
        // For example, if "Mine" and "Mine*" both exist, the loop returns "Mine**".
        while (((OptfileObject)this).format_name_exists(a_name))
        {
            a_name = (Microsoft.JScript.Convert.ToString(a_name, true) + "*");
        }
        return a_name;
    }

    public virtual bool pmpCore_DefineDefaultFormat_1_7_1(object a_text)
    {
        // Id 0 is reserved for the default format; IDictionary.Add raises an exception if that key
        // is already present.
        Match format_match = ((Regex)StaticObject.DefineDefaultFormatRegex).Match(Microsoft.JScript.Convert.ToString(a_text, true));
        if (format_match.Success)
        {
            object format_holder = format_match.Groups[1].Value;
            object variables_holder = format_match.Groups[2].Value;
            ((IDictionary)format_list).Add(System.Convert.ToInt32(0), ((OptfileObject)this).create_format_from_string_1700("Default format", format_holder));
            if (((string)variables_holder).Length > 0)
            {
                string[] variables = ((string)variables_holder).Split('|');
                for (int qq_ = 0; qq_ < variables.Length; qq_++)
                {
                    Match variable_match = ((Regex)StaticObject.BacktickUpperRegex).Match(variables[qq_]);
                    if (variable_match.Success)
                    {
                        object variable_holder = variable_match.Groups[2].Value;
                        object expression_ = StaticObject.subst2symbols(variable_match.Groups[1].Value);
                        if (((IDictionary)param_list).Contains(variable_holder))
                        {
                            dynamic param = ((IDictionary)param_list)[variable_holder];
                            // Parameters tied to the default format get format id 0 instead of a
                            // fresh id.
                            param.format = 0;
                            param.prefix = expression_;
                        }
                        else if (((IDictionary)s_global_data.param_list_std).Contains(variable_holder))
                        {
                            object param_copy = ((dynamic)((IDictionary)s_global_data.param_list_std)[variable_holder]).copy();
                            ((IDictionary)param_list).Add(variable_holder, param_copy);
                            dynamic param = ((IDictionary)param_list)[variable_holder];
                            param.format = 0;
                            param.prefix = expression_;
                        }
                    }
                }
            }
        }
        else
        {
            // Fallback for text without a variable section: only group 1 is used, as the format
            // body.
            Match default_match = ((Regex)StaticObject.DefineDefaultFormatNameRegex).Match(Microsoft.JScript.Convert.ToString(a_text, true));
            if (!default_match.Success)
                return false;
            ((IDictionary)format_list).Add(System.Convert.ToInt32(0), ((OptfileObject)this).create_format_from_string_1700("Default format", default_match.Groups[1].Value));
        }
        return true;
    }
}
