/*
 * Reads the configuration and parameter sections of an XML option file into the fields of this
 * partial class. Every lookup uses an absolute XPath under pmp:option-file and the shared
 * NamespaceManager, which must already map the pmp prefix before either method is called.
 * load_config_3000 copies attributes of each configuration element into fields, mostly as raw
 * strings, and converts only the radius and feed limits with StaticObject.string_to_double.
 * load_parameters_3000 turns each pmp:format element into a FormatObject, adds it to format_list
 * under its position, and passes every param or user-param child to load_param_3000 with that same
 * position. Both methods signal missing required content by returning false.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

public partial class OptfileObject
{
    /// <summary>
    /// Copies the configuration attributes of an option file into this object, mostly as raw
    /// strings. Returns false when the pmp:configuration section or its number formatting, line end,
    /// arc tolerance, tool length or work plane element is absent.
    /// </summary>
    public virtual bool load_config_3000(object a_model_root)
    {
        // The flag only ever goes from true to false, and later lookups still run after a failure,
        // so fields for the elements that are present are still filled.
        bool loaded_ok = true;

        // The argument must be an XmlNode, such as the loaded XmlDocument, or the cast throws.
        // Because every XPath below is absolute, any node of the document gives the same results.
        XmlNode model_root = (XmlNode)a_model_root;
        XmlNode node_pmp_configuration;
        XmlElement node_interest;

        // pokud neexistuje sekce "<pmp:configuration>" nastav chybu
        node_pmp_configuration = model_root.SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        // A missing section only clears the flag. Every later path starts with the same prefix, so
        // all later lookups also find nothing, and the six required checks fail as well.
        if (node_pmp_configuration == null)
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager);
        // A missing element falls back to "tap". An element without a value attribute gives an
        // empty string, because GetAttribute returns "" for an absent attribute.
        if (node_interest != null)
        {
            output_ext = node_interest.GetAttribute("value");
        }
        else
			output_ext = "tap";

        // This element is optional, so when it is absent output_units and output_angle keep
        // whatever values they held before the call. The other optional elements below behave the
        // same way.
        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager); // seznam prvků typu Di_Configuration_Units
        if (node_interest != null)
        {
            output_units = node_interest.GetAttribute("linear");
            output_angle = node_interest.GetAttribute("angular");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager);
        if (node_interest != null)
        {
            spline_output = node_interest.GetAttribute("value");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager); // nalezenm prvek typu Di_Configuration_Number_Formatting
        if (node_interest != null)
        {
            config_DS = node_interest.GetAttribute("decimalSeparator");
            config_EX = node_interest.GetAttribute("exponentLetter");
        }
        else
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager); // nalezenm prvek typu Di_Configuration_Line_End
        if (node_interest != null)
            config_ES = node_interest.GetAttribute("value");
        else
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager); // seznam prvků typu Di_Configuration_Arc_Tolerance
        if (node_interest != null)
        {
            config_AL = node_interest.GetAttribute("mode");
            config_AT = node_interest.GetAttribute("value");
        }
        else
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", NamespaceManager); // seznam prvků typu Di_Configuration_Tool_Length_Comp
        if (node_interest != null)
            zero_tool_length = node_interest.GetAttribute("value");
        else
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager); // seznam prvků typu Di_Configuration_WP_Definition
        if (node_interest != null)
            config_WM = node_interest.GetAttribute("value");
        else
            loaded_ok = false;

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager); // seznam prvků typu Di_Configuration_Frame_Number
        if (node_interest != null)
        {
            frame_number_out = node_interest.GetAttribute("output");
            frame_number_min = node_interest.GetAttribute("start");
            frame_number_max = node_interest.GetAttribute("end");
            frame_number_inc = node_interest.GetAttribute("step");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager); // seznam prvků typu Di_Configuration_Arcs
        if (node_interest != null)
        {
            arc_angle_zero = node_interest.GetAttribute("origin");
            arc_angle_min = node_interest.GetAttribute("min");
            arc_angle_max = node_interest.GetAttribute("max");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager); // seznam prvků typu Di_Configuration_Circular
        if (node_interest != null)
        {
            // All three plane flags are read from the single interpolation attribute, so they
            // always end up with the same value.
            circle_arc_enable_xy = node_interest.GetAttribute("interpolation");
            circle_arc_enable_xz = node_interest.GetAttribute("interpolation");
            circle_arc_enable_yz = node_interest.GetAttribute("interpolation");
            circle_quad_split = node_interest.GetAttribute("quadrant");
            circle_pmpost_lin = node_interest.GetAttribute("linSource");
            // Only this value and the three feed limits below are converted to numbers here. How
            // empty or malformed text converts depends on string_to_double.
            circle_max_radius = StaticObject.string_to_double((string)(node_interest.GetAttribute("maxRadius")));
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager); // seznam prvků typu Di_Configuration_Feedrates
        if (node_interest != null)
        {
            rate_min = StaticObject.string_to_double((string)(node_interest.GetAttribute("min")));
            rate_max_rapid = StaticObject.string_to_double((string)(node_interest.GetAttribute("maxRapid")));
            rate_max_feed = StaticObject.string_to_double((string)(node_interest.GetAttribute("maxCutting")));
            // rate_external is cleared whenever the feedrates element exists, even though no
            // attribute feeds it.
            rate_external = "";
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager); // seznam prvků typu Di_Configuration_Multiaxis
        if (node_interest != null)
        {
           multiaxis_linearization = node_interest.GetAttribute("linearization");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager); // seznam prvků typu Di_Configuration_Multiaxis_Feedrate
        if (node_interest != null)
        {
           multiaxis_recalc_mode = node_interest.GetAttribute("calculation");
           multiaxis_recalc_coef = node_interest.GetAttribute("coefficient");
        }

        node_interest = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager); // seznam prvků typu Di_Configuration_Multiaxis_Tolerance
        if (node_interest != null)
        {
            tolerance_type = node_interest.GetAttribute("source");
            tolerance_linear = node_interest.GetAttribute("linear");
            tolerance_angular = node_interest.GetAttribute("angular");
        }

        // Returns false when the configuration section is missing or any of number formatting,
        // line end, arc tolerance, tool length or work plane is missing.
        return loaded_ok;
    }
    /// <summary>
    /// Loads every output format with its description and its parameters into format_list. It
    /// returns false if the format query yields null or any load_param_3000 call fails.
    /// </summary>
    public virtual bool load_parameters_3000(object a_model_root)
    {
        // The flag is replaced by each parameter result, and it also ends the outer loop once it
        // is false.
        bool loaded_ok = true;

        XmlNode model_root = (XmlNode)a_model_root;
        XmlNodeList node_format, node_param;
        XmlNode node_interest;
        int format_count, param_count;

        string new_format_name, new_format_value, new_format_description;
        FormatObject new_format;

        // pokud neexistuje sekce "<pmp:parameters>" skonči
        node_format = model_root.SelectNodes("/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager);
        if (node_format == null)
            return false;

        // nyní projdi každý format - tj, nyní přidáme prvek FormatObject do "format_list" objektu OptfileObject
        for (format_count = 0; (format_count < node_format.Count) && loaded_ok; format_count++)
        {
            new_format_name = "";
            new_format_value = "";
            new_format_description = "";

            new_format_name = ((XmlElement)node_format[format_count]).GetAttribute("name");
            // break leaves the whole format loop, so this format and all later ones are skipped.
            // The method still returns the current flag, which is true unless a parameter failed
            // earlier.
            if (new_format_name == "")
                break;
            // The name goes through correct_user_format_name before it is used; what that call
            // changes is decided there.
            new_format_name = (string)correct_user_format_name(new_format_name);
            new_format_value = ((XmlElement)node_format[format_count]).GetAttribute("definition");
            // A format without a definition also ends the loop, after its name has already been
            // corrected.
            if (new_format_value == "")
                break;

            node_interest = node_format[format_count].SelectSingleNode("./pmp:description", NamespaceManager); // nalezenm prvek typu Di_Description
            if (node_interest != null)
            {
                // Text is taken only when the first child of the description is a CDATA section. A
                // description written as plain text leaves the description empty.
                if (node_interest.ChildNodes.Count > 0 && node_interest.ChildNodes[0].Name == "#cdata-section")
                    new_format_description = (string)node_interest.ChildNodes[0].Value;
            }

            // create_format_from_string_1700 builds the FormatObject from the corrected name and
            // the definition string.
            new_format = create_format_from_string_1700(new_format_name, new_format_value);
            new_format.description = new_format_description;

            // zapiš formát do "format_list"
            ((dynamic)this.format_list).Add(format_count, new_format);

            // nyní projdi všechny parametry pro jeden formát <pmp:format>
            node_param = node_format[format_count].SelectNodes("pmp:param | pmp:user-param", NamespaceManager);
            for (param_count = 0; (param_count < node_param.Count) && loaded_ok; param_count++)
            {
                // načti parametr a zapiš ho k formátu s indexem format_count
                loaded_ok = load_param_3000(format_count, node_param[param_count]);
            }
        }
        // true means every parameter of every format that was read loaded without error.
        return loaded_ok;
    }
}
