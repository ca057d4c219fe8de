/*
 * Reads the DefineFormats template from an XSL model and registers one output format per xsl:if
 * child under it, naming the first "Default format" and the rest by a zero-padded counter; it
 * stops at the first registration that returns false.
 */
using System;
using Microsoft.JScript;

public partial class OptfileObject : INeedEngine
{
    public virtual bool load_format_0017(object a_model_root)
    {
        bool @return;
        double i;
        string format_name;
        object select_res_from_xsl_stylesheet_template_name_DefineFormats;
        object output_formats;
        double i1;
        @return = true;
        i = 0;
        format_name = "";
        select_res_from_xsl_stylesheet_template_name_DefineFormats = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineFormats\"]", NamespaceManager);
        // Only a DBNull lookup result is treated as a missing template, and it makes the load
        // fail.
        if (Equality.JScriptEquals(select_res_from_xsl_stylesheet_template_name_DefineFormats, DBNull.Value))
        {
            @return = false;
            return @return;
        }
        output_formats = ((dynamic)select_res_from_xsl_stylesheet_template_name_DefineFormats).SelectNodes("./xsl:if", NamespaceManager);
        i1 = 0;
        while ((i1 < ((dynamic)output_formats).Count) && @return)
        {
            if (i == 0)
            {
                format_name = "Default format";
            }
            else
            {
                format_name = "Format 000";
                // The counter replaces the trailing zeros, e.g. i = 12 keeps "Format 0" and
                // appends "12", giving "Format 012".
                format_name = format_name.Substring(0, Math.Max(0, format_name.Length - i.ToString().Length)) + i.ToString();
            }

            var _ = this;
            var arg2 = format_name;
            var arg4 = ((dynamic)output_formats)[(int)i1].Attributes[0].Value;
            // A false result ends the loop through the while condition and becomes the return
            // value.
            @return = _.pmpCore_DefineFormat_1_7_0(arg2, arg4);
            i += 1;
            i1 += 1;
        }

        return @return;
    }
}
