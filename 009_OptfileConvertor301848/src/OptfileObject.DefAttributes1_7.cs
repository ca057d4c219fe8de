/*
 * Parses definition text into instance fields for frame numbering, arc angles, circular motion,
 * rates, multiaxis configuration, feedrate mode and tolerances. Each method matches its text
 * against a regex held on StaticObject. On a failed match it returns false without assigning any
 * field. On a successful match it copies capture groups into fields and returns true. A later
 * successful call overwrites what an earlier one stored, while a failed call leaves earlier values
 * in place.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

public partial class OptfileObject: Microsoft.JScript.INeedEngine
{
    //====support functions====//
	public  virtual Boolean  pmpCore_DefFrameNumberAttributes_1_7_0 (Object a_text)
	{
        {
            // Convert.ToString turns a null argument into an empty string, so the match is always
            // attempted on a string rather than throwing here.
            Object  lv_number = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefFrameNumberRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_number).Success)
            {
                // Returning before any assignment means the frame fields are either all updated or
                // all left as they were; a partial update cannot happen.
                return (false);
            }
            // Groups are read by number in the regex's order; a group that took no part in the
            // match gives an empty string, not null, so a field can end up holding empty text.
            frame_number_out = (Object)((System.Text.RegularExpressions.Match)lv_number).Groups[1].Value;
            frame_number_min = (Object)((System.Text.RegularExpressions.Match)lv_number).Groups[2].Value;
            frame_number_max = (Object)((System.Text.RegularExpressions.Match)lv_number).Groups[3].Value;
            frame_number_inc = (Object)((System.Text.RegularExpressions.Match)lv_number).Groups[4].Value;
            return (true);
        }
        }
        public virtual Boolean  pmpCore_DefArcAngleAttributes_1_7_0 (Object a_text)
        {
        {
            // Groups 1 to 3 map in order to the zero, minimum and maximum angle; an index past the
            // regex's group count yields an unsuccessful group whose Value is an empty string.
            Object  lv_angle = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefArcAngleRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_angle).Success)
            {
                return (false);
            }
            arc_angle_zero = (Object)((System.Text.RegularExpressions.Match)lv_angle).Groups[1].Value;
            arc_angle_min = (Object)((System.Text.RegularExpressions.Match)lv_angle).Groups[2].Value;
            arc_angle_max = (Object)((System.Text.RegularExpressions.Match)lv_angle).Groups[3].Value;
            return (true);
        }
        }
        public virtual Boolean  pmpCore_DefCircularAttributes_1_7_0 (Object a_text)
        {
        {
            Object  lv_circle = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefCircularRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_circle).Success)
            {
                return (false);
            }
            circle_arc_enable_xy = (Object)((System.Text.RegularExpressions.Match)lv_circle).Groups[1].Value;
            circle_arc_enable_xz = (Object)((System.Text.RegularExpressions.Match)lv_circle).Groups[1].Value;
            circle_arc_enable_yz = (Object)((System.Text.RegularExpressions.Match)lv_circle).Groups[1].Value;
            circle_quad_split = (Object)((System.Text.RegularExpressions.Match)lv_circle).Groups[2].Value;
            circle_pmpost_lin = (Object)((System.Text.RegularExpressions.Match)lv_circle).Groups[3].Value;
            // Only the radius is converted here through string_to_double; the groups above are
            // stored as raw captured text.
            circle_max_radius = (Object)StaticObject.string_to_double(((System.Text.RegularExpressions.Match)lv_circle).Groups[4].Value);
            return (true);
        }
        }
        public virtual Boolean  pmpCore_DefRatesAttributes_1_7_0 (Object a_text)
        {
        {
            Object  lv_rate = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefRatesRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_rate).Success)
            {
                return (false);
            }
            // The minimum, rapid and feed rate limits are converted through string_to_double,
            // while rate_external keeps its raw captured text.
            rate_min = (Object)StaticObject.string_to_double(((System.Text.RegularExpressions.Match)lv_rate).Groups[1].Value);
            rate_max_rapid = (Object)StaticObject.string_to_double(((System.Text.RegularExpressions.Match)lv_rate).Groups[2].Value);
            rate_max_feed = (Object)StaticObject.string_to_double(((System.Text.RegularExpressions.Match)lv_rate).Groups[3].Value);
            rate_external = (Object)((System.Text.RegularExpressions.Match)lv_rate).Groups[4].Value;
            return (true);
        }
        }
        public virtual Boolean  pmpCore_DefMultiaxisConfig_1_7_0 (Object a_text)
        {
        {
            Object  lv_multiaxis = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefMultiaxisConfigRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_multiaxis).Success)
            {
                return (false);
            }
            // Group 1 is matched but not stored; only groups 2 and 3 are copied into the
            // preference and linearization fields.
            multiaxis_pref = (Object)((System.Text.RegularExpressions.Match)lv_multiaxis).Groups[2].Value;
            multiaxis_linearization = (Object)((System.Text.RegularExpressions.Match)lv_multiaxis).Groups[3].Value;
            return (true);
        }
        }
        public virtual Boolean pmpMultiaxis_SetFeedrateMode_1_7_0(Object a_text)
        {
            {
                Object lv_multiaxis = (Object)((System.Text.RegularExpressions.Regex)StaticObject.SetFeedrateModeRegex).Match(System.Convert.ToString(a_text));
                if (!((System.Text.RegularExpressions.Match)lv_multiaxis).Success)
                {
                        return (false);
                }
                // Mode and coefficient are both kept as strings, and nothing here checks that the
                // coefficient text is numeric.
                multiaxis_recalc_mode = (Object)((System.Text.RegularExpressions.Match)lv_multiaxis).Groups[1].Value;
                multiaxis_recalc_coef = (Object)((System.Text.RegularExpressions.Match)lv_multiaxis).Groups[2].Value;
                return (true);
            }

        }
        public virtual Boolean  pmpCore_DefMxsTolerances_1_7_0 (Object a_text)
        {
        {
            Object  lv_tolerance = (Object)((System.Text.RegularExpressions.Regex)StaticObject.DefMxsTolerancesRegex).Match(System.Convert.ToString(a_text));
            if(!((System.Text.RegularExpressions.Match)lv_tolerance).Success)
            {
                return (false);
            }
            // Type, linear and angular tolerances are taken from groups 1, 2 and 3 and stored
            // unconverted as strings.
            tolerance_type = (Object)((System.Text.RegularExpressions.Match)lv_tolerance).Groups[1].Value;
            tolerance_linear = (Object)((System.Text.RegularExpressions.Match)lv_tolerance).Groups[2].Value;
            tolerance_angular = (Object)((System.Text.RegularExpressions.Match)lv_tolerance).Groups[3].Value;
            return (true);
        }
        }
}
