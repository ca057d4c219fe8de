  /*
   * Reads one axis-parameter XML node and records it in param_list under the node's id attribute,
   * reaching the node and the list only through JScript late binding. Attributes supply the
   * prefix, the axis or wp-axis name and the linear or rotary jog number. The first CDATA child of
   * pmp:init-value supplies the initial value, and the first CDATA child of pmp:description
   * supplies the description. A ParamAxisObject is added only when the id is absent; the entry
   * stored under that id then gets state, init data and init mode when an init value exists, and
   * format and prefix in every run that gets that far.
   */
  using System;
  
  using Microsoft.JScript;
  using Microsoft.JScript.Vsa;
  
  
  public partial class OptfileObject : Microsoft.JScript.INeedEngine {
    
    /// <summary>
    /// Returns true when every step completes and false when any step throws; a_format is copied
    /// onto the entry stored under the node's id. Writes made to param_list before a throw are not
    /// rolled back.
    /// </summary>
    public virtual bool load_axis_param_3007(object a_format, object a_node) {
      bool result;
      object id;
      object prefix;
      object axis;
      object wp_axis;
      object linear_txt;
      object rotary_txt;
      object o_type;
      object jogNo;
      object description;
      object init_value;
      object outputted;
      double jog_value;
      
      // Each call site has its own LateBinding holding only a member name. Its target is assigned
      // to obj immediately before the call, so the same binder is never reused for a different
      // object.
      Microsoft.JScript.LateBinding id_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding prefix_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding axis_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding wp_axis_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding linear_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding rotary_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      // These operator objects evaluate with JScript rules rather than C# ones. Their operator
      // kind is fixed by the constructor argument, and the later flag tests depend on which kind
      // each one was given.
      Microsoft.JScript.Equality linear_txt_eq = new Microsoft.JScript.Equality(53);
      Microsoft.JScript.Equality o_type_eq = new Microsoft.JScript.Equality(53);
      Microsoft.JScript.LateBinding outputted_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding wp_axis_test_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.Equality wp_axis_test = new Microsoft.JScript.Equality(54);
      Microsoft.JScript.LateBinding wp_axis_value_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding axis_value_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding linear_test_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.Equality linear_test = new Microsoft.JScript.Equality(54);
      Microsoft.JScript.LateBinding linear_value_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding rotary_value_attr = new Microsoft.JScript.LateBinding("GetAttribute");
      Microsoft.JScript.LateBinding select_init_value = new Microsoft.JScript.LateBinding("SelectSingleNode");
      Microsoft.JScript.LateBinding init_value_children = new Microsoft.JScript.LateBinding("ChildNodes");
      Microsoft.JScript.LateBinding init_value_child_name = new Microsoft.JScript.LateBinding("Name");
      Microsoft.JScript.Equality init_value_cdata_eq = new Microsoft.JScript.Equality(53);
      Microsoft.JScript.LateBinding init_value_cdata_children = new Microsoft.JScript.LateBinding("ChildNodes");
      Microsoft.JScript.LateBinding init_value_cdata_value = new Microsoft.JScript.LateBinding("Value");
      Microsoft.JScript.LateBinding select_description = new Microsoft.JScript.LateBinding("SelectSingleNode");
      Microsoft.JScript.LateBinding description_children = new Microsoft.JScript.LateBinding("ChildNodes");
      Microsoft.JScript.LateBinding description_child_name = new Microsoft.JScript.LateBinding("Name");
      Microsoft.JScript.Equality description_cdata_eq = new Microsoft.JScript.Equality(53);
      Microsoft.JScript.LateBinding description_cdata_children = new Microsoft.JScript.LateBinding("ChildNodes");
      Microsoft.JScript.LateBinding description_cdata_value = new Microsoft.JScript.LateBinding("Value");
      Microsoft.JScript.LateBinding param_contains = new Microsoft.JScript.LateBinding("Contains");
      Microsoft.JScript.LateBinding param_add = new Microsoft.JScript.LateBinding("Add");
      Microsoft.JScript.LateBinding param_state = new Microsoft.JScript.LateBinding("state");
      Microsoft.JScript.BitwiseBinary state_op = new Microsoft.JScript.BitwiseBinary(50);
      Microsoft.JScript.LateBinding param_init_data = new Microsoft.JScript.LateBinding("init_data");
      Microsoft.JScript.LateBinding param_init_mode = new Microsoft.JScript.LateBinding("init_mode");
      Microsoft.JScript.LateBinding param_format = new Microsoft.JScript.LateBinding("format");
      Microsoft.JScript.LateBinding param_prefix = new Microsoft.JScript.LateBinding("prefix");

      // Only the catch block clears this, so any exception anywhere in the body is the single way
      // to get false.
      result = true;
      try {
        id_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The raw id value is the key for Contains, Add and every later lookup in param_list, so
        // two nodes with equal ids share one entry.
        id = id_attr.Call(new object[] { "id"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        prefix_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // Whatever subst2symbols returns is the value later written to the entry's prefix.
        prefix = StaticObject.subst2symbols(prefix_attr.Call(new object[] { "prefix"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()));
        axis_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        axis = axis_attr.Call(new object[] { "axis"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        wp_axis_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        wp_axis = wp_axis_attr.Call(new object[] { "wp-axis"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        linear_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        linear_txt = linear_attr.Call(new object[] { "linear"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        rotary_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        rotary_txt = rotary_attr.Call(new object[] { "rotary"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        o_type = (linear_txt_eq.EvaluateEquality(linear_txt, "") ? "rotary" : "linear");
        jogNo = (o_type_eq.EvaluateEquality(o_type, "linear") ? linear_txt : rotary_txt);
        // These defaults survive when no matching CDATA is found. An empty description reaches the
        // constructor, and DBNull for init_value makes the whole init block further down be
        // skipped.
        description = "";
        init_value = System.DBNull.Value;
        outputted_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The outputted text is used only inside the init-value block, where it becomes init_mode.
        outputted = outputted_attr.Call(new object[] { "outputted"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        wp_axis_test_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The flag is 0 when the equality test of wp-axis against the empty string holds and 1
        // otherwise. has_wp_axis decides whether Wp comes from wp-axis or from axis, and it is
        // also stored in a new entry.
        int wp_axis_flag = ((wp_axis_test.EvaluateEquality((object)wp_axis_test_attr.Call(new object[] { "wp-axis"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), (object)""))?0:1);
        bool has_wp_axis = (wp_axis_flag!=0);
        object wp_value;
        if (has_wp_axis) {
          wp_axis_value_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          wp_value = wp_axis_value_attr.Call(new object[] { "wp-axis"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        else {
          axis_value_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          wp_value = axis_value_attr.Call(new object[] { "axis"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        object Wp;
        Wp = wp_value;
        linear_test_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The same pattern decides whether the jog text comes from the linear or the rotary
        // attribute, and it picks the kind string passed to the constructor.
        int linear_flag = ((linear_test.EvaluateEquality((object)linear_test_attr.Call(new object[] { "linear"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), (object)""))?0:1);
        bool has_linear = (linear_flag!=0);
        object jog_txt;
        if (has_linear) {
          linear_value_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          jog_txt = linear_value_attr.Call(new object[] { "linear"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        else {
          rotary_value_attr.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          jog_txt = rotary_value_attr.Call(new object[] { "rotary"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        // The text is parsed as an integer and held as a double: "12" gives 12.0. Text such as
        // "1.5" or "x" throws FormatException, so the method returns false before param_list is
        // touched.
        jog_value = System.Convert.ToInt32(jog_txt);
        select_init_value.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The XPath is relative to this node, and the pmp prefix is resolved through
        // NamespaceManager.
        object init_value_node = select_init_value.Call(new object[] { "./pmp:init-value", NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // Only a found node is inspected; otherwise init_value stays DBNull.
        if (!Microsoft.JScript.Equality.JScriptEquals(init_value_node, System.DBNull.Value)) {
          init_value_children.obj = Microsoft.JScript.Convert.ToObject(init_value_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          // Only the first child node is examined, read through the indexer on ChildNodes.
          init_value_child_name.obj = Microsoft.JScript.Convert.ToObject(init_value_children.Call(new object[] { 0}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          // "#cdata-section" is the DOM name of a CDATA node.
          // <pmp:init-value><![CDATA[5]]></pmp:init-value> yields "5", while plain text such as
          // <pmp:init-value>5</pmp:init-value> leaves init_value as DBNull.
          if (init_value_cdata_eq.EvaluateEquality(init_value_child_name.GetNonMissingValue(), "#cdata-section")) {
            init_value_cdata_children.obj = Microsoft.JScript.Convert.ToObject(init_value_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // The first child is fetched again, this time to read its Value, which is the CDATA
            // text.
            init_value_cdata_value.obj = Microsoft.JScript.Convert.ToObject(init_value_cdata_children.Call(new object[] { 0}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            init_value = init_value_cdata_value.GetNonMissingValue();
          }
        }
        select_description.obj = Microsoft.JScript.Convert.ToObject(a_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The description follows the same first-child CDATA rule as the init value and keeps ""
        // otherwise.
        object description_node = select_description.Call(new object[] { "./pmp:description", NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        if (!Microsoft.JScript.Equality.JScriptEquals(description_node, System.DBNull.Value)) {
          description_children.obj = Microsoft.JScript.Convert.ToObject(description_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          description_child_name.obj = Microsoft.JScript.Convert.ToObject(description_children.Call(new object[] { 0}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          if (description_cdata_eq.EvaluateEquality(description_child_name.GetNonMissingValue(), "#cdata-section")) {
            description_cdata_children.obj = Microsoft.JScript.Convert.ToObject(description_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            description_cdata_value.obj = Microsoft.JScript.Convert.ToObject(description_cdata_children.Call(new object[] { 0}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            description = description_cdata_value.GetNonMissingValue();
          }
        }
        param_contains.obj = Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        // The first node seen with a given id creates the entry. A later node with the same id
        // keeps that entry's constructor values (Wp, kind, jog number, description), yet still
        // overwrites format and prefix, and the init fields when it carries an init value.
        if (!Microsoft.JScript.Convert.ToBoolean(param_contains.Call(new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true)) {
          param_add.obj = Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          // The arguments are the chosen axis name, "linear" or "rotary", the jog number as a
          // boxed double, the wp-axis flag as a boxed bool, and the description text.
          ParamAxisObject axis_param = new ParamAxisObject(Wp, (has_linear ? "linear" : "rotary"), (object)jog_value, (object)has_wp_axis, description);
          ((Microsoft.JScript.INeedEngine)axis_param).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          param_add.Call(new object[] { id, axis_param}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        // This block runs only when a CDATA init value was found, so nodes without one leave
        // state, init_data and init_mode as they were.
        if (!Microsoft.JScript.Equality.JScriptEquals(init_value, System.DBNull.Value)) {
          
          // param_list is indexed by id through CallValue. The entry may be the object just added
          // or one stored earlier, of any type.
          param_state.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          object old_state = param_state.GetNonMissingValue();
          // The new state is the old state combined with 1 by the bitwise operator built above,
          // and the result is written back to the same entry.
          object new_state = state_op.EvaluateBitwiseBinary(old_state, 1);
          object state_target = param_state.obj;
          ParamObject state_param;
          ParamAxisObject state_axis;
          ParamGroupObject state_group;
          CommandObject state_command;
          // Known types get a direct field write, and any other object falls back to a late-bound
          // SetValue. For state, the known types also include CommandObject.
          if ((state_param = state_target as ParamObject) != null) {
            state_param.state = new_state;
          }
          else if ((state_axis = state_target as ParamAxisObject) != null) {
            state_axis.state = new_state;
          }
          else if ((state_group = state_target as ParamGroupObject) != null) {
            state_group.state = new_state;
          }
          else if ((state_command = state_target as CommandObject) != null) {
            state_command.state = new_state;
          }
          else {
            param_state.SetValue(new_state);
          }
          // The entry is looked up again by id. For init_data only ParamObject, ParamAxisObject
          // and ParamGroupObject get direct writes.
          param_init_data.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          object init_data_target = param_init_data.obj;
          ParamObject init_data_param;
          ParamAxisObject init_data_axis;
          ParamGroupObject init_data_group;
          if ((init_data_param = init_data_target as ParamObject) != null) {
            init_data_param.init_data = init_value;
          }
          else if ((init_data_axis = init_data_target as ParamAxisObject) != null) {
            init_data_axis.init_data = init_value;
          }
          else if ((init_data_group = init_data_target as ParamGroupObject) != null) {
            init_data_group.init_data = init_value;
          }
          else {
            param_init_data.SetValue(init_value);
          }
          // init_mode receives the node's outputted attribute text as read, not the init value.
          param_init_mode.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
          object init_mode_target = param_init_mode.obj;
          ParamObject init_mode_param;
          ParamAxisObject init_mode_axis;
          ParamGroupObject init_mode_group;
          if ((init_mode_param = init_mode_target as ParamObject) != null) {
            init_mode_param.init_mode = outputted;
          }
          else if ((init_mode_axis = init_mode_target as ParamAxisObject) != null) {
            init_mode_axis.init_mode = outputted;
          }
          else if ((init_mode_group = init_mode_target as ParamGroupObject) != null) {
            init_mode_group.init_mode = outputted;
          }
          else {
            param_init_mode.SetValue(outputted);
          }
        }
        // Format is set outside the init block, so it is written even when no init value exists.
        // StructObject joins the directly written types here.
        param_format.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        object format_target = param_format.obj;
        ParamObject format_param;
        ParamAxisObject format_axis;
        ParamGroupObject format_group;
        StructObject format_struct;
        if ((format_param = format_target as ParamObject) != null) {
          format_param.format = a_format;
        }
        else if ((format_axis = format_target as ParamAxisObject) != null) {
          format_axis.format = a_format;
        }
        else if ((format_group = format_target as ParamGroupObject) != null) {
          format_group.format = a_format;
        }
        else if ((format_struct = format_target as StructObject) != null) {
          format_struct.format = a_format;
        }
        else {
          param_format.SetValue(a_format);
        }
        // The prefix write dispatches over the same four types as format, in nested form, with
        // SetValue as the last resort.
        param_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] { id}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        object prefix_target = param_prefix.obj;
        ParamObject prefix_param;
        if ((prefix_param = prefix_target as ParamObject) != null) {
          prefix_param.prefix = prefix;
        }
        else {
          ParamAxisObject prefix_axis;
          if ((prefix_axis = prefix_target as ParamAxisObject) != null) {
            prefix_axis.prefix = prefix;
          }
          else {
            ParamGroupObject prefix_group;
            if ((prefix_group = prefix_target as ParamGroupObject) != null) {
              prefix_group.prefix = prefix;
            }
            else {
              StructObject prefix_struct;
              if ((prefix_struct = prefix_target as StructObject) != null) {
                prefix_struct.prefix = prefix;
              }
              else {
                param_prefix.SetValue(prefix);
              }
            }
          }
        }
      }
      
      catch (System.Exception ex) {
        
        // The exception is converted to a JScript value and the result becomes false. Entries
        // added or updated before the throw stay in param_list.
        object resultV; resultV = Microsoft.JScript.Try.JScriptExceptionValue(ex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        result = false;
      }

      // Callers see only success or failure; no error detail is passed back.
      return result;
    }
  }
