/*
 * Copies machine-output settings from an option-file XML document into this object's fields, one
 * configuration element at a time. Every XPath query and attribute read goes through late_call, so
 * the model root and the nodes it returns are reached only by method name at run time, through the
 * JScript engine this class supplies. The file extension, units and spline settings are read
 * first, and then the method returns false if the configuration element was not found. Otherwise
 * it reads the remaining sections in a fixed order and returns true. Absent optional elements
 * leave their fields unchanged, except the file extension, which falls back to "tap".
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

public partial class OptfileObject: Microsoft.JScript.INeedEngine   
{
	/// <summary>
	/// Calls the method named a_name on a_target with a_args, using JScript late binding, so the
	/// target's static type does not matter. The result comes back as a plain object, whatever the
	/// callee returns.
	/// </summary>
	private object late_call(object a_target, string a_name, params object[] a_args)
	{
		Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
		Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
		// The target is wrapped as a JScript object bound to this instance's engine before Call
		// dispatches on it by name.
		binding.obj = Microsoft.JScript.Convert.ToObject(a_target, engine);
		return binding.Call(a_args, false, false, engine);
	}

    /// <summary>
    /// Each section runs SelectSingleNode with the NamespaceManager field so that the pmp: prefix
    /// in every path resolves. The result is true only when the configuration element exists; other
    /// missing elements do not change it.
    /// </summary>
    public virtual bool load_config_3010(object a_model_root)
	{
		bool status = true;
		object xnt;

		{
			// start loading config entries

			{
				// start_event_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration", NamespaceManager);

				{
					// A missing configuration element only clears status. Loading still goes on,
					// and status is checked again before number formatting and the retract-reconfig block.
					if (Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) status = false;
				}

			}

			{
				// config_nc_file_extension_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager);

				// When the element is present, its value attribute is copied as it is; otherwise
				// the extension is set to "tap", so output_ext always gets a value here.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) output_ext = late_call(xnt, "GetAttribute", "value");
				else output_ext = "tap";
			}

			{
				// units_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager);

				// Linear and angular units are set together and only when config-units exists, so
				// an absent element leaves both fields at their earlier values.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					output_units = late_call(xnt, "GetAttribute", "linear");
					output_angle = late_call(xnt, "GetAttribute", "angular");
				}

			}

			{
				// spline_output_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager);

				// With no config-spline element, spline_output keeps whatever value it had before
				// this call.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) spline_output = late_call(xnt, "GetAttribute", "value");

			}

			// Without the configuration element none of the remaining sections can be read.
			if (status == false) return status;

			{
				// number_formatting_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager);

				// These attributes are read with no presence check on the node, unlike the guarded
				// sections around them.
				config_DS = late_call(xnt, "GetAttribute", "decimalSeparator");

				config_EX = late_call(xnt, "GetAttribute", "exponentLetter");

			}

			{
				// separator_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-separator", NamespaceManager);

				// The separator, trim and spline values are kept as raw attribute results, not
				// converted to numbers or booleans.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) config_separator = late_call(xnt, "GetAttribute", "value");

			}

			{
				// line_trimming_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) config_trim_spaces = late_call(xnt, "GetAttribute", "value");

			}

			{
				// line_ending_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager);

				// The line-ending value is read like the number-formatting attributes, with no
				// presence check.
				config_ES = late_call(xnt, "GetAttribute", "value");

			}

			{
				// arc_tolerance_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager);

				// Arc tolerance mode and value are stored as raw attribute results; neither is
				// converted to a number here.
				config_AL = late_call(xnt, "GetAttribute", "mode");

				config_AT = late_call(xnt, "GetAttribute", "value");

			}

			// The element name depends on the numeric file_version. For example, "3016" reads
			// config-tool-length-comp, while "3017" or higher reads
			// config-use-zero-tool-length-in-kinematics.
			if (Microsoft.JScript.Convert.ToNumber(file_version) < 3017)
			{
				// zero_tool_Length_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", NamespaceManager);
			}
			else
			{
				// zero_tool_Length_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics", NamespaceManager);
			}

			// Both version branches feed this one read, so zero_tool_length always comes from the
			// value attribute of whichever element was chosen.
			zero_tool_length = late_call(xnt, "GetAttribute", "value");

			{
				// working_offset_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager);

				config_WM = late_call(xnt, "GetAttribute", "value");

			}

			{
				// frame_number_range_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager);

				// All four frame-number attributes are stored as raw attribute results, with no
				// numeric conversion or range check between start, end and step.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					frame_number_out = late_call(xnt, "GetAttribute", "output");

					frame_number_min = late_call(xnt, "GetAttribute", "start");

					frame_number_max = late_call(xnt, "GetAttribute", "end");

					frame_number_inc = late_call(xnt, "GetAttribute", "step");

				}

			}

			{
				// arcs_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					// The arc origin, min and max are stored unconverted; only the circular radii
					// and the feedrates below go through string_to_double.
					arc_angle_zero = late_call(xnt, "GetAttribute", "origin");

					arc_angle_min = late_call(xnt, "GetAttribute", "min");

					arc_angle_max = late_call(xnt, "GetAttribute", "max");

				}

			}

			{
				// circular_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					circle_arc_enable_xy = late_call(xnt, "GetAttribute", "interpolation_xy");

					circle_arc_enable_xz = late_call(xnt, "GetAttribute", "interpolation_xz");

					circle_arc_enable_yz = late_call(xnt, "GetAttribute", "interpolation_yz");

					circle_quad_split = late_call(xnt, "GetAttribute", "quadrant");

					circle_pmpost_lin = late_call(xnt, "GetAttribute", "linSource");

					// The maximum and minimum radius are the only circular settings turned into
					// doubles; the interpolation, quadrant and linSource values stay raw.
					circle_max_radius = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "maxRadius"));

					circle_min_radius = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "minRadius"));

				}

			}

			{
				// feedrates_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					rate_min = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "min"));

					rate_max_rapid = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "maxRapid"));

					rate_max_feed = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "maxCutting"));

					// rate_external is cleared whenever config-feedrates exists, even though no
					// attribute for it is read.
					rate_external = "";

				}

			}

			{
				// multiaxis_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager);

				// Only the linearization attribute is read; with no element, the field keeps its
				// earlier value.
				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value)) multiaxis_linearization = late_call(xnt, "GetAttribute", "linearization");

			}

			{
				// multiaxis_feedrate_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					// The mode and coefficient stay raw attribute results and are set together or
					// not at all.
					multiaxis_recalc_mode = late_call(xnt, "GetAttribute", "calculation");

					multiaxis_recalc_coef = late_call(xnt, "GetAttribute", "coefficient");

				}

			}

			{
				// multiaxis_tolerance_config

				xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager);

				if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
				{
					// The tolerance source and the linear and angular values are copied only when
					// config-multiaxis-tolerance exists.
					tolerance_type = late_call(xnt, "GetAttribute", "source");

					tolerance_linear = late_call(xnt, "GetAttribute", "linear");

					tolerance_angular = late_call(xnt, "GetAttribute", "angular");

				}

			}

			if (status == true)
			{
				{
					// angular_limits_config

					xnt = late_call(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", NamespaceManager);

					if (!Microsoft.JScript.Equality.JScriptEquals(xnt, System.DBNull.Value))
					{
						multiaxis_angular_limits = late_call(xnt, "GetAttribute", "limitMode");

						// The three mode fields use System.Convert.ToInt32, so an attribute that
						// is not an integer string makes this conversion throw instead of leaving
						// a default.
						multiaxis_min_rotation = System.Convert.ToInt32(late_call(xnt, "GetAttribute", "minMode"));

						// The distance, limit and rate settings in this block go through
						// string_to_double, unlike the three integer modes.
						multiaxis_rotations_limit = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "rotateLimit"));

						multiaxis_reconfig_mode = late_call(xnt, "GetAttribute", "reconfigMode");

						multiaxis_withdrawal_distance = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "withdrawal"));

						multiaxis_plunge_distance = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "plungeDistPerc"));

						multiaxis_retract_rate_mode = System.Convert.ToInt32(late_call(xnt, "GetAttribute", "retractRateMode"));

						multiaxis_retract_rate_specific = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "retractRate"));

						multiaxis_plunge_rate_mode = System.Convert.ToInt32(late_call(xnt, "GetAttribute", "plungeRateMode"));

						multiaxis_plunge_rate_specific = StaticObject.string_to_double(late_call(xnt, "GetAttribute", "plungeRate"));

					}

				}

			}

		}

		// Reached only after the configuration element was found, so the value returned here is
		// the status left true by the first check.
		return status;

	}

}
