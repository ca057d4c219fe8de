/*
 * Reads the configuration section of an option file into the object's output-setting fields. The
 * option file is an XML document whose root is reached through dynamic XPath calls.
 * load_config_3002 looks up each configuration child element by absolute path and copies its
 * attributes, mostly as strings. It also tracks whether the configuration element and the required
 * sections were found. load_config_3003 checks the configuration element, runs the 3002 reading,
 * then reads the circular section again to add the minimum radius. Both depend on NamespaceManager
 * resolving the pmp prefix in every path.
 */
using System;

public partial class OptfileObject
{
    /// <summary>
    /// Reads the configuration block into fields. Returns false when the configuration element is
    /// missing, but keeps reading. Optional sections that are absent leave their fields unchanged;
    /// number formatting, line end, arc tolerance, tool length and work plane sections are required,
    /// and a missing one makes the result false.
    /// </summary>
    public virtual bool load_config_3002(object a_model_root)
    {
        // flg starts true and is only ever set to false below, so one missing required section
        // makes the whole result false even if every later one is found.
        bool flg = true;
        dynamic node;

        // Get the <configuration> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        // Both a null reference and DBNull count as absent; every lookup in this file uses the
        // same pair of checks.
        if (node == null || node is DBNull)
        {
            // Only the result flag is set here. Reading continues, and each later lookup finds
            // nothing.
            flg = false;
        }

        // Get the <config-nc-file-extension> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager);
        // Each path is absolute from the document root, so a_model_root must be a node whose
        // SelectSingleNode can evaluate paths starting at the option-file element.
        if (node != null && !(node is DBNull))
        {
            this.output_ext = node.GetAttribute("value");
        }
        else
        {
            // Unlike the other optional sections, a missing extension element does not leave the
            // field as it was: output_ext is reset to "tap", so loading a second file never
            // carries the previous extension over.
            output_ext = "tap";
        }

        // Get the <config-units> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            // Attribute values are stored as returned, without checks, so an unexpected unit name
            // passes straight into output_units and output_angle.
            this.output_units = node.GetAttribute("linear");
            this.output_angle = node.GetAttribute("angular");
        }

        // Get the <config-spline> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.spline_output = node.GetAttribute("value");
        }

        // Get the <config-number-formatting> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager);
        // A file without this section returns false.
        if (node != null && !(node is DBNull))
        {
            this.config_DS = node.GetAttribute("decimalSeparator");
            this.config_EX = node.GetAttribute("exponentLetter");
        }
        else
        {
            flg = false;
        }

        // Get the <config-line-end> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.config_ES = node.GetAttribute("value");
        }
        else
        {
            flg = false;
        }

        // Get the <config-arc-tolerance> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.config_AL = node.GetAttribute("mode");
            this.config_AT = node.GetAttribute("value");
        }
        else
        {
            flg = false;
        }

        // Get the <config-tool-length-comp> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.zero_tool_length   = node.GetAttribute("value");
        }
        else
        {
            flg = false;
        }

        // Get the <config-wp-definition> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.config_WM = node.GetAttribute("value");
        }
        else
        {
            flg = false;
        }

        // Get the <config-frame-number> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            // The frame numbering output, start, end and step values stay strings here; nothing in
            // this method parses or orders them.
            this.frame_number_out = node.GetAttribute("output");
            this.frame_number_min = node.GetAttribute("start");
            this.frame_number_max = node.GetAttribute("end");
            this.frame_number_inc = node.GetAttribute("step");
        }


        // Get the <config-arcs> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.arc_angle_zero = node.GetAttribute("origin");
            this.arc_angle_min = node.GetAttribute("min");
            this.arc_angle_max = node.GetAttribute("max");
        }

        // Get the <config-circular> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            // All three plane flags take the same interpolation attribute, so the XY, XZ and YZ
            // settings always match after this section is read.
            this.circle_arc_enable_xy = node.GetAttribute("interpolation");
            this.circle_arc_enable_xz = node.GetAttribute("interpolation");
            this.circle_arc_enable_yz = node.GetAttribute("interpolation");
            this.circle_quad_split = node.GetAttribute("quadrant");
            this.circle_pmpost_lin = node.GetAttribute("linSource");
            // Only the radius is converted to a number, through StaticObject.string_to_double; the
            // other circular settings stay strings.
            this.circle_max_radius = StaticObject.string_to_double(node.GetAttribute("maxRadius"));
        }

        // Get the <config-feedrates> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            // The three feedrate limits are converted to doubles, and rate_external is cleared
            // whenever this section exists, so a value left from an earlier load does not survive.
            this.rate_min = StaticObject.string_to_double(node.GetAttribute("min"));
            this.rate_max_rapid = StaticObject.string_to_double(node.GetAttribute("maxRapid"));
            this.rate_max_feed = StaticObject.string_to_double(node.GetAttribute("maxCutting"));
            this.rate_external = "";
        }

        // Get the <config-multiaxis> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.multiaxis_linearization = node.GetAttribute("linearization");
        }

        // Get the <config-multiaxis-feedrate> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.multiaxis_recalc_mode = node.GetAttribute("calculation");
            this.multiaxis_recalc_coef = node.GetAttribute("coefficient");
        }

        // Get the config-multiaxis-tolerance tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            this.tolerance_type = node.GetAttribute("source");
            this.tolerance_linear = node.GetAttribute("linear");
            this.tolerance_angular = node.GetAttribute("angular");
        }

        // A false result does not undo any assignments: fields from sections found before or after
        // a missing required one are already updated.
        return flg;
    }
    /// <summary>
    /// Reads the same sections as load_config_3002 plus the minimum circular radius. For example,
    /// with the configuration element present but no line-end element, the 3002 call returns false,
    /// yet circle_min_radius is still read and set before false is returned.
    /// </summary>
    public virtual bool load_config_3003(object a_model_root)
    {
        bool flg = true;
        dynamic node;

        // Get the <configuration> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        if (node == null || node is DBNull)
        {
            // When the configuration element is missing, the 3002 reading is skipped entirely and
            // the circular lookup below finds nothing, so no field changes and false is returned.
            flg = false;
        }

        // load data common to 3003 and 3002
        if (flg == true)
        {
            // The result of the 3002 reading replaces flg, so any missing required section it
            // reports becomes this method's result too.
            flg = this.load_config_3002(a_model_root);
        }

        // Get the <config-circular> tag
        node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager);
        if (node != null && !(node is DBNull))
        {
            // The circular values already set by the 3002 reading are assigned again from the same
            // element; the only new field is circle_min_radius.
            this.circle_arc_enable_xy = node.GetAttribute("interpolation");
            this.circle_arc_enable_xz = node.GetAttribute("interpolation");
            this.circle_arc_enable_yz = node.GetAttribute("interpolation");
            this.circle_quad_split = node.GetAttribute("quadrant");
            this.circle_pmpost_lin = node.GetAttribute("linSource");
            this.circle_max_radius = StaticObject.string_to_double(node.GetAttribute("maxRadius"));
            this.circle_min_radius = StaticObject.string_to_double(node.GetAttribute("minRadius"));
        }

        return flg;
    }

    /// <summary>
    /// Always returns an empty string here; the load methods report failure only through their
    /// false results.
    /// </summary>
    public virtual string get_last_error()
    {
        return "";
    }
} // end of class
