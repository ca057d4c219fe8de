//----------------------------------------------------    
// optfile.cs
//-----------------------------------------------------

using System;
using System.Xml.Serialization;
using System.Collections;
using System.Text.RegularExpressions;

public partial class OptfileObject : Microsoft.JScript.INeedEngine {

//-----------------------------------------------------
//  Replace parameter name in blocks, structs, script text and parameter list.
//-----------------------------------------------------
public virtual bool replace_param(object a_reg, object a_replacement)
{
   bool replaceResult = true; 
   double loopControlVariable1; 
   double loopControlVariable2; 
   object reg; 
	object str; 
	object p; 
   object replacement_item;
   object reg_item;
   System.Collections.IEnumerator items;

    // Scan frames lists of block items.

    str = null;
    items = rp_enumerate(rp_get(block_list, "Values"));
    while (items.MoveNext())
    {
       str = items.Current;
       replace_param_in_frame_list(rp_get(str, "frames_list"), a_reg, a_replacement);
    }

    // Scan frames list of param/struct items.

	p = null; 
    items = rp_enumerate(rp_get(param_list, "Values"));
    while (items.MoveNext())
    {
       p = items.Current;
       if (rp_equals(rp_get(p, "type"), "STRUCT"))
          replace_param_in_frame_list(rp_get(p, "frames_list"), a_reg, a_replacement);
    }
	
    // Scan script text.

   script_text = new System.Text.RegularExpressions.Regex("%pr\\("+Microsoft.JScript.Convert.ToString(a_reg,true)+"\\)%",
   	System.Text.RegularExpressions.RegexOptions.Compiled).Replace(Microsoft.JScript.Convert.ToString(script_text,true),
   	"%pr("+Microsoft.JScript.Convert.ToString(a_replacement,true)+")%");

	// The rename only takes effect when the old name is a key of param_list; otherwise only the
	// frame lists and the script text change. Three cases follow: the new name already exists
	// (merge), it is a standard parameter (copy it in), or it is neither (plain rename).
	if ( rp_contains(param_list, a_reg)){
	if ( rp_contains(param_list, a_replacement))
		{ 
         // Both entries are fetched by calling the list with the key, JScript style. The old entry
         // is read before it is removed at the end of this branch.
         replacement_item = rp_item(param_list, a_replacement);
         reg_item = rp_item(param_list, a_reg);

         // A format of 0 means the new entry has no format of its own, so it takes format, prefix
         // and postfix from the old entry. The comparison is JScript loose equality, so any value
         // that equals 0 under == counts.
         if (rp_equals(rp_get(replacement_item, "format"), 0))
         {
            rp_set(replacement_item, "format", rp_get(reg_item, "format"));
            rp_set(replacement_item, "prefix", rp_get(reg_item, "prefix"));
            rp_set(replacement_item, "postfix", rp_get(reg_item, "postfix"));
         }

         // Bit 1 of state marks the hidden attribute. Init data and mode are carried over only
         // when the old entry is hidden and the new one is not, so an already hidden new entry
         // keeps its own init values.
         if (rp_bit_and(rp_get(reg_item, "state"), 1) && !rp_bit_and(rp_get(replacement_item, "state"), 1)) // Hidden attribute save
         {
            rp_set(replacement_item, "init_data", rp_get(reg_item, "init_data"));
            rp_set(replacement_item, "init_mode", rp_get(reg_item, "init_mode"));
            rp_set(replacement_item, "state", rp_bit_or(rp_get(replacement_item, "state"), 1));
         }

		 rp_call(param_list, "Remove", new object[]{ a_reg });
		 }
		 else{ 
		 // Entries of type USER or UGROUP in the standard list are not copied; such names fall
		 // through to the plain key rename below.
		 if ( rp_contains(s_global_data.param_list_std, a_replacement) &&
		      !rp_equals(rp_get(rp_item(s_global_data.param_list_std, a_replacement), "type"), "USER") &&
		      !rp_equals(rp_get(rp_item(s_global_data.param_list_std, a_replacement), "type"), "UGROUP"))
		    {

			// The entry is added as a copy so the later clear and set calls change param_list
			// only, not the standard list. The old entry is still present at this point and is
			// removed only after its fields are copied.
			rp_call(param_list, "Add", new object[]{ a_replacement, rp_call(rp_item(s_global_data.param_list_std, a_replacement), "copy", new object[0]) });
			replacement_item = rp_item(param_list, a_replacement);
			reg_item = rp_item(param_list, a_reg);

			// Clearing first means only format, prefix, postfix, init data, init mode and the
			// hidden bit come from the old entry. Other fields keep whatever clear leaves.
			rp_call(replacement_item, "clear", new object[0]);
			rp_set(replacement_item, "format", rp_get(reg_item, "format"));
			rp_set(replacement_item, "prefix", rp_get(reg_item, "prefix"));
			rp_set(replacement_item, "postfix", rp_get(reg_item, "postfix"));
			rp_set(replacement_item, "init_data", rp_get(reg_item, "init_data"));
			rp_set(replacement_item, "init_mode", rp_get(reg_item, "init_mode"));

			 if (rp_bit_and(rp_get(reg_item, "state"), 1)) // Hidden attribute save
				 rp_set(replacement_item, "state", rp_bit_or(rp_get(replacement_item, "state"), 1));

			 // The type tested is the old entry's, not the new one's.
			 if (rp_equals(rp_get(reg_item, "type"), "GROUP"))
				 {
                                // Replace state_names
				 for(loopControlVariable1 = 0; rp_less(loopControlVariable1, rp_get(rp_get(reg_item, "state_names"), "length")); loopControlVariable1+= 1) // for each element in state_names array of old  parameter
				 {
				  // The default target index is the current length of the new state_names, so a
				  // name that is not found is appended. Example: new ["a","b"] and old ["b","c"]:
				  // "b" matches index 1 and overwrites it, "c" misses and goes to index 2.
				  reg = rp_get(rp_get(replacement_item, "state_names"), "length");

				  for(loopControlVariable2 =0; rp_less(loopControlVariable2, rp_get(rp_get(replacement_item, "state_names"), "length")); loopControlVariable2+= 1) // for each element in state_names array of new parameter
				  {
				   if (rp_equals(rp_get_at(replacement_item, "state_names", loopControlVariable2),
				                 rp_get_at(reg_item, "state_names", loopControlVariable1)))
                   {
                     // A matching name keeps its position in the new entry's order, and only its
                     // value is replaced from the old entry.
                     reg = loopControlVariable2; // new index name of right order
                     break; // for array state_names break
				   } // end if
				  } // end for array state_names
				        
                  // Name and value are written at the same index so state_names and state_values
                  // stay paired.
                  rp_set_at(replacement_item, "state_names", reg, rp_get_at(reg_item, "state_names", loopControlVariable1));
                  rp_set_at(replacement_item, "state_values", reg, rp_get_at(reg_item, "state_values", loopControlVariable1));
				  } // end for states array
				 } // end if group

		 rp_call(param_list, "Remove", new object[]{ a_reg });

	 } // end std_list contents a_replacement
	  else rp_set_at(param_list, "Key", a_reg, a_replacement); 
	 } // end else 
	}
  
// The result is true on every path through this method.
return(replaceResult);
} // end of replace_param.


//-----------------------------------------------------
//  Late bound helpers of replace_param.
//-----------------------------------------------------
private Microsoft.JScript.Vsa.VsaEngine rp_engine()
{
   // The class implements INeedEngine itself, so each helper gets its JScript engine from this
   // object.
   return ((Microsoft.JScript.INeedEngine)this).GetEngine();
}

private System.Collections.IEnumerator rp_enumerate(object a_obj)
{
   // JScript for-in enumeration is used, so the values come back in whatever order the list's
   // enumerator gives.
   return Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(a_obj, rp_engine()));
}

