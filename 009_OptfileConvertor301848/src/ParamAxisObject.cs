/*
 * Describes a machine axis parameter: display name, axis name, type and number, a WP flag, and
 * JScript arrays for the direction vector, origin and limits. The constructor derives name from
 * the WP flag and the axis name. clear blanks the axis data but leaves name, type, value_type,
 * param_group and is_wp_axis alone. copy rebuilds an item from the axis fields, copies the rest,
 * and slices the arrays.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

//-----------------------------------------------------------------
//ParamAxisObject
//-----------------------------------------------------------------
[Serializable()]
public class ParamAxisObject : INeedEngine {

public Object           state;
public Object           name;
public Object           type;
public Object           value_type;
public Object           description;
public Object           prefix;
public Object           postfix;
public Object           format;
public Object           param_group;
public Object           init_data;
public Object           init_mode;
public Object           axis_name;
public Object           axis_type;
public Object           axis_number;
public Object           axis_place;
public Object           axis_vector;
public Object           axis_origin;
public Object           axis_limits;
public Object           is_wp_axis;

[NonSerialized()]
private VsaEngine       engine;

//-----------------------------------------------------------------
//ParamAxisObject
//Default constructor
//-----------------------------------------------------------------
private void initialize() {
    state           = 0;
    name            = "";
    type            = "AXIS";
    value_type      = "r";
    description     = "";
    prefix          = "";
    postfix         = "";
    format          = 0;
    param_group     = 10;
    init_data       = DBNull.Value;
    init_mode       = 0;
    axis_name       = "";
    axis_type       = "linear";
    axis_number     = 0;
    axis_place      = "";
    axis_vector     = Globals.ConstructArrayLiteral(new Object[] { 0, 0, 1 });
    axis_origin     = Globals.ConstructArrayLiteral(new Object[] { 0, 0, 0 });
    // By default the limits hold three entries: -999999, 0 and 999999. clear restores the same
    // three default arrays.
    axis_limits     = Globals.ConstructArrayLiteral(new Object[] { -999999, 0, 999999 });
    is_wp_axis      = false;
}
public ParamAxisObject(Object      a_s_name,
                         Object      a_s_type,
                         Object      a_n_number,
                         Object      a_b_wp_axis,
                         Object      a_s_desc )  {
    initialize();
    // Example: a_s_name "X" with a_b_wp_axis false gives "Machine X", and with true gives "WP
    // Machine X". JScript equality is used, so a value loosely equal to true, such as 1, also
    // counts.
    this.name           = new Plus().EvaluatePlus((Equality.JScriptEquals(a_b_wp_axis, true) ? "WP Machine " : "Machine "), a_s_name);
    // An omitted description becomes an empty string rather than "undefined".
    this.description    = (Typeof.JScriptTypeof(a_s_desc) != "undefined") ? js_to_string(a_s_desc) : "";
    axis_name           = js_to_string(a_s_name);         
    this.axis_type      = js_to_string(a_s_type);         
    axis_number         = System.Convert.ToInt32(a_n_number);     
    is_wp_axis          = Equality.JScriptEquals(a_b_wp_axis, true);
}
public virtual void clear() {
    // Clears only bit 0 of state and keeps the other bits, so 3 becomes 2.
    this.state = Microsoft.JScript.Convert.ToInt32(this.state) & ~1;
    description     = "";
    prefix          = "";
    postfix         = "";
    format          = 0;
    init_data       = DBNull.Value;
    init_mode       = 0;
    axis_name       = "";
    // Unlike initialize, which sets "linear", clear leaves axis_type empty.
    axis_type       = "";
    axis_number     = 0;
    axis_place      = "";
    axis_vector     = Globals.ConstructArrayLiteral(new Object[] { 0, 0, 1 });
    axis_origin     = Globals.ConstructArrayLiteral(new Object[] { 0, 0, 0 });
    axis_limits     = Globals.ConstructArrayLiteral(new Object[] { -999999, 0, 999999 });
}
public virtual ParamAxisObject copy() {

ParamAxisObject     a_item;

    // The copy's name is recomputed from axis_name and is_wp_axis rather than taken from name.
    // type, value_type and param_group are not copied, so they keep their initialize defaults.
    a_item = new ParamAxisObject(axis_name,axis_type,axis_number,is_wp_axis,description);
    ((INeedEngine)a_item).SetEngine(((INeedEngine)this).GetEngine());

    a_item.state            = System.Convert.ToInt32(state);
    a_item.prefix           = js_to_string(prefix);
    a_item.postfix          = js_to_string(postfix);
    a_item.format           = System.Convert.ToInt32(format);
    // init_data and axis_place are assigned as they are, so a mutable init_data object is shared
    // with the original.
    a_item.init_data        = init_data;
    a_item.init_mode        = System.Convert.ToInt32(init_mode);
    a_item.axis_place       = axis_place;
    a_item.axis_vector      = slice_copy(axis_vector);
    a_item.axis_origin      = slice_copy(axis_origin);
    a_item.axis_limits      = slice_copy(axis_limits);

    return a_item;
}
private Object js_to_string(Object a_value) {
  LateBinding a_to_string = new LateBinding("toString");
  a_to_string.obj = Microsoft.JScript.Convert.ToObject(a_value, ((INeedEngine)this).GetEngine());
  return a_to_string.Call(new Object[0], false, false, ((INeedEngine)this).GetEngine());
}
/// <summary>
/// Calls JScript slice(0), which gives a new array with the same elements, so changing the copy's
/// vector, origin or limits array leaves the original's unchanged.
/// </summary>
private Object slice_copy(Object a_array) {
  LateBinding a_slice = new LateBinding("slice");
  a_slice.obj = Microsoft.JScript.Convert.ToObject(a_array, ((INeedEngine)this).GetEngine());
  return a_slice.Call(new Object[] { 0 }, false, false, ((INeedEngine)this).GetEngine());
}
VsaEngine INeedEngine.GetEngine() {
  if (engine == null)
    engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(ParamAxisObject).TypeHandle);
  return engine;
}
void INeedEngine.SetEngine(VsaEngine engine) {
  this.engine = engine;
}

}
