/*
 * Adds parameters for each axis read from the kinematics in mtd_data, and then points the angle
 * parameters AZ, WA, EL, WE and SA at the new rotary parameters or removes them. For every linear
 * or rotary axis in the chain, add_single_axis adds two entries to param_list under free ids: one
 * plain and one work-plane. The prefixes of any existing angle parameters are read first and
 * copied onto the matching new rotary entries. Every access to param_list, parameters and frame
 * lists goes through late-bound JScript helpers that resolve members by name through the script
 * engine.
 */
using System;

using Veltelio.Postprocessor.Dom.Kinematics48;

using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Windows.Forms;


public partial class OptfileObject:Microsoft.JScript.INeedEngine 
{
   /// <summary>
   /// Goes through every register in every frame's items_list and swaps a_old_reg for a_new_reg in
   /// three places: the register's code, its value when value_type is 2 or 4, and its links entry.
   /// </summary>
   public virtual void  replace_param_in_frame_list(Object a_frame_list, Object a_old_reg, Object a_new_reg)
  {
    double i;
    double j;
    Object register;


    // Both bounds are read again on each pass, so frames or items added during the loop are also
    // visited.
    for (i = 0; i < Microsoft.JScript.Convert.ToNumber(late_get(a_frame_list, "length")); i++)
    {
      for (j = 0; j < Microsoft.JScript.Convert.ToNumber(late_get(late_get(late_value(a_frame_list, i, true), "items_list"), "length")); j++)
      {
        register = late_call(late_value(a_frame_list, i, true), "items_list", new object[] { j }, true);
        if (Equality.JScriptEquals(late_get(register, "code"), a_old_reg))
        {
          late_set(register, "code", a_new_reg);
        }
        if (Equality.JScriptEquals(late_get(register, "value_type"), 2) || Equality.JScriptEquals(late_get(register, "value_type"), 4))
          if (Equality.JScriptEquals(late_get(register, "value"), a_old_reg))
            late_set(register, "value", a_new_reg);
        if (Microsoft.JScript.Convert.ToBoolean(late_call(late_get(register, "links"), "Contains", new object[] { a_old_reg }, false), true))
        {
          // Writes a_new_reg into the Key indexed property of links at index a_old_reg.
          LateBinding.SetIndexedPropertyValueStatic(late_get(late_get(register, "links"), "Key"), new object[] { a_old_reg }, a_new_reg);
        }
      }
    }
  }
 
