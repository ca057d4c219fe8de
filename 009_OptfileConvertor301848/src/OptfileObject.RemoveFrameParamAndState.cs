/*
 * Removes every reference to a register code from frame item lists, drops named states from group
 * parameters, and registers placeholder parameters. All object access goes through the late-bound
 * helpers at the bottom of the class. Each helper first wraps its target with the script engine
 * and then gets, sets, indexes or calls a member by name. The engine must therefore be attached to
 * this object before any public method runs. Loop counters are doubles so they compare with script
 * lengths the way JScript numbers do.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
public partial class OptfileObject : Microsoft.JScript.INeedEngine {
      /// <summary>
      /// Walks every item of every frame. It removes items whose code is a_old_reg, clears values
      /// that equal it, and drops it from each item's links collection.
      /// </summary>
      public virtual void remove_param_in_frame_list(object a_frame_list, object a_old_reg) {
            double iframe;
            double iitem;
            object s_item;
            for (iframe = 0; Relational.JScriptCompare(iframe, this.late_get_member(a_frame_list, "length")) < 0; iframe += 1) {
                  for (iitem = 0; Relational.JScriptCompare(iitem, this.late_get_member(this.late_get_member(this.late_get_element(a_frame_list, iframe), "items_list"), "length")) < 0; iitem += 1) {
                        // A bracketed call, so this reads items_list[iitem] rather than calling a
                        // method.
                        s_item = this.late_call_member(this.late_get_element(a_frame_list, iframe), "items_list", new object[] { iitem }, true);
                        if (Equality.JScriptEquals(this.late_get_member(s_item, "code"), a_old_reg)) {
                              this.late_call_member(this.late_get_member(this.late_get_element(a_frame_list, iframe), "items_list"), "splice", new object[] { iitem, 1 }, false);
                              // Splicing shifts the later items down one slot, so stepping back
                              // keeps the next loop pass from skipping the item that moved into
                              // this index.
                              --iitem;
                          }
                        // Only items whose value_type is 2 or 4 have their value compared with the
                        // old register. A match resets them to type 0 with an empty value.
                        if (Equality.JScriptEquals(this.late_get_member(s_item, "value_type"), 2) || Equality.JScriptEquals(this.late_get_member(s_item, "value_type"), 4)) {
                              if (Equality.JScriptEquals(this.late_get_member(s_item, "value"), a_old_reg)) {
                                    this.late_set_member(s_item, "value_type", 0);
                                    this.late_set_member(s_item, "value", "");
                                }
                          }
                        if (Microsoft.JScript.Convert.ToBoolean(this.late_call_member(this.late_get_member(s_item, "links"), "Contains", new object[] { a_old_reg }, false), true)) {
                              this.late_call_member(this.late_get_member(s_item, "links"), "Remove", new object[] { a_old_reg }, false);
                          }
                    }
              }
        }
      /// <summary>
      /// Returns true when a_s_reg is not in param_list or its type is GROUP or UGROUP, and false
      /// for any other known parameter. For example, a parameter of type "INT" returns false and
      /// its states are left untouched.
      /// </summary>
      public virtual bool remove_state(object a_s_reg, object a_s_state) {
            bool s_is_group;
            object s_param;
            double idst;
            double istt;
            s_is_group = true;
            idst = -1;
            if (Microsoft.JScript.Convert.ToBoolean(this.late_call_member(this.param_list, "Contains", new object[] { a_s_reg }, false), true)) {
                  // Not bracketed, so this invokes param_list with the key as its argument to
                  // fetch the entry.
                  s_param = LateBinding.CallValue(this, this.param_list, new object[] { a_s_reg }, false, false, this.script_engine());
                  s_is_group = (Equality.JScriptEquals(this.late_get_member(s_param, "type"), "GROUP") || Equality.JScriptEquals(this.late_get_member(s_param, "type"), "UGROUP"));
                  // The s_is_group condition stops the loop from running at all for non-group
                  // parameters, so idst stays -1.
                  for (istt = 0; s_is_group; istt += 1) {
                        if (!(Relational.JScriptCompare(istt, this.late_get_member(this.late_get_member(s_param, "state_names"), "length")) < 0)) {
                              break;
                          }
                        if (Equality.JScriptEquals(this.late_call_member(s_param, "state_names", new object[] { istt }, true), a_s_state)) {
                              idst = istt;
                              break;
                          }
                    }
                  if (idst >= 0) {
                        // The break leaves istt equal to idst. Splicing both arrays at the same
                        // index keeps each state name paired with its value.
                        this.late_call_member(this.late_get_member(s_param, "state_names"), "splice", new object[] { istt, 1 }, false);
                        this.late_call_member(this.late_get_member(s_param, "state_values"), "splice", new object[] { istt, 1 }, false);
                  }
            }
            return s_is_group;
        }
      /// <summary>
      /// Always returns true; a duplicate key is handled however param_list's Add handles it.
      /// </summary>
      public virtual bool add_dummy_param(object a_param, object a_param_type) {
            ParamObject s_param = new ParamObject(a_param, "TLPARAM", a_param_type, false, 0, "");
            ((INeedEngine)s_param).SetEngine(this.script_engine());
            this.late_call_member(this.param_list, "Add", new object[] { a_param, s_param }, false);
            return true;
        }
      private VsaEngine script_engine() {
            return ((INeedEngine)this).GetEngine();
        }
      private object late_get_member(object a_obj, string a_name) {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, this.script_engine());
            return binding.GetNonMissingValue();
        }
      private void late_set_member(object a_obj, string a_name, object a_value) {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, this.script_engine());
            binding.SetValue(a_value);
        }
      /// <summary>
      /// When a_brackets is true the call is an index access such as obj.name[args], otherwise a
      /// method call obj.name(args).
      /// </summary>
      private object late_call_member(object a_obj, string a_name, object[] a_args, bool a_brackets) {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, this.script_engine());
            return binding.Call(a_args, false, a_brackets, this.script_engine());
        }
      /// <summary>
      /// Performs a_list[a_index] through the script engine's indexing rules.
      /// </summary>
      private object late_get_element(object a_list, object a_index) {
            return LateBinding.CallValue(this, a_list, new object[] { a_index }, false, true, this.script_engine());
        }
}
