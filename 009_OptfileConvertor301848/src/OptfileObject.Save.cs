/*
 * Serializes the option-file object's in-memory settings into the XML document held in model,
 * starting from an empty template so that each call rebuilds the whole document. Header and
 * configuration values are written as attributes onto nodes the template already contains, found
 * by XPath through the shared namespace manager. Formats, parameters, structures and commands are
 * then handed entry by entry to save_formats, save_structure, save_param and save_command, and the
 * script language and text are written last. Values held as JScript objects are read through late
 * binding, so property access and indexing go through the script engine.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Xml;
using JSConvert = Microsoft.JScript.Convert;


public partial class OptfileObject : Microsoft.JScript.INeedEngine {
    /// <summary>
    /// Callers get no partial-failure signal from the return value: exceptions from casts, missing
    /// template nodes or the per-entry save helpers propagate out of this method.
    /// </summary>
    public virtual bool save(
        ) {
        var result_OA = true;

        // model must hold an XmlDocument or the cast throws InvalidCastException; the document is
        // edited in place, so the model object itself ends up holding the saved tree.
        XmlDocument srcdata = (XmlDocument)model;
        XmlElement newnode;
        XmlElement node;
        // i is a double because the revision count comes back as a JScript number, and the index
        // is handed back to the script engine as one.
        double i;
        // The engine is needed by every LateBinding.CallValue below, which indexes the script-side
        // collections.
        var engine = ((INeedEngine)this).GetEngine();
        // The manager must map the pmp prefix that every XPath query below uses, or those queries
        // cannot be resolved.
        var namespaces = (XmlNamespaceManager)NamespaceManager;

        // Reloading the template discards whatever the document held before, so repeated saves do
        // not pile up notes or revision elements from an earlier call.
        srcdata.LoadXml(JSConvert.ToString(s_global_data.EmptyOptfileXML));
        var DocumentElement = srcdata.DocumentElement;

        // Every SelectSingleNode result in this method is cast and used directly, so the template
        // must contain each queried node; a missing one yields null and the next SetAttribute
        // throws NullReferenceException.
        var versionNode = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version", namespaces));
        // The version string is split into single characters joined by commas; for example, a
        // file_version of 301 becomes "3,0,1".
        versionNode.SetAttribute("value", string.Join(",", JSConvert.ToString(file_version).ToCharArray()));

        var historyNode = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:header/pmp:history", namespaces));
        // Both history dates must be boxed DateTime values, since any other type makes the
        // unboxing cast throw InvalidCastException before the timestamp conversion runs.
        historyNode.SetAttribute("created", JSConvert.ToString(StaticObject.datetime2timestamp((DateTime)history_created_date)));
        historyNode.SetAttribute("lm", JSConvert.ToString(StaticObject.datetime2timestamp((DateTime)history_lm_date)));
        historyNode.SetAttribute("author", JSConvert.ToString(history_author));
        historyNode.SetAttribute("customer", JSConvert.ToString(history_customer));
        historyNode.SetAttribute("mtool", JSConvert.ToString(history_machine_tool));
        historyNode.SetAttribute("mtoolmodel", JSConvert.ToString(history_machine_tool_model));
        historyNode.SetAttribute("controller", JSConvert.ToString(history_controller));
        historyNode.SetAttribute("csoft", JSConvert.ToString(history_controller_model));
        historyNode.SetAttribute("spnote", JSConvert.ToString(history_special_note));
        // JScript loose equality decides whether notes exist; only notes that differ from the
        // empty string get a notes element, and their text goes into a CDATA section so markup
        // characters in it are kept as written.
        if (!Equality.JScriptEquals(history_notes, "")) {
            newnode = srcdata.CreateElement("pmp:notes", "urn:dorvitro");
            newnode.AppendChild(srcdata.CreateCDataSection(JSConvert.ToString(history_notes)));
            historyNode.AppendChild(newnode);
        }
        // The length is re-read through late binding on every pass; each revision becomes one
        // revision element, appended in index order after any notes element.
        for (i = 0; (i < JSConvert.ToNumber(LateBinding.GetMemberValue(history_revision, "length"))); i++) {
            var revision = LateBinding.CallValue(this, history_revision, new object[] { i }, false, true, engine);
            newnode = (XmlElement)(historyNode.AppendChild(srcdata.CreateElement("pmp:revision", "urn:dorvitro")));
            newnode.SetAttribute("date", JSConvert.ToString(LateBinding.GetMemberValue(revision, "date")));
            newnode.SetAttribute("author", JSConvert.ToString(LateBinding.GetMemberValue(revision, "author")));
            // Revision text is stored as a CDATA child of the revision element, while date and
            // author are stored as attributes.
            newnode.AppendChild((srcdata.CreateCDataSection(JSConvert.ToString(LateBinding.GetMemberValue(revision, "text")))));
        }

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", namespaces));
        node.SetAttribute("value", JSConvert.ToString(output_ext));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-number-formatting", namespaces));
        node.SetAttribute("decimalSeparator", JSConvert.ToString(config_DS));
        node.SetAttribute("exponentLetter", JSConvert.ToString(config_EX));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", namespaces));
        node.SetAttribute("mode", JSConvert.ToString(config_AL));
        node.SetAttribute("value", JSConvert.ToString(config_AT));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", namespaces));

        // The workplane value and the Euler convention are both attributes of this same
        // wp-definition node.
        node.SetAttribute("value", JSConvert.ToString(config_WM));

        node.SetAttribute("eulerConvention", JSConvert.ToString(multiaxis_euler_convention));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-separator", namespaces));
        node.SetAttribute("value", JSConvert.ToString(config_separator));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", namespaces));

        node.SetAttribute("value", JSConvert.ToString(config_trim_spaces));
        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-line-end", namespaces));
        node.SetAttribute("value", JSConvert.ToString(config_ES));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-units", namespaces));
        node.SetAttribute("linear", JSConvert.ToString(output_units));
        node.SetAttribute("angular", JSConvert.ToString(output_angle));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-spline", namespaces));
        node.SetAttribute("value", JSConvert.ToString(spline_output));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-frame-number", namespaces));
        node.SetAttribute("output", JSConvert.ToString(frame_number_out));
        node.SetAttribute("start", JSConvert.ToString(frame_number_min));
        node.SetAttribute("end", JSConvert.ToString(frame_number_max));
        node.SetAttribute("step", JSConvert.ToString(frame_number_inc));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arcs", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(arc_angle_zero));
        node.SetAttribute("min", JSConvert.ToString(arc_angle_min));
        node.SetAttribute("max", JSConvert.ToString(arc_angle_max));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", namespaces));
        node.SetAttribute("interpolation_xy", JSConvert.ToString(circle_arc_enable_xy));
        node.SetAttribute("interpolation_xz", JSConvert.ToString(circle_arc_enable_xz));
        node.SetAttribute("interpolation_yz", JSConvert.ToString(circle_arc_enable_yz));
        node.SetAttribute("quadrant", JSConvert.ToString(circle_quad_split));
        node.SetAttribute("linSource", JSConvert.ToString(circle_pmpost_lin));
        node.SetAttribute("minRadius", JSConvert.ToString(circle_min_radius));
        node.SetAttribute("maxRadius", JSConvert.ToString(circle_max_radius));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-feedrates", namespaces));
        node.SetAttribute("min", JSConvert.ToString(rate_min));
        node.SetAttribute("maxRapid", JSConvert.ToString(rate_max_rapid));
        node.SetAttribute("maxCutting", JSConvert.ToString(rate_max_feed));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis", namespaces));
        node.SetAttribute("linearization", JSConvert.ToString(multiaxis_linearization));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", namespaces));
        node.SetAttribute("calculation", JSConvert.ToString(multiaxis_recalc_mode));
        node.SetAttribute("coefficient", JSConvert.ToString(multiaxis_recalc_coef));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-drilling", namespaces));
        node.SetAttribute("mxsDrillEnable", JSConvert.ToString(multiaxis_drill_enable));
        node.SetAttribute("mxsDrillAvoidACC", JSConvert.ToString(multiaxis_drill_avoid_acc));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-type", namespaces));
        node.SetAttribute("value", JSConvert.ToString(mtd_type));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics", namespaces));
        node.SetAttribute("value", JSConvert.ToString(zero_tool_length));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-path", namespaces));

        node.SetAttribute("value", JSConvert.ToString(mtd_path));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-listing", namespaces));
        // The mtd listing is formatted by format_mtd_xml_string and stored as a single attribute
        // value; XmlDocument escapes any markup characters in it when the document is written out.
        node.SetAttribute("value", JSConvert.ToString(format_mtd_xml_string(mtd_data)));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", namespaces));
        node.SetAttribute("source", JSConvert.ToString(tolerance_type));
        node.SetAttribute("linear", JSConvert.ToString(tolerance_linear));
        node.SetAttribute("angular", JSConvert.ToString(tolerance_angular));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-clear-plane", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(drill_clear_plane_origin));
        // Drill negative flags are written as "1" or "0" through ToBoolean, instead of the "true"
        // or "false" that ToString would produce for a boolean.
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_clear_plane_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-first-depth", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(drill_first_depth_origin));
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_first_depth_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-hole-top", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(drill_hole_top_origin));
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_hole_top_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-peck-depth", namespaces));
        // This node receives only the negative flag; unlike the neighbouring drill nodes, no
        // origin attribute is set on it.
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_peck_depth_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-total-depth", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(drill_total_depth_origin));
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_total_depth_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-retract-2nd-height", namespaces));
        node.SetAttribute("origin", JSConvert.ToString(drill_retract_2nd_height_origin));
        node.SetAttribute("negative", JSConvert.ToBoolean(drill_retract_2nd_height_negative, true) ? "1" : "0");

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-automatic-coordinate-control", namespaces));
        node.SetAttribute("accEnable", JSConvert.ToString(acc_enable));
        node.SetAttribute("accPreset", JSConvert.ToString(acc_preset));
        node.SetAttribute("cfg3axis", JSConvert.ToString(acc_cfg_3axis));
        node.SetAttribute("cfg3plus2", JSConvert.ToString(acc_cfg_3plus2));
        node.SetAttribute("cfgMultiaxis", JSConvert.ToString(acc_cfg_multiaxis));

        node = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", namespaces));
        node.SetAttribute("limitMode", JSConvert.ToString(multiaxis_angular_limits));
        node.SetAttribute("minMode", JSConvert.ToString(multiaxis_min_rotation));
        node.SetAttribute("rotateLimit", JSConvert.ToString(multiaxis_rotations_limit));
        node.SetAttribute("reconfigMode", JSConvert.ToString(multiaxis_reconfig_mode));
        node.SetAttribute("withdrawal", JSConvert.ToString(multiaxis_withdrawal_distance));
        node.SetAttribute("plungeDistPerc", JSConvert.ToString(multiaxis_plunge_distance));
        node.SetAttribute("retractRateMode", JSConvert.ToString(multiaxis_retract_rate_mode));
        node.SetAttribute("retractRate", JSConvert.ToString(multiaxis_retract_rate_specific));
        node.SetAttribute("plungeRateMode", JSConvert.ToString(multiaxis_plunge_rate_mode));
        node.SetAttribute("plungeRate", JSConvert.ToString(multiaxis_plunge_rate_specific));

        // Every format is appended under this single parameters node; only the values of
        // format_list are walked, and its keys are not passed on.
        var parametersNode = (DocumentElement.SelectSingleNode("/pmp:option-file/pmp:parameters", namespaces));
        foreach (object format in (IEnumerable)LateBinding.GetMemberValue(format_list, "Values")) {
            save_formats(format, parametersNode);
        }

        var structuresNode = (DocumentElement.SelectSingleNode("/pmp:option-file/pmp:structures", namespaces));
        // Each param_list entry is fetched by key through the engine; entries whose type is
        // "STRUCT" are written under the structures node, and every other type goes to save_param
        // with no target node.
        foreach (object key in (IEnumerable)LateBinding.GetMemberValue(param_list, "Keys")) {
            var param = LateBinding.CallValue(this, param_list, new object[] { key }, false, false, engine);
            switch (JSConvert.ToString(LateBinding.GetMemberValue(param, "type"))) {
                case "STRUCT": save_structure(key, param, structuresNode); break;
                default: save_param(key, param); break;
            }
        }
        var commandsNode = (DocumentElement.SelectSingleNode("/pmp:option-file/pmp:commands", namespaces));
        // Commands are written in the order that block_list enumerates its keys, each one under
        // the commands node.
        foreach (object key in (IEnumerable)LateBinding.GetMemberValue(block_list, "Keys")) {
            save_command(key, LateBinding.CallValue(this, block_list, new object[] { key }, false, false, engine), commandsNode);
        }

        // The template's script element must already carry a language attribute to be matched, and
        // its first child must be a text or CDATA node, because setting Value on an element child
        // throws InvalidOperationException.
        var script = (XmlElement)(DocumentElement.SelectSingleNode("/pmp:option-file/pmp:script[@language]", namespaces));
        script.SetAttribute("language", JSConvert.ToString(script_lang));
        script.FirstChild.Value = JSConvert.ToString(script_text);

        // result_OA is never changed after it is set, so a save that completes always reports
        // true.
        return result_OA;
    }
}
