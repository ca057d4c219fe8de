/*
 * Holds one revision entry: date, author and revision text, each turned into a string through
 * JScript toString when constructed. The engine used for that conversion is created lazily and not
 * serialized, so it is recreated when needed after deserialization.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

//-----------------------------------------------------------------
//RevisionObject
//-----------------------------------------------------------------
[Serializable()]
public class RevisionObject : INeedEngine {

public Object       date;
public Object       author;
public Object       text;

[NonSerialized()]
private VsaEngine            engine;

//----------------------------------------------------------------
//Revision Object 
//Default constructor
//----------------------------------------------------------------
private void initialize() {
    date        =   "";
    author      =   "";
    text        =   "";
}
public RevisionObject(Object a_date,Object a_author,Object a_revision) {
    initialize();
    this.date           = js_to_string(a_date);
    this.author         = js_to_string(a_author);
    this.text           = js_to_string(a_revision);
}
/// <summary>
/// Wraps the value as a JScript object and calls its toString, so the number 7 is stored as "7".
/// </summary>
private Object js_to_string(Object a_value) {
  LateBinding a_to_string = new LateBinding("toString");
  a_to_string.obj = Microsoft.JScript.Convert.ToObject(a_value, ((INeedEngine)this).GetEngine());
  return a_to_string.Call(new Object[0], false, false, ((INeedEngine)this).GetEngine());
}
VsaEngine INeedEngine.GetEngine() {
  if (engine == null)
    engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(RevisionObject).TypeHandle);
  return engine;
}
void INeedEngine.SetEngine(VsaEngine engine) {
  this.engine = engine;
}

}
