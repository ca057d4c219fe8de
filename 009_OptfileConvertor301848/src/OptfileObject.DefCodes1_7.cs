/*
 * Reads definition text for coolant, cutter compensation and spindle direction codes and stores
 * the codes in a parameter entry on this object. Each public method matches its text against a
 * shared regex and returns false, with nothing changed, when the match fails. On success it adds a
 * copy of the standard entry from the global data to param_list under a two-letter key. It then
 * looks that copy up again and fills its state arrays from the regex groups. All access to
 * matches, lists and items goes through the JScript late-binding helpers, which need the engine
 * from INeedEngine.
 */
using System;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
    private Microsoft.JScript.Vsa.VsaEngine JsEngine
    {
        // The engine is fetched through the interface on every access, and the helpers below pass
        // it to each conversion and call.
        get { return ((Microsoft.JScript.INeedEngine)this).GetEngine(); }
    }

    private Object GetLate(Object target, String name)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
        // ToObject wraps the target so that JScript member lookup works on it, and
        // GetNonMissingValue then reads the named member.
        binding.obj = Microsoft.JScript.Convert.ToObject(target, JsEngine);
        return binding.GetNonMissingValue();
    }

    private Object CallLate(Object target, String name, params Object[] args)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
        binding.obj = Microsoft.JScript.Convert.ToObject(target, JsEngine);
        return binding.Call(args, false, false, JsEngine);
    }

    private Object IndexLate(Object target, String name, Object index)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
        binding.obj = Microsoft.JScript.Convert.ToObject(target, JsEngine);
        // The brackets flag is true, so this reads name[index], such as state_names[2], instead of
        // calling name as a method.
        return binding.Call(new Object[] { index }, false, true, JsEngine);
    }

    private void SetLateIndexed(Object target, Object index, Object value)
    {
        Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(target, new Object[] { index }, value);
    }

    private Object LookupItem(Object owner, Object list, String key)
    {
        // Calls list with key as its only argument and owner as the this-value, which returns the
        // entry stored under key.
        return Microsoft.JScript.LateBinding.CallValue(owner, list, new Object[] { key }, false, false, JsEngine);
    }

    private Object CopyItem(Object item)
    {
        // Known item types call copy() directly; any other object gets a late-bound call to its
        // copy member.
        CommandItemObject commandItem = item as CommandItemObject;
        if (commandItem != null) return commandItem.copy();
        FormatObject format = item as FormatObject;
        if (format != null) return format.copy();
        ParamObject param = item as ParamObject;
        if (param != null) return param.copy();
        ParamAxisObject paramAxis = item as ParamAxisObject;
        if (paramAxis != null) return paramAxis.copy();
        ParamGroupObject paramGroup = item as ParamGroupObject;
        if (paramGroup != null) return paramGroup.copy();
        CommandObject command = item as CommandObject;
        if (command != null) return command.copy();
        return CallLate(item, "copy");
    }

    private Object GroupValue(Object match, int group)
    {
        // Reads Groups at the given number and then its Value; in .NET group 0 is the whole match,
        // so callers start at 1.
        return GetLate(CallLate(match, "Groups", group), "Value");
    }

    public virtual System.Boolean pmpCore_DefCoolant_1_7_0(Object a_text)
    {
        Object match = CallLate(StaticObject.DefCoolantCodesRegex, "Match", a_text);
        // Returning here leaves param_list untouched when the text does not match.
        if (!Microsoft.JScript.Convert.ToBoolean(GetLate(match, "Success"), true)) return false;
        // The entry is copied so that the state arrays written below change only this object's
        // entry, not the standard one in s_global_data.
        CallLate(param_list, "Add", "CO", CopyItem(LookupItem(s_global_data, s_global_data.param_list_std, "CO")));
        // The entry is looked up again so that the writes below land on the copy that was just
        // added.
        Object item = LookupItem(this, param_list, "CO");
        SetLateIndexed(GetLate(item, "state_names"), 0, "ON");
        SetLateIndexed(GetLate(item, "state_names"), 1, "OFF");
        SetLateIndexed(GetLate(item, "state_names"), 2, "FLOOD");
        SetLateIndexed(GetLate(item, "state_names"), 3, "MIST");
        SetLateIndexed(GetLate(item, "state_names"), 4, "TAPPING");
        SetLateIndexed(GetLate(item, "state_names"), 5, "VACUUM");
        // Group n fills position n-1. For example, group 1 goes to state_values[0], which pairs
        // with ON.
        SetLateIndexed(GetLate(item, "state_values"), 0, GroupValue(match, 1));
        SetLateIndexed(GetLate(item, "state_values"), 1, GroupValue(match, 2));
        SetLateIndexed(GetLate(item, "state_values"), 2, GroupValue(match, 3));
        SetLateIndexed(GetLate(item, "state_values"), 3, GroupValue(match, 4));
        SetLateIndexed(GetLate(item, "state_values"), 4, GroupValue(match, 5));
        SetLateIndexed(GetLate(item, "state_values"), 5, GroupValue(match, 6));
        return true;
    }

    public virtual System.Boolean pmpCore_DefCutterComp_1_7_0(Object a_text)
    {
        Object match = CallLate(StaticObject.DefCutterCompCodesRegex, "Match", a_text);
        if (!Microsoft.JScript.Convert.ToBoolean(GetLate(match, "Success"), true)) return false;
        // Same steps as for coolant, but with four states whose values come from groups 1 to 4.
        CallLate(param_list, "Add", "CU", CopyItem(LookupItem(s_global_data, s_global_data.param_list_std, "CU")));
        Object item = LookupItem(this, param_list, "CU");
        SetLateIndexed(GetLate(item, "state_names"), 0, "ON");
        SetLateIndexed(GetLate(item, "state_names"), 1, "OFF");
        SetLateIndexed(GetLate(item, "state_names"), 2, "LEFT");
        SetLateIndexed(GetLate(item, "state_names"), 3, "RIGHT");
        SetLateIndexed(GetLate(item, "state_values"), 0, GroupValue(match, 1));
        SetLateIndexed(GetLate(item, "state_values"), 1, GroupValue(match, 2));
        SetLateIndexed(GetLate(item, "state_values"), 2, GroupValue(match, 3));
        SetLateIndexed(GetLate(item, "state_values"), 3, GroupValue(match, 4));
        return true;
    }

    public virtual System.Boolean pmpCore_DefSpinDirection_1_7_0(Object a_text)
    {
        Object match = CallLate(StaticObject.DefSpinDirectionRegex, "Match", a_text);
        if (!Microsoft.JScript.Convert.ToBoolean(GetLate(match, "Success"), true)) return false;
        CallLate(param_list, "Add", "SE", CopyItem(LookupItem(s_global_data, s_global_data.param_list_std, "SE")));
        Object item = LookupItem(this, param_list, "SE");
        // Held as a double because JScript numbers are doubles and the length is read through
        // ToNumber.
        double index = 0;
        while (index < Microsoft.JScript.Convert.ToNumber(GetLate(GetLate(item, "state_names"), "length")))
        {
            // Names are not written here. Only positions whose copied name is CW or CCW get
            // values, taken from groups 1 and 2. Other positions keep their copied values, and the
            // method returns true even when neither name is found.
            if (Microsoft.JScript.Equality.JScriptEquals(IndexLate(item, "state_names", index), "CW"))
                SetLateIndexed(GetLate(item, "state_values"), index, GroupValue(match, 1));
            else if (Microsoft.JScript.Equality.JScriptEquals(IndexLate(item, "state_names", index), "CCW"))
                SetLateIndexed(GetLate(item, "state_values"), index, GroupValue(match, 2));
            index++;
        }
        return true;
    }
}
