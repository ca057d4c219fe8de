public partial class OptfileObject : Microsoft.JScript.INeedEngine {
  /// <summary>
  /// Renames the state a_old_state to a_new_state for the parameter keyed by a_reg. The change
  /// covers the parameter's own state lists and init_data, the frames of every block and every
  /// STRUCT parameter, and the SetParam/GetParam text in script_text. It returns false only when
  /// the parameter exists but is not a group. If a_reg is not in param_list, res stays true, so the
  /// frame and script rewrites still run.
  /// </summary>
  public virtual bool replace_state(System.Object a_reg, System.Object a_old_state, System.Object a_new_state)
  {
    var engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
    var res = true;
    if (Microsoft.JScript.Convert.ToBoolean(this.late_call(this.param_list, "Contains", false, a_reg), true))
    {
      var param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new System.Object[]{a_reg}, false, false, engine);
      var type = this.late_get(param, "type");
      // A parameter whose type is neither GROUP nor UGROUP is refused. Where it has a no_errors
      // field, that field is cleared. In either case res becomes false and the method returns
      // false without changes.
      if (!js_equal(type, "GROUP") && !js_equal(type, "UGROUP"))
      {
        var f = param.GetType().GetField("no_errors");
        if (f != null) f.SetValue(param, false);
        res = Microsoft.JScript.Convert.ToBoolean(false, false);
      }
    }
    if (res && Microsoft.JScript.Convert.ToBoolean(this.late_call(this.param_list, "Contains", false, a_reg), true))
    {
      var group = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new System.Object[]{a_reg}, false, false, engine);
      // i is a double because the bound values are JScript numbers. Only the first name equal to
      // a_old_state is handled, because the loop breaks after it.
      for (double i = 0; js_less(i, this.late_get(this.late_get(group, "state_names"), "length")); i++)
      {
        if (js_equal(this.late_call(group, "state_names", true, i), a_old_state))
        {
          // The value is read as a string before both splices, and both arrays are spliced at the
          // same index so state_names and state_values stay parallel. Example: names [A,B,C] with
          // values [1,2,3], replacing B by D, gives [A,C] and [1,3], and then appends D with "2".
          // If the new name already exists, as when B is replaced by C, C's value is overwritten
          // with "2" and the arrays end up one entry shorter.
          var c = this.late_call(this.late_call(group, "state_values", true, i), "toString", false);
          this.late_call(this.late_get(group, "state_names"), "splice", false, i, 1);
          this.late_call(this.late_get(group, "state_values"), "splice", false, i, 1);
          this.add_group_state_value(Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new System.Object[]{a_reg}, false, false, engine), a_new_state, c);
          break;
        }
      }
    }
    if (res && Microsoft.JScript.Convert.ToBoolean(this.late_call(this.param_list, "Contains", false, a_reg), true))
    {
      // init_data is changed only when it currently equals the old state. Any other initial state
      // is kept.
      if (js_equal(this.late_get(Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new System.Object[]{a_reg}, false, false, engine), "init_data"), a_old_state)) this.late_set(Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new System.Object[]{a_reg}, false, false, engine), "init_data", a_new_state);
    }
    if (res)
    {
      System.Object block = null;
      // Each value of block_list is expected to expose frames_list, which is passed on with the
      // same three arguments.
      var blocks = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(this.late_get(this.block_list, "Values"), engine));
      while (blocks.MoveNext())
      {
        block = blocks.Current;
        this.replace_group_state_in_frame_list(this.late_get(block, "frames_list"), a_reg, a_old_state, a_new_state);
      }
    }
    if (res)
    {
      System.Object param = null;
      var params_enum = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(this.late_get(this.param_list, "Values"), engine));
      while (params_enum.MoveNext())
      {
        param = params_enum.Current;
        // Of all parameters, only those of type STRUCT have their frames_list rewritten. Group
        // parameters themselves were handled above.
        if (js_equal(this.late_get(param, "type"), "STRUCT"))
        {
          this.replace_group_state_in_frame_list(this.late_get(param, "frames_list"), a_reg, a_old_state, a_new_state);
        }
      }
    }
    if (res)
    {
      // The `$` doubling is needed because Regex.Replace treats `$` in the replacement text as a
      // group reference. Without it, a code or state containing `$` would be garbled.
      var reg_re = System.Text.RegularExpressions.Regex.Escape(Microsoft.JScript.Convert.ToString(a_reg, true));
      var reg = Microsoft.JScript.Convert.ToString(a_reg, true).Replace("$", "$$");
      var old_state = System.Text.RegularExpressions.Regex.Escape(Microsoft.JScript.Convert.ToString(a_old_state, true));
      var new_state = Microsoft.JScript.Convert.ToString(a_new_state, true).Replace("$", "$$");
      // reg_re and old_state are escaped for the pattern, and reg and new_state for the
      // replacement text. Both the %pr(code)% form and the
      // bare code form are rewritten to the %pr(code)% form.
      var regExp = new System.Text.RegularExpressions.Regex(("SetParam\\s*\\(\\s*\"%pr\\(" + reg_re + "\\)%\"\\s*,\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("SetParam(\"%pr(" + reg + ")%\",\"" + new_state + "\""));
      regExp = new System.Text.RegularExpressions.Regex(("SetParam\\s*\\(\\s*\"" + reg_re + "\"\\s*,\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("SetParam(\"%pr(" + reg + ")%\",\"" + new_state + "\""));
      // The patterns accept any whitespace around parentheses, commas and operators. The
      // replacement always writes one fixed spacing, so matched calls are reformatted as well as
      // renamed.
      regExp = new System.Text.RegularExpressions.Regex(("GetParam\\s*\\(\\s*\"%pr\\(" + reg_re + "\\)%\"\\s*\\)\\s*==\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("GetParam(\"%pr(" + reg + ")%\") == \"" + new_state + "\""));
      regExp = new System.Text.RegularExpressions.Regex(("GetParam\\s*\\(\\s*\"%pr\\(" + reg_re + "\\)%\"\\s*\\)\\s*!=\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("GetParam(\"%pr(" + reg + ")%\") != \"" + new_state + "\""));
      regExp = new System.Text.RegularExpressions.Regex(("GetParam\\s*\\(\\s*\"" + reg_re + "\"\\s*\\)\\s*==\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("GetParam(\"%pr(" + reg + ")%\") == \"" + new_state + "\""));
      regExp = new System.Text.RegularExpressions.Regex(("GetParam\\s*\\(\\s*\"" + reg_re + "\"\\s*\\)\\s*!=\\s*\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("GetParam(\"%pr(" + reg + ")%\") != \"" + new_state + "\""));
      // When the old state is neither ON nor OFF, every double-quoted occurrence of it anywhere in
      // the script is replaced, not only those inside SetParam/GetParam. ON and OFF are changed
      // only by the targeted patterns above.
      if (!js_equal(a_old_state, "ON") && !js_equal(a_old_state, "OFF"))
      {
        regExp = new System.Text.RegularExpressions.Regex(("\"" + old_state + "\""), System.Text.RegularExpressions.RegexOptions.Compiled); this.script_text = regExp.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), ("\"" + new_state + "\""));
      }
    }
    return res;
  }
  /// <summary>
  /// Finds the index of a_state in state_names by linear search and writes a_state and a_value at
  /// that index. When the name is absent, the loop ends with i equal to the length, so the indexed
  /// set appends to both arrays. Example: with names [A,C] and state D, i becomes 2. The return
  /// value is the index that was used.
  /// </summary>
  public virtual double add_group_state_value(System.Object a_group, System.Object a_state, System.Object a_value)
  {
    double i;
    for (i = 0; js_less(i, this.late_get(this.late_get(a_group, "state_names"), "length")); i++)
    {
      if (js_equal(this.late_call(a_group, "state_names", true, i), a_state))
      {
        break;
      }
    }
    Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(this.late_get(a_group, "state_names"), new System.Object[]{i}, a_state);
    Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(this.late_get(a_group, "state_values"), new System.Object[]{i}, a_value);
    return i;
  }
  /// <summary>
  /// Walks every item of every frame in a_frame_list. An item is changed only when its value_type
  /// is 1, its code equals a_reg and its value equals the old state. Every match is changed,
  /// because the loop has no break. The frame is fetched again by index for each test instead of
  /// being cached.
  /// </summary>
  public virtual void replace_group_state_in_frame_list(System.Object a_frame_list, System.Object a_reg, System.Object a_old_state, System.Object a_new_state)
  {
    var engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
    for (double i = 0; js_less(i, this.late_get(a_frame_list, "length")); i++)
    {
      for (double j = 0; js_less(j, this.late_get(this.late_get(Microsoft.JScript.LateBinding.CallValue(this, a_frame_list, new System.Object[]{i}, false, true, engine), "items_list"), "length")); j++)
      {
        if (js_equal(this.late_get(this.late_call(Microsoft.JScript.LateBinding.CallValue(this, a_frame_list, new System.Object[]{i}, false, true, engine), "items_list", true, j), "value_type"), 1))
        {
          if (js_equal(this.late_get(this.late_call(Microsoft.JScript.LateBinding.CallValue(this, a_frame_list, new System.Object[]{i}, false, true, engine), "items_list", true, j), "code"), a_reg))
          {
            if (js_equal(this.late_get(this.late_call(Microsoft.JScript.LateBinding.CallValue(this, a_frame_list, new System.Object[]{i}, false, true, engine), "items_list", true, j), "value"), a_old_state))
            {
              this.late_set(this.late_call(Microsoft.JScript.LateBinding.CallValue(this, a_frame_list, new System.Object[]{i}, false, true, engine), "items_list", true, j), "value", a_new_state);
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Builds a JScript late binding for member a_name on a_obj. When a_brackets is true, the member
  /// is indexed by a_args, as in state_names[i]. When it is false, the member is called as a method
  /// with a_args, as in Contains(a_reg).
  /// </summary>
  private System.Object late_call(System.Object a_obj, string a_name, bool a_brackets, params System.Object[] a_args)
  {
    var engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
    var binding = new Microsoft.JScript.LateBinding(a_name);
    binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, engine);
    return binding.Call(a_args, false, a_brackets, engine);
  }
  /// <summary>
  /// Uses JScript loose equality, so values of different types are compared after conversion. For
  /// example, a value_type of "1" matches the number 1.
  /// </summary>
  private static bool js_equal(System.Object a_left, System.Object a_right)
  {
    return new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal).EvaluateEquality(a_left, a_right);
  }
  /// <summary>
  /// EvaluateRelational returns a negative number when the left operand is smaller. The loops here
  /// use it to compare a double counter with a bound length property.
  /// </summary>
  private static bool js_less(System.Object a_left, System.Object a_right)
  {
    return new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan).EvaluateRelational(a_left, a_right) < 0;
  }
}
