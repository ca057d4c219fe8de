/*
 * Holds one command item: type and value-type codes, a code string, a value, integer flags, and a
 * SortedList of links keyed by linked codes. A fresh item is a text item with code "text" and an
 * empty value. copy builds a new item that shares this item's engine and normalizes its fields:
 * the code through JScript toString, numbers through Int32 conversion, and link values to Int32.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

[Serializable()]
public class CommandItemObject : INeedEngine {

public const int            CIT_TEXT    = 0;
public const int            CIT_PARAM   = 1;
public const int            CIT_CMD     = 2;
public const int            CIT_STRUCT  = 3;
public const int            CIT_TABLE   = 4;

public Object               type;
public Object               code;
public Object               value_type;
public Object               value;
public Object               output_to_tape;
public Object               dependency;
public Object               output_next;
public Object               @global;
public Object               long_block;
public Object               links;

[NonSerialized()]
private VsaEngine           engine;

//-----------------------------------------------------------------
//CommandItemObject
//Default constructor
//-----------------------------------------------------------------
private void initialize() {
    type            = CIT_TEXT;
    code            = "text";
    value_type      = CIT_TEXT;
    value           = "";
    output_to_tape  = -1;
    dependency      = -1;
    output_next     = 0;
    @global         = 0;
    long_block      = 0;
    links           = new SortedList();
}
public CommandItemObject() { initialize(); }

//-----------------------------------------------------------------
//copy
//Returns copy
//-----------------------------------------------------------------
public virtual CommandItemObject copy() {

CommandItemObject       a_item;
IDictionary             a_links;

    a_item = new CommandItemObject();
    ((INeedEngine)a_item).SetEngine(((INeedEngine)this).GetEngine());

    // System.Convert.ToInt32 throws on non-numeric strings and rounds fractional doubles to the
    // nearest even integer, so 2.5 becomes 2.
    a_item.type             = System.Convert.ToInt32(type);
    a_item.code             = js_to_string(code);
    a_item.value_type       = System.Convert.ToInt32(value_type);
    // value is assigned without conversion, so if it holds a mutable object, the copy and the
    // original refer to the same one.
    a_item.value            = value;
    a_item.output_to_tape   = System.Convert.ToInt32(output_to_tape);
    a_item.dependency       = System.Convert.ToInt32(dependency);
    a_item.output_next      = System.Convert.ToInt32(output_next);
    a_item.@global          = System.Convert.ToInt32(@global);
    a_item.long_block       = System.Convert.ToInt32(long_block);

    a_links = (IDictionary) links;
    // Keys are reused as they are and values become Int32. The new item's links list starts empty,
    // so Add cannot meet a duplicate key.
    foreach (Object a_var in a_links.Keys)
      ((IDictionary) a_item.links).Add(a_var, System.Convert.ToInt32(a_links[a_var]));

    return a_item;
}
/// <summary>
/// Wraps the value as a JScript object and calls its toString, so 5 becomes "5".
/// </summary>
private Object js_to_string(Object a_value) {
  LateBinding a_to_string = new LateBinding("toString");
  a_to_string.obj = Microsoft.JScript.Convert.ToObject(a_value, ((INeedEngine)this).GetEngine());
  return a_to_string.Call(new Object[0], false, false, ((INeedEngine)this).GetEngine());
}
VsaEngine INeedEngine.GetEngine() {
  if (engine == null)
    engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(CommandItemObject).TypeHandle);
  return engine;
}
void INeedEngine.SetEngine(VsaEngine engine) {
  this.engine = engine;
}

}
