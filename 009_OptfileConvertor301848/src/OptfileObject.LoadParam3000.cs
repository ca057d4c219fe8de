using System;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;



public partial class OptfileObject : Microsoft.JScript.INeedEngine {

    /// <summary>
    /// Reads one parameter node into param_list and returns false if any step throws; a node that
    /// was already remapped to a replacement id returns true without touching anything.
    /// </summary>
    public virtual bool load_param_3000(object a_format, object a_node) {
        bool functionReturnValue = true;
        double i = 0;
        try {
            bool user_param;
            user_param = Microsoft.JScript.Equality.JScriptEquals(get_late_member(a_node, "Name"), "pmp:user-param");
            object param_id;
            param_id = call_late_member(a_node, "GetAttribute", "id");
            object param_name;
            param_name = correct_user_param_name(call_late_member(a_node, "GetAttribute", "name"));
            object param_prefix;
            param_prefix = StaticObject.subst2symbols(call_late_member(a_node, "GetAttribute", "prefix"));
            object param_type;
            param_type = call_late_member(a_node, "GetAttribute", "type");
            object param_description;
            param_description = "";
            object outputted;
            outputted = call_late_member(a_node, "GetAttribute", "outputted");
            //in old roboguide optfile, we can define params without type
            if (Microsoft.JScript.Equality.JScriptEquals(param_type, "")) {
                param_type = "r";
            }
            if (Microsoft.JScript.Equality.JScriptEquals(call_late_member(a_node, "GetAttribute", "group"), "true")) {
                // Group nodes copy the standard definition without checking user_param, so a user
                // group whose id is in param_list_std is still taken from the standard list and is
                // not renamed.
                if (Microsoft.JScript.Convert.ToBoolean(call_late_member(s_global_data.param_list_std, "Contains", param_id), true)) {
                    call_late_member(param_list, "Add", param_id, call_late_member(get_late_item(s_global_data, s_global_data.param_list_std, param_id), "copy"));
                } else {
                    // Any group id not in the standard list becomes a new UGROUP; if param_list
                    // already holds that id, the Add is expected to throw and the method returns
                    // false.
                    ParamGroupObject group_param = new ParamGroupObject(param_name, "UGROUP", false, 11, "");
                    ((Microsoft.JScript.INeedEngine)group_param).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
                    call_late_member(param_list, "Add", param_id, group_param);
                }
                //populate param with states
                object param;
                // Looked up again after the add so the same code path serves both the copied
                // standard group and the new user group.
                param = get_late_item(this, param_list, param_id);
                object group_values;
                group_values = call_late_member(a_node, "SelectNodes", "./pmp:group-value", NamespaceManager);
                // Compared against DBNull rather than null, following the convention for a missing
                // node used in this file; a node list with zero entries simply skips the loop.
                if (!Microsoft.JScript.Equality.JScriptEquals(group_values, System.DBNull.Value)) {
                    for (i = 0; (i < Microsoft.JScript.Convert.ToNumber(get_late_member(group_values, "Count"))); i++) {
                        object group_value;
                        group_value = get_late_indexed(group_values, i);
                        //add mode, group state value, and disp
                        this.add_group_state_value(param, call_late_member(group_value, "GetAttribute", "state"), get_late_member(group_value, "InnerText"));
                        //if init data is defined, also set data
                        if (!Microsoft.JScript.Equality.JScriptEquals(call_late_member(group_value, "GetAttribute", "init"), "")) {
                            // Bit 1 of state marks that init data is present; the OR keeps all
                            // other bits, so 4 becomes 5 and 5 stays 5.
                            set_late_member(param, "state", set_first_bit(get_late_member(param, "state")));
                            // The state attribute, not the init attribute, becomes the init data;
                            // with several values carrying init, the last one in document order
                            // wins.
                            set_late_member(param, "init_data", call_late_member(group_value, "GetAttribute", "state"));
                            set_late_member(param, "init_mode", outputted);
                        }
                    }
                }
                object description;
                description = call_late_member(a_node, "SelectSingleNode", "./pmp:description", NamespaceManager);
                if (!Microsoft.JScript.Equality.JScriptEquals(description, System.DBNull.Value)) {
                    set_late_member(param, "description", get_late_member(description, "InnerText"));
                }
            } else {
                //this is basic parameter info that is expected to be always available if a param is in the optfile
                //note: this should always be loaded from the optfile first, so replacing by copy from fmf+ are fine here
                object description_basic;
                description_basic = call_late_member(a_node, "SelectSingleNode", "./pmp:description", NamespaceManager);
                if (!Microsoft.JScript.Equality.JScriptEquals(description_basic, System.DBNull.Value)) {
                    param_description = get_late_member(description_basic, "InnerText");
                }
                //if the parameter is not yet in the param_list (so not from ffmf+), we add it from fmf+ or user-params
                if (!Microsoft.JScript.Convert.ToBoolean(call_late_member(param_list, "Contains", param_id), true)) {
                    //if it is not a user param (tagged as such in optfile), we just copy the info from ffmf+
                    //we don't include the info from the optfiles as this is only used in the context of bkee transforms, which use their own param list
                    //it would also be bad to add confusing info from fanucuser and especially from pmp
                    //the correct info is added to the param_list, which is fine
                    if (Microsoft.JScript.Convert.ToBoolean(call_late_member(s_global_data.param_list_std, "Contains", param_id), true) && !user_param) {
                        call_late_member(param_list, "Add", param_id, call_late_member(get_late_item(s_global_data, s_global_data.param_list_std, param_id), "copy"));
                        // This writes the description onto the shared entry in param_list_std,
                        // after the copy has already been added, so the copy in param_list keeps
                        // the description it had before.
                        set_late_member(get_late_item(s_global_data, s_global_data.param_list_std, param_id), "description", param_description);
                    } else {
                        //if it's not a standard ffmf+ param (because it's not in the list or we're ignoring it as this is a pmp)
                        //we treat it as a user param, which we do by adding the info from the optfile
                        //all parameters should be alligned with the ffmf(+) definitions...
                        if (Microsoft.JScript.Convert.ToBoolean(call_late_member(s_global_data.param_list_std, "Contains", param_id), true)) {
                            //if the parameter is in the list but we're ignoring it and making it a user param instead
                            //we change the param in the param_replacements list (if it's not yet done)
                            if (Microsoft.JScript.Convert.ToBoolean(call_late_member(param_replacements, "Contains", param_id), true)) {
                                // Returns true without setting format or prefix, because the
                                // replacement was already loaded by the node that created it.
                                return functionReturnValue;
                            }
                            // The original id stays a key in param_replacements, so a second node
                            // with the same id leaves through the early return above instead of
                            // allocating another free id.
                            call_late_member(param_replacements, "Add", param_id, get_free_param_id_new(s_global_data.param_list_std));
                            // From here on param_id is the new id, so the init value, format and
                            // prefix further down land on the renamed user param rather than on
                            // the standard one.
                            param_id = get_late_item(this, param_replacements, param_id);
                        }
                        ParamObject new_param = new ParamObject(param_name, "USER", param_type, false, 11, param_description);
                        ((Microsoft.JScript.INeedEngine)new_param).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
                        call_late_member(param_list, "Add", param_id, new_param);
                        //a user param
                    }
                }
                object init_val;
                init_val = call_late_member(a_node, "SelectSingleNode", "./pmp:init-value", NamespaceManager);
                if (!Microsoft.JScript.Equality.JScriptEquals(init_val, System.DBNull.Value)) {
                    object state_param;
                    state_param = get_late_item(this, param_list, param_id);
                    // Same init marker as for groups: state OR 1, so 2 becomes 3.
                    set_late_member(state_param, "state", set_first_bit(get_late_member(state_param, "state")));
                    set_late_member(get_late_item(this, param_list, param_id), "init_data", get_late_member(init_val, "InnerText"));
                    set_late_member(get_late_item(this, param_list, param_id), "init_mode", outputted);
                }
            }
            // Format and prefix are applied on both the group and the basic path, using param_id
            // as it stands after any renaming.
            set_late_member(get_late_item(this, param_list, param_id), "format", a_format);
            set_late_member(get_late_item(this, param_list, param_id), "prefix", param_prefix);
        } catch (System.Exception) {
            functionReturnValue = false;
        }
        return functionReturnValue;
    }