   public virtual bool  add_axes()
  {
    bool result = true;
    Object p_AZ = null;
    Object p_EL = null;
    Object p_SA = null;
    Object p_WA = null;
    Object p_WE = null;

    // Prefixes are captured before the AZ to SA entries are replaced or removed below. If a name
    // is absent, its prefix stays null.
    if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[] { "AZ" }, false), true))
    {
      p_AZ = late_get(late_value(param_list, "AZ", false), "prefix");
    }

    if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[] { "EL" }, false), true))
    {
      p_EL = late_get(late_value(param_list, "EL", false), "prefix");
    }

    if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[] { "SA" }, false), true))
    {
      p_SA = late_get(late_value(param_list, "SA", false), "prefix");
    }
      
    if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[] { "WA" }, false), true))
    {
      p_WA = late_get(late_value(param_list, "WA", false), "prefix");
    }

    if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[] { "WE" }, false), true))
    {
      p_WE = late_get(late_value(param_list, "WE", false), "prefix");
    }
      
    try
    {
      domKinematicsReader reader = new domKinematicsReader();
      domKinematics dom = reader.Read((System.Xml.XmlDocument)mtd_data);

      // axis index
      double linear_index = 0;
      double rot_index = 0;

      ArrayObject rot_axes_list = Globals.ConstructArrayLiteral(new object[] { });
      Object prefix_to_add="";

      IAxis axis = null;
      // Each handled axis adds a plain entry and then a work-plane entry. rot_axes_list therefore
      // holds pairs in axis order: [angle1, wp1, angle2, wp2, ...]. Axis types other than linear
      // and rotary add nothing.
      foreach (IAxis chain_axis in dom.AxisChain)
      {
        axis = chain_axis;
        switch (axis.Type)
        {
          case eAxisType.Linear:
            linear_index += 1;
            add_single_axis(axis.Name, "linear", linear_index, false, "");
            add_single_axis(axis.Name, "linear", linear_index, true, "");
            break;
          case eAxisType.Rotary:
            rot_index += 1;
            prefix_to_add = DBNull.Value;
            if (rot_index == 1) prefix_to_add = p_AZ;
            if (rot_index == 2) prefix_to_add = p_EL;
            if (rot_index == 3) prefix_to_add = p_SA;
            // For both 5axis_table types the first two rotary axes swap prefixes. Axis 1 gets EL's
            // prefix and axis 2 gets AZ's. WE and WA are swapped the same way below.
            if (Equality.JScriptEquals(mtd_type, "5axis_table_head") || Equality.JScriptEquals(mtd_type, "5axis_table_table"))
            {
              if (rot_index == 1) prefix_to_add = p_EL;
              if (rot_index == 2) prefix_to_add = p_AZ;
            }

            late_call(rot_axes_list, "push", new object[] { add_single_axis(axis.Name, "rotary", rot_index, false, prefix_to_add) }, false);
            prefix_to_add = DBNull.Value;
            if (rot_index == 1) prefix_to_add = p_WA;
            if (rot_index == 2) prefix_to_add = p_WE;
            if (Equality.JScriptEquals(mtd_type, "5axis_table_head") || Equality.JScriptEquals(mtd_type, "5axis_table_table"))
            {
              if (rot_index == 1) prefix_to_add = p_WE;
              if (rot_index == 2) prefix_to_add = p_WA;
            }

            late_call(rot_axes_list, "push", new object[] { add_single_axis(axis.Name, "rotary", rot_index, true, prefix_to_add) }, false);
            break;
          default:
            break;

        }
      }

      double index_inc = 0;
      // For the table types, index_inc crosses the first two pairs. With four entries, AZ/WA take
      // entries 2 and 3 (the second rotary axis), and EL/WE take entries 0 and 1.
      if (Equality.JScriptEquals(mtd_type, "5axis_table_head") || Equality.JScriptEquals(mtd_type, "5axis_table_table")) 
        index_inc = 2;
      

        // Fewer than two entries means no rotary axis was found.
        if (Microsoft.JScript.Convert.ToNumber(rot_axes_list.length) < 2)//covers only "table_table" and "table_head-spindle"
        {
          remove_param_ex("AZ", "Primary Angle", "r");
          remove_param_ex("WA", "Primary WP Angle", "r");
        }
        else
        {
          replace_param("AZ", rot_axes_list[0 + index_inc]);
          replace_param("WA", rot_axes_list[1 + index_inc]);
        }

        if (Microsoft.JScript.Convert.ToNumber(rot_axes_list.length) < 4)//covers only "head-spindle"
        {
          remove_param_ex("EL", "Secondary Angle", "r");
          remove_param_ex("WE", "Secondary WP Angle", "r");
        }
        else
        {
          replace_param("EL", rot_axes_list[2 - index_inc]);
          replace_param("WE", rot_axes_list[3 - index_inc]);
        }

        // Six entries means three rotary axes. SA takes the third axis's plain entry at index 4,
        // and no work-plane third angle is set.
        if (Microsoft.JScript.Convert.ToNumber(rot_axes_list.length) < 6)
        {
          remove_param_ex("SA", "Third Angle", "r");
        }
        else
        {
          replace_param("SA", rot_axes_list[4]);
        }
    }
    catch (Exception)
    {
      // Any exception gives false, for example when mtd_data is not an XmlDocument or a replace or
      // remove call throws. Parameters added before the failure stay in param_list.
      result = false;//failed
    }

    return result;
  }
  
  /// <summary>
  /// Creates a ParamAxisObject, stores it under a fresh PARAM_AXIS id and returns that id. The
  /// prefix is set only when a_prefix is not DBNull.Value.
  /// </summary>
  public virtual Object add_single_axis(Object a_axis_name, Object a_axis_type, Object a_axis_number, Object a_b_wp_axis, Object a_prefix)
  {
    Object param_id;


    param_id = get_free_param_id("PARAM_AXIS");
    ParamAxisObject param_axis = new ParamAxisObject(a_axis_name, a_axis_type, a_axis_number, a_b_wp_axis, "");
    ((INeedEngine)param_axis).SetEngine(script_engine());
    late_call(param_list, "Add", new object[] { param_id, param_axis }, false);
    if (!Equality.JScriptEquals(a_prefix, DBNull.Value)) late_set(late_value(param_list, param_id, false), "prefix", a_prefix);

    return param_id;
  }

  /// <summary>
  /// Each helper converts the target to a JScript object through the engine and binds the member by
  /// name on every call, with no caching.
  /// </summary>
  private Object late_get(Object a_target, String a_name)
  {
    LateBinding binding = new LateBinding(a_name);
    binding.obj = Microsoft.JScript.Convert.ToObject(a_target, script_engine());
    return binding.GetNonMissingValue();
  }

  private void late_set(Object a_target, String a_name, Object a_value)
  {
    LateBinding binding = new LateBinding(a_name);
    binding.obj = Microsoft.JScript.Convert.ToObject(a_target, script_engine());
    binding.SetValue(a_value);
  }

  private Object late_call(Object a_target, String a_name, Object[] a_args, bool a_brackets)
  {
    LateBinding binding = new LateBinding(a_name);
    binding.obj = Microsoft.JScript.Convert.ToObject(a_target, script_engine());
    return binding.Call(a_args, false, a_brackets, script_engine());
  }

  /// <summary>
  /// When a_brackets is true, the target is indexed by a_key, as done for frame lists. When it is
  /// false, the target is invoked with a_key, as done for param_list.
  /// </summary>
  private Object late_value(Object a_target, Object a_key, bool a_brackets)
  {
    return LateBinding.CallValue(this, a_target, new object[] { a_key }, false, a_brackets, script_engine());
  }
}
