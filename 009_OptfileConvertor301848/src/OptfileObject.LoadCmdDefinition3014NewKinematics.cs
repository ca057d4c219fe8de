/*
 * Turns XML postprocessor definitions into the program's command and kinematics objects. A command
 * definition document is read into a frame list: one CommandFrameObject per block, each holding a
 * typed CommandItemObject for each recognised child. A machine described by axis count, rotary
 * axis places, origins and vectors is built as a domKinematics model and written out as an
 * XmlDocument. Every DOM access goes through the four private late-binding helpers, which need
 * this object's JScript engine, so they only work once that engine has been set.
 */
using System;
using System.Xml;
using Microsoft.JScript;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;


public partial class OptfileObject: Microsoft.JScript.INeedEngine
{
	/// <summary>
	/// Fills a_frame_list with one frame per pmp:block found under a_definition_root, reading
	/// children in document order so each frame's items_list keeps the block's order. The pmp
	/// prefix is resolved through NamespaceManager, so that must already hold the pmp namespace
	/// before this runs.
	/// </summary>
	public virtual void load_cmd_definition_3014(object a_frame_list, object a_definition_root)
	{
		object block_list;
		System.Double i;
		CommandFrameObject cmd_frame;
		object item_list;
		System.Double j;
		object block_item;
		CommandItemObject cmd_item;
		object item_attributes;
		object link_list;
		System.Double k;
		block_list = call_late_method(a_definition_root, "SelectNodes", "pmp:block", NamespaceManager);
		// Setting length to 0 empties the list first, so each call replaces the frames from any
		// earlier load instead of appending to them.
		set_late_value(a_frame_list, "length", 0);
		for (i = 0; (i < Microsoft.JScript.Convert.ToNumber(get_late_value(block_list, "Count"))); i++)
		{
			// Each new frame and item gets this object's engine, so their own JScript members can
			// run late-bound operations.
			cmd_frame = new CommandFrameObject();
			((Microsoft.JScript.INeedEngine)(cmd_frame)).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
			item_list = get_late_value(get_late_item(block_list, i), "ChildNodes");
			for (j = 0; (j < Microsoft.JScript.Convert.ToNumber(get_late_value(item_list, "Count"))); j++)
			{
				block_item = get_late_item(item_list, j);
				// An item is created for every child, but only the four cmd-item kinds below are
				// pushed into the frame; a description or any other child just sets fields or is
				// passed over.
				cmd_item = new CommandItemObject();
				((Microsoft.JScript.INeedEngine)(cmd_item)).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				if (Microsoft.JScript.Equality.JScriptEquals(get_late_value(block_item, "Name"), "pmp:description"))
				{
					cmd_frame.description = get_late_value(block_item, "InnerText");
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(get_late_value(block_item, "Name"), "pmp:cmd-item-param"))
				{
					// Item type codes set in this method: text 0, param 1, cmd 2, struct 3.
					cmd_item.type = 1;
					item_attributes = call_late_method(block_item, "GetAttribute", "id");
					cmd_item.code = call_late_method(item_attributes, "toString");
					// XmlElement.GetAttribute returns an empty string for a missing attribute, so
					// each empty test below means "attribute absent". A present but non-numeric
					// value makes Convert.ToInt32 throw a FormatException.
					item_attributes = call_late_method(block_item, "GetAttribute", "outputToTape");
					// outputToTape and dependency fall back to -1 when absent. outputNext, global
					// and longBlock are set only when present and otherwise keep the item's
					// default.
					if (Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.output_to_tape = (-1);
					else
						cmd_item.output_to_tape = System.Convert.ToInt32(item_attributes);
					item_attributes = call_late_method(block_item, "GetAttribute", "dependency");
					if (Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.dependency = (-1);
					else
						cmd_item.dependency = System.Convert.ToInt32(item_attributes);
					item_attributes = call_late_method(block_item, "GetAttribute", "outputNext");
					if (!Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.output_next = System.Convert.ToInt32(item_attributes);
					item_attributes = call_late_method(block_item, "GetAttribute", "global");
					if (!Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.@global = System.Convert.ToInt32(item_attributes);
					item_attributes = call_late_method(block_item, "GetAttribute", "longBlock");
					if (!Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.long_block = System.Convert.ToInt32(item_attributes);
					// The type and text are read only when the lookup result does not compare
					// equal to DBNull.Value under JScript loose equality.
					item_attributes = call_late_method(block_item, "SelectSingleNode", "./pmp:item-value", NamespaceManager);
					if (!(Microsoft.JScript.Equality.JScriptEquals(item_attributes, System.DBNull.Value)))
					{
						// A type attribute that is empty or not numeric throws here, because it is
						// converted without the empty check used above.
						cmd_item.value_type = System.Convert.ToInt32(call_late_method(item_attributes, "GetAttribute", "type"));
						// subst2symbols is applied to the raw InnerText before any replacement
						// lookup, so param_replacements keys are matched against the substituted
						// text.
						cmd_item.value = StaticObject.subst2symbols(get_late_value(item_attributes, "InnerText"));
						// Only value types 2 and 4 are checked against param_replacements. When
						// the value is a key there, the value is replaced by the result of
						// invoking param_replacements with that value. Other types, and values not
						// found, keep the text unchanged.
						if (Microsoft.JScript.Equality.JScriptEquals(cmd_item.value_type, 2) || Microsoft.JScript.Equality.JScriptEquals(cmd_item.value_type, 4))
							if (Microsoft.JScript.Convert.ToBoolean(call_late_method(param_replacements, "Contains", cmd_item.value), true))
								cmd_item.value = Microsoft.JScript.LateBinding.CallValue(this, param_replacements, new System.Object[] {cmd_item.value}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					}
					call_late_method(cmd_frame.items_list, "push", cmd_item);
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(get_late_value(block_item, "Name"), "pmp:cmd-item-struct"))
				{
					cmd_item.type = 3;
					// Unlike the param and cmd branches, the code is stored as GetAttribute
					// returns it, without a toString call.
					cmd_item.code = call_late_method(block_item, "GetAttribute", "id");
					call_late_method(cmd_frame.items_list, "push", cmd_item);
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(get_late_value(block_item, "Name"), "pmp:cmd-item-text"))
				{
					cmd_item.type = 0;
					// A text item's dependency is set only when present, with no -1 fallback as in
					// the param branch.
					item_attributes = call_late_method(block_item, "GetAttribute", "dependency");
					if (!Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
						cmd_item.dependency = System.Convert.ToInt32(item_attributes);
					// If the pmp:text child is absent, SelectSingleNode yields no node and reading
					// InnerText from it does not produce a value.
					cmd_item.value = StaticObject.subst2symbols(get_late_value(call_late_method(block_item, "SelectSingleNode", "./pmp:text", NamespaceManager), "InnerText"));
					call_late_method(cmd_frame.items_list, "push", cmd_item);
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(get_late_value(block_item, "Name"), "pmp:cmd-item-cmd"))
				{
					cmd_item.type = 2;
					cmd_item.code = call_late_method(call_late_method(block_item, "GetAttribute", "id"), "toString");
					// advanced maps to value_type 1 only for the exact string "true". Any other
					// value, or no attribute, gives 0.
					item_attributes = call_late_method(block_item, "GetAttribute", "advanced");
					if (!Microsoft.JScript.Equality.JScriptEquals(item_attributes, ""))
					{
						if (Microsoft.JScript.Equality.JScriptEquals(call_late_method(item_attributes, "toString"), "true"))
							cmd_item.value_type = 1;
						else
							cmd_item.value_type = 0;
					}
					else
						cmd_item.value_type = 0;
					call_late_method(cmd_frame.items_list, "push", cmd_item);
				}
				// Links are gathered for every child node whatever its name. Each link adds its id
				// with its sign converted to an integer, so a missing or non-numeric sign throws.
				link_list = call_late_method(block_item, "SelectNodes", "pmp:item-links/pmp:item-link", NamespaceManager);
				for (k = 0; (k < Microsoft.JScript.Convert.ToNumber(get_late_value(link_list, "Count"))); k++)
				{
					call_late_method(cmd_item.links, "Add", call_late_method(get_late_item(link_list, k), "GetAttribute", "id"), System.Convert.ToInt32(call_late_method(get_late_item(link_list, k), "GetAttribute", "sign")));
				}
			}
			// The frame is appended after all its children are processed, even if no items were
			// pushed.
			call_late_method(a_frame_list, "push", cmd_frame);
		}
	}
	
	/// <summary>
	/// Picks a kinematics template from the axis count and where the rotary axes sit, applies fixed
	/// direction and origin adjustments, then adds the two rotary axes, the model origin and the
	/// tool vector before serialising. The numeric inputs are converted by
	/// StaticObject.string_to_double, so they may arrive as strings.
	/// </summary>
	public virtual System.Xml.XmlDocument create_mtd_data(object n_axis, object x_min, object y_min, object z_min, object x_max, object y_max, object z_max, object primary_name, object primary_place, object primary_origin_x, object primary_origin_y, object primary_origin_z, object primary_vector_x, object primary_vector_y, object primary_vector_z, object primary_min_angle, object primary_max_angle, object secondary_name, object secondary_place, object secondary_origin_x, object secondary_origin_y, object secondary_origin_z, object secondary_vector_x, object secondary_vector_y, object secondary_vector_z, object secondary_min_angle, object secondary_max_angle, object model_origin_x, object model_origin_y, object model_origin_z, object tool_vector_x, object tool_vector_y, object tool_vector_z, object b_exchange)
	{
		Veltelio.Postprocessor.Dom.Kinematics.domKinematics kinematics;
		Veltelio.Postprocessor.Dom.Kinematics.domKinematicsWriter kin_writer;
		kinematics = null;
		// Strict equality means n_axis must be the number 4 or 5. A string such as "4", or any
		// other count, falls to the three-axis default.
		if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(n_axis, 4))
		{
			#region case 4
			// For four axes only primary_place is checked: "TABLE" gives a table template and any
			// other value gives a head template.
			if (Microsoft.JScript.Equality.JScriptEquals(primary_place, "TABLE"))
			{
				kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create4AxisTable();
				(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["A"]).Direction.Y = -1;
			}
			else
			{
				kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create4AxisHead();
				((Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary)(((System.Collections.Generic.List<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase>)(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Head)).Axes))[1])).Origin.Z = 0;
			}
			#endregion
		}
		else if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(n_axis, 5))
		{
			#region case 5
			// Table-table and head-head need both places equal. Any mixed pair, or two equal
			// places other than TABLE or SPINDLE, gives the table-head template.
			if (Microsoft.JScript.Equality.JScriptEquals(primary_place, secondary_place) && Microsoft.JScript.Equality.JScriptEquals(primary_place, "TABLE"))
			{
				kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create5AxisTableTable();
				(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["B"]).Direction.X = -1;
				(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["A"]).Direction.Z = -1;
			}
			else if (Microsoft.JScript.Equality.JScriptEquals(primary_place, secondary_place) && Microsoft.JScript.Equality.JScriptEquals(primary_place, "SPINDLE"))
			{
				kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create5AxisHeadHead();
				((Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary)(((System.Collections.Generic.List<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase>)(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Head)).Axes))[1])).Origin.Z = 0;
				((Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary)(((System.Collections.Generic.List<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase>)(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Head)).Axes))[2])).Origin.Z = 0;
			}
			else
			{
				kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create5AxisTableHead();
				((Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary)(((System.Collections.Generic.List<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase>)(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Head)).Axes))[1])).Origin.Z = 0;
				(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["A"]).Direction.Y = -1;
			}
			#endregion
		}
		else
		{
			#region default
			// The three-axis head attach-point Z here is set again by the common step after the
			// branches.
			kinematics = Veltelio.Postprocessor.Dom.Kinematics.domKinematics.Create3Axis();
			(((Veltelio.Postprocessor.Dom.Kinematics.domAttachPointBase)(kinematics.Head.AttachPoint))).Origin.Z = 0;
			#endregion
		}

		(((Veltelio.Postprocessor.Dom.Kinematics.domAttachPointBase)(kinematics.Head.AttachPoint))).Origin.Z = 0;
		(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["X"]).Direction.X = -1;
		(((Veltelio.Postprocessor.Dom.Kinematics.domKinematicChainBase)(kinematics.Table)).Axes["Y"]).Direction.Y = -1;

		// Only when the axes are not exchanged and file_version is below 3007, the secondary
		// origin is added to the primary one. Example: primary origin x "10" and secondary origin
		// x "5" become a primary x of 15, while the secondary stays 5.
		if (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true) && (Microsoft.JScript.Convert.ToNumber(file_version) < 3007)) {
			primary_origin_x = StaticObject.string_to_double(primary_origin_x) + StaticObject.string_to_double(secondary_origin_x);
			primary_origin_y = StaticObject.string_to_double(primary_origin_y) + StaticObject.string_to_double(secondary_origin_y);
			primary_origin_z = StaticObject.string_to_double(primary_origin_z) + StaticObject.string_to_double(secondary_origin_z);
		}

		// The first add_axis_to_kinematics call, flagged true, gets the secondary axis when
		// b_exchange is true and the primary axis otherwise.
		add_axis_to_kinematics(kinematics, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_name: primary_name, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_place: primary_place, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_x: primary_origin_x, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_y: primary_origin_y, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_z: primary_origin_z, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_x: primary_vector_x, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_y: primary_vector_y, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_z: primary_vector_z, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_min_angle: primary_min_angle, (Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_max_angle: primary_max_angle, true);
		// The second call, flagged false, gets the other axis, so with b_exchange false the
		// primary goes first and the secondary second.
		add_axis_to_kinematics(kinematics, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_name: primary_name, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_place: primary_place, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_x: primary_origin_x, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_y: primary_origin_y, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_origin_z: primary_origin_z, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_x: primary_vector_x, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_y: primary_vector_y, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_vector_z: primary_vector_z, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_min_angle: primary_min_angle, (!Microsoft.JScript.Convert.ToBoolean(b_exchange, true))? secondary_max_angle: primary_max_angle, false);

		(((Veltelio.Postprocessor.Dom.Kinematics.domAttachPointBase)(kinematics.Table.AttachPoint))).Origin = new Veltelio.Postprocessor.Dom.Fundamental.Point3D(StaticObject.string_to_double(model_origin_x), StaticObject.string_to_double(model_origin_y), StaticObject.string_to_double(model_origin_z));
		// The tool vector becomes the head attach point's direction.
		kinematics.Head.AttachPoint.Direction = new Veltelio.Postprocessor.Dom.Fundamental.Point3D(StaticObject.string_to_double(tool_vector_x), StaticObject.string_to_double(tool_vector_y), StaticObject.string_to_double(tool_vector_z));
            
		kin_writer = new Veltelio.Postprocessor.Dom.Kinematics.domKinematicsWriter();
		// The written document is returned directly and nothing is kept on this object.
		return kin_writer.Write(kinematics);
	}
	
	/// <summary>
	/// Converts the argument to a string and parses it. Text that is not well-formed XML makes
	/// LoadXml throw an XmlException.
	/// </summary>
	public virtual System.Xml.XmlDocument load_mtd_xml(object a_mtd_string)
	{
		System.Xml.XmlDocument a_mtd_xml = new System.Xml.XmlDocument();
		a_mtd_xml.LoadXml(Microsoft.JScript.Convert.ToString(a_mtd_string, true));
		return a_mtd_xml;
	}

	/// <summary>
	/// Reads a named property or field late-bound. Convert.ToObject wraps the target for this
	/// engine, so primitive values such as strings can also be read.
	/// </summary>
	private object get_late_value(object target, string name)
	{
		Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
		binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
		return binding.GetNonMissingValue();
	}

	/// <summary>
	/// Assigns a named property late-bound. It is used here to set a JScript array's length.
	/// </summary>
	private void set_late_value(object target, string name, object value)
	{
		Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
		binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
		binding.SetValue(value);
	}

	/// <summary>
	/// Calls a named method late-bound with the given arguments, after wrapping the target the same
	/// way. This lets string methods like toString run on values returned by GetAttribute.
	/// </summary>
	private object call_late_method(object target, string name, params object[] arguments)
	{
		Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
		binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
		return binding.Call(arguments, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
	}

	/// <summary>
	/// Indexes target[index] late-bound. The true brackets flag makes CallValue perform an index
	/// access rather than a call, with the default this-object of the engine's current scope as the
	/// receiver. The index arrives as a double from the loop counters.
	/// </summary>
	private object get_late_item(object target, object index)
	{
		Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)(this)).GetEngine();
		return Microsoft.JScript.LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(engine.ScriptObjectStackTop())).GetDefaultThisObject(), target, new System.Object[] {index}, false, true, engine);
	}
}
