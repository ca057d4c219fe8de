/*
 * Holds one option file's settings as loosely typed fields that a constructed instance starts with
 * fixed defaults, and routes kinematics loading by file version. A static StaticObject is shared
 * by every instance and gets a JScript VsaEngine bound to it once, in the static constructor.
 * load_config_kinematics compares file_version against three version bands using JScript
 * relational rules and calls the matching load_config_kinematics_ method, returning false for
 * versions below 1700.
 */
using System;
using System.Collections;
using System.Xml;
using Microsoft.JScript;
[Serializable]
public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
    /// <summary>
    /// One object shared by all instances; its engine is set once by the static constructor, so
    /// code reading it before type initialization is not possible.
    /// </summary>
    public static StaticObject s_global_data = new StaticObject();
    /// <summary>
    /// Runs before the first use of the type: it builds an engine for this type's handle and hands
    /// it to s_global_data through the INeedEngine interface, which needs the explicit cast.
    /// </summary>
    static OptfileObject()
    {
        ((Microsoft.JScript.INeedEngine)OptfileObject.s_global_data).SetEngine(Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileObject).TypeHandle));
    }
    /// <summary>
    /// Resets every field to its starting value: most strings become empty and most numbers become
    /// 0. A few settings get non-zero or named defaults instead. Calling it again on a used object
    /// discards loaded lists and revisions, because it replaces them with new empty ones.
    /// </summary>
    private void InitializeDefaults()
    {
        this.file_name = "";
        this.file_version = 0;
        this.output_units = "MM";
        this.output_angle = "DEG";
        this.spline_output = 0;
        // Both history dates take the clock time at construction, so two objects made at different
        // moments start with different dates.
        this.history_created_date = DateTime.Now;
        this.history_lm_date = DateTime.Now;
        this.history_author = "";
        this.history_customer = "";
        this.history_machine_tool = "";
        this.history_machine_tool_model = "";
        this.history_controller = "";
        this.history_controller_model = "";
        this.history_special_note = "";
        this.history_notes = "";
        // An empty JScript array, so script code can push revisions onto it without a null check.
        this.history_revision = Globals.ConstructArrayLiteral(new object[0]);
        this.script_lang = "";
        this.script_text = "";
        this.output_ext = "tap";
        this.config_DS = "";
        this.config_EX = "";
        this.config_ES = "";
        this.config_AT = 0;
        this.config_AL = 0;
        this.config_WM = "";
        this.config_separator = "";
        this.config_trim_spaces = "";
        this.frame_number_min = 0;
        this.frame_number_max = 0;
        this.frame_number_inc = 0;
        this.frame_number_out = 0;
        this.arc_angle_zero = 0;
        this.arc_angle_min = 0;
        this.arc_angle_max = 0;
        this.circle_arc_enable_xy = 0;
        this.circle_arc_enable_xz = 0;
        this.circle_arc_enable_yz = 0;
        this.circle_quad_split = 0;
        this.circle_pmpost_lin = 0;
        this.circle_max_radius = 0;
        this.circle_min_radius = 0;
        this.rate_min = 0;
        this.rate_max_rapid = 0;
        this.rate_max_feed = 0;
        this.rate_external = 0;
        this.drill_clear_plane_origin = 0;
        this.drill_clear_plane_negative = false;
        this.drill_first_depth_origin = 0;
        this.drill_first_depth_negative = false;
        this.drill_hole_top_origin = 0;
        this.drill_hole_top_negative = false;
        this.drill_peck_depth_negative = false;
        this.drill_total_depth_origin = 0;
        this.drill_total_depth_negative = false;
        this.drill_retract_2nd_height_origin = 0;
        this.drill_retract_2nd_height_negative = false;
        this.multiaxis_drill_enable = "OFF";
        this.multiaxis_drill_avoid_acc = "ON";
        this.mtd_type = "";
        this.mtd_path = "";
        // DBNull.Value, not null, marks that no machine tool data is loaded yet.
        this.mtd_data = DBNull.Value;
        this.multiaxis_pref = 0;
        this.multiaxis_linearization = 0;
        this.multiaxis_recalc_mode = 0;
        this.multiaxis_recalc_coef = 0;
        this.multiaxis_euler_convention = 0;
        this.acc_enable = 0;
        this.acc_preset = "acc_preset_3axis";
        this.acc_cfg_3axis = "acc_cfg_3axis_fff";
        this.acc_cfg_3plus2 = "acc_cfg_3plus2_fff";
        this.acc_cfg_multiaxis = "acc_cfg_multiaxis_fff";
        this.multiaxis_angular_limits = "stop_program";
        this.multiaxis_min_rotation = 0;
        // Non-zero defaults here and below differ from the all-zero pattern, e.g. withdrawal 100
        // and plunge 10.
        this.multiaxis_rotations_limit = 3;
        this.multiaxis_reconfig_mode = "simple";
        this.multiaxis_withdrawal_distance = 100;
        this.multiaxis_plunge_distance = 10;
        this.multiaxis_retract_rate_mode = 0;
        this.multiaxis_retract_rate_specific = 1;
        this.multiaxis_plunge_rate_mode = 0;
        this.multiaxis_plunge_rate_specific = 1;
        this.tolerance_type = 0;
        this.tolerance_linear = 0;
        this.tolerance_angular = 0;
        // SortedList keeps entries ordered by key; adding a key that is already present throws
        // ArgumentException.
        this.param_list = new SortedList();
        this.block_list = new SortedList();
        this.format_list = new SortedList();
        // The debugger message array and error count start empty and 0.
        this.debugger_msg = Globals.ConstructArrayLiteral(new object[0]);
        this.debugger_err = 0;
        // Like mtd_data, DBNull.Value means no model is attached yet.
        this.model = DBNull.Value;
        this.zero_tool_length = "";
        this.secondary_vector_x = "";
        this.secondary_vector_y = "";
        this.secondary_vector_z = "";
        this.secondary_place = "";
        this.secondary_origin_x = "";
        this.secondary_origin_y = "";
        this.secondary_origin_z = "";
        this.secondary_min_angle = "";
        this.secondary_max_angle = "";
        // Starts empty, like the other three SortedList fields.
        this.param_replacements = new SortedList();
    }
    /// <summary>
    /// Public parameterless constructor; every field gets its default from InitializeDefaults.
    /// </summary>
    public OptfileObject()
    {
        this.InitializeDefaults();
    }
    /// <summary>
    /// Fields are typed object so they can hold any JScript value; a field set to a number may
    /// later hold a string, so readers must not assume a type.
    /// </summary>
    public object file_name;
    public object file_version;
    public object output_units;
    public object output_angle;
    public object spline_output;
    public object history_created_date;
    public object history_lm_date;
    public object history_author;
    public object history_customer;
    public object history_machine_tool;
    public object history_machine_tool_model;
    public object history_controller;
    public object history_controller_model;
    public object history_special_note;
    public object history_notes;
    public object history_revision;
    public object script_lang;
    public object script_text;
    public object output_ext;
    public object config_DS;
    public object config_EX;
    public object config_ES;
    public object config_AT;
    public object config_AL;
    public object config_WM;
    public object config_separator;
    public object config_trim_spaces;
    public object frame_number_min;
    public object frame_number_max;
    public object frame_number_inc;
    public object frame_number_out;
    public object arc_angle_zero;
    public object arc_angle_min;
    public object arc_angle_max;
    public object circle_arc_enable_xy;
    public object circle_arc_enable_xz;
    public object circle_arc_enable_yz;
    public object circle_quad_split;
    public object circle_pmpost_lin;
    public object circle_max_radius;
    public object circle_min_radius;
    public object rate_min;
    public object rate_max_rapid;
    public object rate_max_feed;
    public object rate_external;
    public object drill_clear_plane_origin;
    public object drill_clear_plane_negative;
    public object drill_first_depth_origin;
    public object drill_first_depth_negative;
    public object drill_hole_top_origin;
    public object drill_hole_top_negative;
    public object drill_peck_depth_negative;
    public object drill_total_depth_origin;
    public object drill_total_depth_negative;
    public object drill_retract_2nd_height_origin;
    public object drill_retract_2nd_height_negative;
    public object multiaxis_drill_enable;
    public object multiaxis_drill_avoid_acc;
    public object mtd_type;
    public object mtd_path;
    public object mtd_data;
    public object multiaxis_pref;
    public object multiaxis_linearization;
    public object multiaxis_recalc_mode;
    public object multiaxis_recalc_coef;
    public object multiaxis_euler_convention;
    public object acc_enable;
    public object acc_preset;
    public object acc_cfg_3axis;
    public object acc_cfg_3plus2;
    public object acc_cfg_multiaxis;
    public object multiaxis_angular_limits;
    public object multiaxis_min_rotation;
    public object multiaxis_rotations_limit;
    public object multiaxis_reconfig_mode;
    public object multiaxis_withdrawal_distance;
    public object multiaxis_plunge_distance;
    public object multiaxis_retract_rate_mode;
    public object multiaxis_retract_rate_specific;
    public object multiaxis_plunge_rate_mode;
    public object multiaxis_plunge_rate_specific;
    public object tolerance_type;
    public object tolerance_linear;
    public object tolerance_angular;
    public object param_list;
    public object block_list;
    public object format_list;
    public object debugger_msg;
    public object debugger_err;
    public object model;
    public object zero_tool_length;
    public object secondary_vector_x;
    public object secondary_vector_y;
    public object secondary_vector_z;
    public object secondary_place;
    public object secondary_origin_x;
    public object secondary_origin_y;
    public object secondary_origin_z;
    public object secondary_min_angle;
    public object secondary_max_angle;
    public object param_replacements;
    /// <summary>
    /// Chooses a loader by version band: 1700 to 2999 uses the 1700 loader, 3000 to 3016 the 3000
    /// loader, 3017 and above the 3017 loader. E.g. 2500 goes to the 1700 loader, 3016 to the 3000
    /// loader, 1699 returns false. The result is whatever the chosen loader returns.
    /// </summary>
    public virtual bool load_config_kinematics(object a_model_root)
    {
        // Comparisons follow JScript rules, so a file_version held as a string such as "3010" is
        // compared as a number. A negative result means less than, and zero or positive means at
        // least.
        Relational atLeast1700 = new Relational((int)JSToken.GreaterThanEqual);
        Relational below3000 = new Relational((int)JSToken.LessThan);
        Relational atLeast3000 = new Relational((int)JSToken.GreaterThanEqual);
        Relational below3017 = new Relational((int)JSToken.LessThan);
        Relational atLeast3017 = new Relational((int)JSToken.GreaterThanEqual);
        bool result;
        // Both bounds are checked: the lower one is inclusive and the upper one exclusive, so the
        // bands do not overlap.
        if (atLeast1700.EvaluateRelational(this.file_version, 1700) >= 0 && below3000.EvaluateRelational(this.file_version, 3000) < 0)
        {
            result = this.load_config_kinematics_1700(a_model_root);
        }
        else if (atLeast3000.EvaluateRelational(this.file_version, 3000) >= 0 && below3017.EvaluateRelational(this.file_version, 3017) < 0)
        {
            result = this.load_config_kinematics_3000(a_model_root);
        }
        else
        {
            // Reached for versions under 1700 and for any value that passes neither earlier test.
            // Those return false without loading anything.
            if (!(atLeast3017.EvaluateRelational(this.file_version, 3017) >= 0))
            {
                return false;
            }
            result = this.load_config_kinematics_3017(a_model_root);
        }
        return result;
    }
    /// <summary>
    /// Marked not serialized, so a deserialized instance does not carry an engine over from the
    /// stream.
    /// </summary>
    [NonSerialized]
    private Microsoft.JScript.Vsa.VsaEngine engine;
    /// <summary>
    /// Static, so one namespace manager is shared by all instances; it is not set in this class.
    /// </summary>
    public static XmlNamespaceManager NamespaceManager;
}
