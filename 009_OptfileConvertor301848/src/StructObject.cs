/*
 * Specializes CommandObject as a structure command. It adds type "STRUCT" and empty formatting
 * fields, and works on the inherited state, frames_list, name and description, with its own clear
 * and copy.
 */
using System;
using Microsoft.JScript;


//-----------------------------------------------------------------
//StructObject
//-----------------------------------------------------------------
[Serializable()]
public class StructObject : CommandObject {

public Object       type;
public Object       value_type;
public Object       prefix;
public Object       postfix;
public Object       format;
public Object       param_group;

//-----------------------------------------------------------------
//StructObject
//Default constructor
//-----------------------------------------------------------------
private void initialize() {
    type            = "STRUCT";
    value_type      = "";
    prefix          = "";
    postfix         = "";
    format          = 0;
    param_group     = 0;
} 
/// <summary>
/// The base constructor receives four nulls; name and description are then assigned as given,
/// without string conversion.
/// </summary>
public StructObject(Object a_s_name, Object a_s_desc) :
                                    base(null, null, null, null)  {
    initialize();
    name            = a_s_name;
    description     = a_s_desc;
}
public override void clear() {

LateBinding         a_length;

    this.state = Microsoft.JScript.Convert.ToInt32(this.state) & ~1;
    a_length = new LateBinding("length");
    a_length.obj = Microsoft.JScript.Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine());
    // Setting the JScript length to 0 empties the array in place, so every holder of the same
    // frames_list sees it empty.
    a_length.SetValue(0);
    description     = "";
}
public override Object copy() {

StructObject        a_item;
LateBinding         a_slice;

    a_item = new StructObject(name,description);
    ((INeedEngine)a_item).SetEngine(((INeedEngine)this).GetEngine());

    a_slice = new LateBinding("slice");
    a_slice.obj = Microsoft.JScript.Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine());
    // slice(0) gives a new list holding the same frame objects, so the lists are independent but
    // the frames are shared. type, prefix and the other added fields keep their defaults.
    a_item.frames_list  = a_slice.Call(new Object[] { 0 }, false, false, ((INeedEngine)this).GetEngine());

    return a_item;
}

}