private object rp_get(object a_obj, string a_name)
{
   Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
   binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, rp_engine());
   // GetNonMissingValue returns the member's value by name, resolved at run time.
   return binding.GetNonMissingValue();
}

private void rp_set(object a_obj, string a_name, object a_value)
{
   Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
   binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, rp_engine());
   binding.SetValue(a_value);
}

private object rp_call(object a_obj, string a_name, object[] a_args)
{
   Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
   binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, rp_engine());
   // Both flags are false, so this is a plain method call, not a constructor call and not an
   // indexer.
   return binding.Call(a_args, false, false, rp_engine());
}

private object rp_get_at(object a_obj, string a_name, object a_index)
{
   Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
   binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, rp_engine());
   // The bracket flag is true, so this reads a_obj[a_name][a_index] as an indexed access, not a
   // method call.
   return binding.Call(new object[]{ a_index }, false, true, rp_engine());
}

private void rp_set_at(object a_obj, string a_name, object a_index, object a_value)
{
   // The named member is read first, and then the index on that value is written.
   Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(rp_get(a_obj, a_name), new object[]{ a_index }, a_value);
}

private object rp_item(object a_list, object a_key)
{
   // The list is invoked as a function with the key, which is how list(key) lookups resolve in
   // JScript.
   return Microsoft.JScript.LateBinding.CallValue(this, a_list, new object[]{ a_key }, false, false, rp_engine());
}

private bool rp_contains(object a_list, object a_key)
{
   // The result of Contains is converted with JScript truthiness rules.
   return Microsoft.JScript.Convert.ToBoolean(rp_call(a_list, "Contains", new object[]{ a_key }), true);
}

private bool rp_equals(object a_left, object a_right)
{
   // This is JScript == with type coercion, not strict ===.
   return new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal).EvaluateEquality(a_left, a_right);
}

private bool rp_bit_and(object a_left, object a_right)
{
   // Any nonzero result of the bitwise AND counts as true.
   return Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd).EvaluateBitwiseBinary(a_left, a_right), true);
}

private object rp_bit_or(object a_left, object a_right)
{
   return new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr).EvaluateBitwiseBinary(a_left, a_right);
}

private bool rp_less(object a_left, object a_right)
{
   // EvaluateRelational returns a negative value when the left operand is smaller.
   return new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan).EvaluateRelational(a_left, a_right) < 0;
}

//---------------------------
}