    /// <summary>
    /// JScript bitwise OR converts the value to a 32-bit integer first, so a non-numeric state ends
    /// up as 1.
    /// </summary>
    private object set_first_bit(object a_value) {
        Microsoft.JScript.BitwiseBinary bitwise_or = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        return bitwise_or.EvaluateBitwiseBinary(a_value, 1);
    }

    private object get_late_member(object a_object, string a_name) {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_object, ((Microsoft.JScript.INeedEngine)this).GetEngine());
        return binding.GetNonMissingValue();
    }

    private void set_late_member(object a_object, string a_name, object a_value) {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_object, ((Microsoft.JScript.INeedEngine)this).GetEngine());
        binding.SetValue(a_value);
    }

    private object call_late_member(object a_object, string a_name, params object[] a_arguments) {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_object, ((Microsoft.JScript.INeedEngine)this).GetEngine());
        return binding.Call(a_arguments, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
    }

    private object get_late_item(object a_this, object a_collection, object a_key) {
        return Microsoft.JScript.LateBinding.CallValue(a_this, a_collection, new object[] { a_key }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
    }

    private object get_late_indexed(object a_collection, object a_index) {
        // Indexing is evaluated against the default this object of the current script scope, the
        // same way the script runtime indexes a collection.
        object default_this = ((Microsoft.JScript.IActivationObject)(object)((Microsoft.JScript.INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject();
        return Microsoft.JScript.LateBinding.CallValue(default_this, a_collection, new object[] { a_index }, false, true, ((Microsoft.JScript.INeedEngine)this).GetEngine());
    }
}
