/*
 * Reads one axis parameter definition from an XML node into the object's param_list, and answers
 * case-insensitive questions about whether parameter, command or format names are already taken.
 * Every member access goes through late-bound helpers that take the JScript engine returned by
 * GetEngine, so a method must get the engine before its first call. load_axis_param_3009 creates a
 * ParamAxisObject only for an id not yet in param_list, then writes format, prefix and postfix
 * onto the entry under that id in either case. The name checks scan standard lists in
 * s_global_data first, then the object's own lists.
 */
#pragma warning disable 1591

using System;
using Microsoft.JScript;
using System.Collections;
using System.Windows.Forms;


public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
    
    /// <summary>
    /// Returns true after updating param_list from a_node, or false if any step throws. The id
    /// attribute is the key into param_list, and a_format is stored on that entry unchanged.
    /// </summary>
    public virtual bool load_axis_param_3009(object a_format, object a_node)
    {
        bool result;
        object local_attribute_name;
        object local_temp_node;
        object local_prefix;
        object local_postfix;
        object local_description;
        object local_init_value;
        object local_outputted;
        bool local_is_wp_axis;
        object local_axis;
        bool local_is_linear;
        double local_linear;
        object local_param;
        // The engine is fetched once and handed to every late-bound call below.
        Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
        result = true;
        try
        {
            // var attribute_name = a_node.GetAttribute("id");
            local_attribute_name = late_call(a_node, "GetAttribute", new object[]{"id"}, engine);
            // var prefix = subst2symbols(a_node.GetAttribute("prefix"));
            local_prefix = StaticObject.subst2symbols(late_call(a_node, "GetAttribute", new object[]{"prefix"}, engine));
            // var postfix = subst2symbols(a_node.GetAttribute("postfix"));
            local_postfix = StaticObject.subst2symbols(late_call(a_node, "GetAttribute", new object[]{"postfix"}, engine));
            local_description = "";
            // DBNull marks "no init-value element"; the test before the state update relies on
            // this marker.
            local_init_value = System.DBNull.Value;
            // var outputted = a_node.GetAttribute("outputted");
            local_outputted = late_call(a_node, "GetAttribute", new object[]{"outputted"}, engine);
            // var axis = ((a_node.GetAttribute("wp-axis") != "") ? a_node.GetAttribute("wp-axis") : a_node.GetAttribute("axis"));
            local_is_wp_axis = !Microsoft.JScript.Equality.JScriptEquals(late_call(a_node, "GetAttribute", new object[]{"wp-axis"}, engine), "");
            // The attribute is read a second time rather than reused from the test above. Example:
            // wp-axis="X" gives axis "X" and is_wp_axis true; wp-axis="" falls back to the axis
            // attribute.
            local_axis = (local_is_wp_axis ? late_call(a_node, "GetAttribute", new object[]{"wp-axis"}, engine) : late_call(a_node, "GetAttribute", new object[]{"axis"}, engine));
            // var linear = int((a_node.GetAttribute("linear") != "") ? a_node.GetAttribute("linear") : a_node.GetAttribute("rotary"));
            local_is_linear = !Microsoft.JScript.Equality.JScriptEquals(late_call(a_node, "GetAttribute", new object[]{"linear"}, engine), "");
            // Example: linear="" and rotary="3" give is_linear false, local_linear 3 and the kind
            // "rotary". Text that is not an integer, including an empty rotary when linear is also
            // empty, makes Convert.ToInt32 throw, so the method returns false.
            local_linear = System.Convert.ToInt32(local_is_linear ? late_call(a_node, "GetAttribute", new object[]{"linear"}, engine) : late_call(a_node, "GetAttribute", new object[]{"rotary"}, engine));
            // temp_node = a_node.SelectSingleNode("./pmp:init-value", nsm);
            local_temp_node = late_call(a_node, "SelectSingleNode", new object[]{"./pmp:init-value", OptfileObject.NamespaceManager}, engine);
            // 	if (temp_node != null)
            if (!Microsoft.JScript.Equality.JScriptEquals(local_temp_node, System.DBNull.Value))
            {
                // init_value = temp_node.InnerText;
                local_init_value = late_get(local_temp_node, "InnerText", engine);
            }
            // temp_node = a_node.SelectSingleNode("./pmp:description", nsm);
            local_temp_node = late_call(a_node, "SelectSingleNode", new object[]{"./pmp:description", OptfileObject.NamespaceManager}, engine);
            // 	if (temp_node != null)
            if (!Microsoft.JScript.Equality.JScriptEquals(local_temp_node, System.DBNull.Value))
            {
                // description = temp_node.InnerText;
                local_description = late_get(local_temp_node, "InnerText", engine);
            }
            // 	if (!param_list.Contains(attribute_name))
            if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", new object[]{local_attribute_name}, engine), true) == false)
            {
                // param_list.Add(attribute_name, new ParamAxisObject(axis, (is_linear ? "linear" : "rotary"), linear, is_wp_axis, description));
                ParamAxisObject local_axis_param = new ParamAxisObject(local_axis, (local_is_linear ? "linear" : "rotary"), (object)local_linear, (object)local_is_wp_axis, local_description);
                ((Microsoft.JScript.INeedEngine)local_axis_param).SetEngine(engine);
                // A duplicate id keeps the existing entry: its axis, kind and description are not
                // replaced, but the init fields and the format, prefix and postfix below are still
                // overwritten.
                late_call(param_list, "Add", new object[]{local_attribute_name, local_axis_param}, engine);
            }
            // 	if (init_value != null)
            if (!Microsoft.JScript.Equality.JScriptEquals(local_init_value, System.DBNull.Value))
            {
                // param_list[attribute_name].state = (param_list[attribute_name].state | 1);
                local_param = param_item(local_attribute_name, engine);
                // The OR sets bit 1 and keeps any other bits: a state of 4 becomes 5, and a state
                // of 5 stays 5.
                late_set(local_param, "state", new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr).EvaluateBitwiseBinary(late_get(local_param, "state", engine), 1), engine);
                // param_list[attribute_name].init_data = init_value;
                late_set(param_item(local_attribute_name, engine), "init_data", local_init_value, engine);
                // param_list[attribute_name].init_mode = outputted;
                late_set(param_item(local_attribute_name, engine), "init_mode", local_outputted, engine);
            }
            // param_list[attribute_name].format = a_format;
            late_set(param_item(local_attribute_name, engine), "format", a_format, engine);
            // param_list[attribute_name].prefix = prefix;
            late_set(param_item(local_attribute_name, engine), "prefix", local_prefix, engine);
            // param_list[attribute_name].postfix = postfix;
            late_set(param_item(local_attribute_name, engine), "postfix", local_postfix, engine);
        }
        catch (System.Exception)
        {
            // The exception is swallowed, and steps done before the failure stay applied; for
            // example, an entry may already be added without its format or prefix.
            result = false;
        }
        return result;
    }
    
    /// <summary>
    /// Uppercases a_name, then returns true at the first match against an uppercased name in the
    /// standard list and then in param_list. Returns false only after both lists are exhausted.
    /// a_name must support toUpperCase.
    /// </summary>
    public virtual bool param_name_exists(object a_name)
    {
        object element;
        Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
        // a_name = a_name.toUpperCase();
        a_name = late_call(a_name, "toUpperCase", new object[0], engine);
        // for( var element in s_global_data.param_list_std.Values )
        System.Collections.IEnumerator enumerator2;
        // Entries of the standard list whose type is USER, UGROUP or STRUCT, or whose name is
        // null, never count as a match.
        enumerator2 = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(s_global_data.param_list_std, "Values", engine), engine));
        while (enumerator2.MoveNext())
        {
            element = enumerator2.Current;
            // if( (((element.type != "USER") && (element.type != "UGROUP")) && (element.type != "STRUCT")) )
            if (!Microsoft.JScript.Equality.JScriptEquals(late_get(element, "type", engine), "USER") && !Microsoft.JScript.Equality.JScriptEquals(late_get(element, "type", engine), "UGROUP") && !Microsoft.JScript.Equality.JScriptEquals(late_get(element, "type", engine), "STRUCT"))
            // 	if( (element.name != null) && (element.name.toUpperCase() == a_name) )
            if (!Microsoft.JScript.Equality.JScriptEquals(late_get(element, "name", engine), System.DBNull.Value) && Microsoft.JScript.Equality.JScriptEquals(late_call(late_get(element, "name", engine), "toUpperCase", new object[0], engine), a_name))
            // 				return true;
            return true;
        }
        // for( var element in param_list.Values )
        System.Collections.IEnumerator enumerator3;
        // The object's own parameters are compared with no filter on type.
        enumerator3 = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(param_list, "Values", engine), engine));
        while (enumerator3.MoveNext())
        {
            element = enumerator3.Current;
            // 	if( element.name.toUpperCase() == a_name )
            if (Microsoft.JScript.Equality.JScriptEquals(late_call(late_get(element, "name", engine), "toUpperCase", new object[0], engine), a_name))
            // 				return true;
            return true;
        }
        // Reached only when neither list holds the name.
        return false;
    }
    
    /// <summary>
    /// Works like param_name_exists, but over the standard block list and then block_list, with no
    /// type filter. Example: "g01" matches an entry named "G01".
    /// </summary>
    public virtual bool command_name_exists(object a_name)
    {
        object element;
        Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
        // a_name = a_name.toUpperCase();
        a_name = late_call(a_name, "toUpperCase", new object[0], engine);
        // for( var element in s_global_data.block_list_std.Values )
        System.Collections.IEnumerator enumerator4;
        // Every standard block is compared before any block defined on this object.
        enumerator4 = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(s_global_data.block_list_std, "Values", engine), engine));
        while (enumerator4.MoveNext())
        {
            element = enumerator4.Current;
            // if( element.name.toUpperCase() == a_name )
            if (Microsoft.JScript.Equality.JScriptEquals(late_call(late_get(element, "name", engine), "toUpperCase", new object[0], engine), a_name))
            // 			return true;
            return true;
        }
        // for( var element in block_list.Values )
        System.Collections.IEnumerator enumerator5;
        enumerator5 = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(block_list, "Values", engine), engine));
        while (enumerator5.MoveNext())
        {
            element = enumerator5.Current;
            // if( element.name.toUpperCase() == a_name )
            if (Microsoft.JScript.Equality.JScriptEquals(late_call(late_get(element, "name", engine), "toUpperCase", new object[0], engine), a_name))
            // 			return true;
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Compares the uppercased a_name with the uppercased name of each entry in this object's
    /// format_list. There is no standard list to check here.
    /// </summary>
    public virtual bool format_name_exists(object a_name)
    {
        object element;
        Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
        // a_name = a_name.toUpperCase();
        a_name = late_call(a_name, "toUpperCase", new object[0], engine);
        // for( var element in format_list.Values )
        System.Collections.IEnumerator enumerator6;
        enumerator6 = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(format_list, "Values", engine), engine));
        while (enumerator6.MoveNext())
        {
            element = enumerator6.Current;
            // if( element.name.toUpperCase() == a_name )
            if (Microsoft.JScript.Equality.JScriptEquals(late_call(late_get(element, "name", engine), "toUpperCase", new object[0], engine), a_name))
            // 			return true;
            return true;
        }
        // An empty format_list ends the loop at once and the result is false.
        return false;
    }
    
    /// <summary>
    /// Invokes the named member on a_target with a_arguments. The target goes through
    /// Convert.ToObject first so that JScript methods such as toUpperCase can be called on
    /// primitive values like strings.
    /// </summary>
    private static object late_call(object a_target, string a_member, object[] a_arguments, Microsoft.JScript.Vsa.VsaEngine a_engine)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_member);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_target, a_engine);
        return binding.Call(a_arguments, false, false, a_engine);
    }
    
    /// <summary>
    /// Reads the named property or field from a_target via LateBinding.GetNonMissingValue, after
    /// the same conversion as late_call.
    /// </summary>
    private static object late_get(object a_target, string a_member, Microsoft.JScript.Vsa.VsaEngine a_engine)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_member);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_target, a_engine);
        return binding.GetNonMissingValue();
    }
    
    /// <summary>
    /// Assigns a_value to the named member of a_target. Everything load_axis_param_3009 writes onto
    /// param_list entries passes through here.
    /// </summary>
    private static void late_set(object a_target, string a_member, object a_value, Microsoft.JScript.Vsa.VsaEngine a_engine)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_member);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_target, a_engine);
        binding.SetValue(a_value);
    }
    
    /// <summary>
    /// Late-bound indexing of param_list by a_name. Each call repeats the lookup, so every field
    /// write in load_axis_param_3009 fetches the entry anew.
    /// </summary>
    private object param_item(object a_name, Microsoft.JScript.Vsa.VsaEngine a_engine)
    {
        return Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{a_name}, false, false, a_engine);
    }
}
#pragma warning restore 1591
