/*
 * Describes a named numeric output format: sign, zero handling, width, decimal separator, and
 * separate metric and imperial zero strings, decimal places and scales. Every construction path
 * starts from the defaults in initialize. The full constructor then overwrites each field: strings
 * go through JScript toString, integers through System.Convert.ToInt32, and both scales through
 * StaticObject.string_to_double. copy feeds every current field back into that full constructor,
 * so the copy carries the same normalized types, and then hands the copy this object's engine.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

//-----------------------------------------------------------------
//FormatObject
//-----------------------------------------------------------------
[Serializable()]
public class FormatObject : INeedEngine {

/// <summary>
/// These fields are typed Object so any value can be stored. After construction they hold strings,
/// Int32 values or string_to_double results, but later direct assignments to these public fields
/// are not converted.
/// </summary>
public Object       name;
public Object       description;
public Object       output_to_tape;
public Object       dependency;
public Object       incremental;
public Object       sign;
public Object       lead_zeros;
public Object       trail_zeros;
public Object       int_zero;
public Object       dec_zero;
public Object       exponent;
public Object       width_mode;
public Object       width;
public Object       dec_sep;
public Object       metr_zero_string;
public Object       metr_dec_places;
public Object       metr_scale;
public Object       imper_zero_string;
public Object       imper_dec_places;
public Object       imper_scale;

[NonSerialized()]
private VsaEngine            engine;

//----------------------------------------------------------------
//FormatObject
//Default constructor
//----------------------------------------------------------------
private void initialize() {
    // These are the defaults the name-only constructor keeps: output to tape on, width 9, decimal
    // separator flag 1, and three decimal places with scale 1 for both unit systems.
    name                =   "";
    description         =   "";
    output_to_tape      =   1;
    dependency          =   0;
    incremental         =   0;
    sign                =   0;
    lead_zeros          =   0;
    trail_zeros         =   0;
    int_zero            =   1;
    dec_zero            =   1;
    exponent            =   0;
    width_mode          =   0;
    width               =   9;
    dec_sep             =   1;
    metr_zero_string    =   ";not-used";
    metr_dec_places     =   3;
    metr_scale          =   1;
    imper_zero_string   =   ";not-used";
    imper_dec_places    =   3;
    imper_scale         =   1;
}
/// <summary>
/// Arguments map to fields in declaration order, and a_imper_zero_strings feeds imper_zero_string.
/// An integer argument that Int32 conversion rejects, such as a non-numeric string, throws, and no
/// object is produced.
/// </summary>
public FormatObject(Object a_name,
                    Object a_desc,  
                    Object a_output_to_tape,  
                    Object a_dependency,  
                    Object a_incremental,  
                    Object a_sign,  
                    Object a_lead_zeros,  
                    Object a_trail_zeros,  
                    Object a_int_zero,  
                    Object a_dec_zero,  
                    Object a_exponent,  
                    Object a_width_mode,  
                    Object a_width,  
                    Object a_dec_sep,  
                    Object a_metr_zero_string,  
                    Object a_metr_dec_places,  
                    Object a_metr_scale, 
                    Object a_imper_zero_strings, 
                    Object a_imper_dec_places, 
                    Object a_imper_scale ) {
    // Runs first so every field has a value; in this constructor each field is then overwritten.
    initialize();
    this.name               = js_to_string(a_name);
    this.description        = js_to_string(a_desc);
    output_to_tape          = System.Convert.ToInt32(a_output_to_tape);
    dependency              = System.Convert.ToInt32(a_dependency);
    incremental             = System.Convert.ToInt32(a_incremental);
    sign                    = System.Convert.ToInt32(a_sign);
    lead_zeros              = System.Convert.ToInt32(a_lead_zeros);
    trail_zeros             = System.Convert.ToInt32(a_trail_zeros);
    int_zero                = System.Convert.ToInt32(a_int_zero);
    dec_zero                = System.Convert.ToInt32(a_dec_zero);
    exponent                = System.Convert.ToInt32(a_exponent);
    width_mode              = System.Convert.ToInt32(a_width_mode);
    width                   = System.Convert.ToInt32(a_width);
    dec_sep                 = System.Convert.ToInt32(a_dec_sep);
    this.metr_zero_string   = js_to_string(a_metr_zero_string);
    metr_dec_places         = System.Convert.ToInt32(a_metr_dec_places);
    metr_scale              = StaticObject.string_to_double(a_metr_scale);   
    this.imper_zero_string  = js_to_string(a_imper_zero_strings);
    imper_dec_places        = System.Convert.ToInt32(a_imper_dec_places);
    imper_scale             = StaticObject.string_to_double(a_imper_scale);  
}
/// <summary>
/// Only name is converted and set; every other field keeps its initialize default.
/// </summary>
public FormatObject(Object a_name)   {
    initialize();
    this.name       = js_to_string(a_name);
}
public virtual FormatObject copy() {
    // The arguments are converted here and then again inside the constructor, so both scales pass
    // through string_to_double twice. The engine is set only after construction, so the
    // constructor's js_to_string calls ran on an engine the new object created for itself.
    FormatObject functionReturnValue=new FormatObject(js_to_string(name),
                                            js_to_string(description),
                                            System.Convert.ToInt32(output_to_tape),
                                            System.Convert.ToInt32(dependency),
                                            System.Convert.ToInt32(incremental),
                                            System.Convert.ToInt32(sign),
                                            System.Convert.ToInt32(lead_zeros),
                                            System.Convert.ToInt32(trail_zeros),
                                            System.Convert.ToInt32(int_zero),
                                            System.Convert.ToInt32(dec_zero),
                                            System.Convert.ToInt32(exponent),
                                            System.Convert.ToInt32(width_mode),
                                            System.Convert.ToInt32(width),
                                            System.Convert.ToInt32(dec_sep),
                                            js_to_string(metr_zero_string),
                                            System.Convert.ToInt32(metr_dec_places),
                                            StaticObject.string_to_double(metr_scale), 
                                            js_to_string(imper_zero_string),
                                            System.Convert.ToInt32(imper_dec_places),
                                            StaticObject.string_to_double(imper_scale));
    ((INeedEngine)functionReturnValue).SetEngine(((INeedEngine)this).GetEngine());
    return functionReturnValue;
}
/// <summary>
/// Converts through JScript toString on this object's engine, so numbers take their JScript string
/// form, such as 3 becoming "3".
/// </summary>
private Object js_to_string(Object a_value) {
  LateBinding a_to_string = new LateBinding("toString");
  a_to_string.obj = Microsoft.JScript.Convert.ToObject(a_value, ((INeedEngine)this).GetEngine());
  return a_to_string.Call(new Object[0], false, false, ((INeedEngine)this).GetEngine());
}
/// <summary>
/// Creates an engine on first use if none was set. The field is not serialized, so a deserialized
/// object starts without one.
/// </summary>
VsaEngine INeedEngine.GetEngine() {
  if (engine == null)
    engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(FormatObject).TypeHandle);
  return engine;
}
void INeedEngine.SetEngine(VsaEngine engine) {
  this.engine = engine;
}

}
