/*
 * Finds the rotary axis entries in param_list, sorts their keys into five slots by workpiece flag
 * and axis number, and then uses those slots to set up the angle parameters AZ, WA, EL, WE and SA.
 * For each angle, an empty slot removes the parameter through remove_param_ex. A filled slot may
 * first copy the source axis's prefix onto the angle parameter, and then hands both names to
 * replace_param. mtd_type is read once, after collection, to decide whether the slots feeding
 * AZ/WA and EL/WE swap. The loop over param_list's keys runs to completion before any angle
 * parameter is removed or replaced.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Convert = Microsoft.JScript.Convert;


public partial class OptfileObject:INeedEngine
{
	/// <summary>
	/// Always returns true, because result is set once and never changed. Callers therefore cannot
	/// tell from the return value whether an angle was removed or mapped.
	/// </summary>
	virtual public bool remove_AZ_EL()
	{
		bool result = true;
		// Each slot holds a source parameter key, and a slot still at its initial empty string
		// means no matching axis was found. The layout is: slot 0 non-workpiece axis 1, slot 1
		// workpiece axis 1, slot 2 non-workpiece axis 2, slot 3 workpiece axis 2, slot 4
		// non-workpiece axis 3. With no offset, these line up with AZ, WA, EL, WE and SA in that
		// order.
		ArrayObject temp_str_list = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[5]{"","","","",""});
		Object keyvar;
		IEnumerator enumwfl;
	
		// collect the rotary axis parameter names mapped onto {'AZ','WA','EL','WE','SA'}

		enumwfl=ForIn.JScriptGetEnumerator(Convert.ToForInObject(new LateBinding("Keys", Convert.ToObject(param_list, (this as INeedEngine).GetEngine())).GetNonMissingValue(), (this as INeedEngine).GetEngine()));
		while(enumwfl.MoveNext())
		{
			keyvar=enumwfl.Current;
			// A key counts only when param_list reports it contained and its entry has type "AXIS"
			// and axis_type "rotary". Linear axes and non-axis parameters leave every slot
			// untouched. The && chain stops at the first failing test, so later properties are not
			// read for such keys.
			if((Convert.ToBoolean(new LateBinding("Contains",Convert.ToObject(param_list, (this as INeedEngine).GetEngine())).Call(new object[1]{keyvar},false,false,(this as INeedEngine).GetEngine()), (true))) &&
				(new Equality(53).EvaluateEquality(new LateBinding("type",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {keyvar}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), "AXIS")) &&
				(new Equality(53).EvaluateEquality(new LateBinding("axis_type",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {keyvar}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), "rotary")))
			{
				// is_wp_axis goes through boolean conversion, so any truthy value routes the axis
				// to the odd workpiece slots. A falsy or absent value routes it to the even slots.
				if(Convert.ToBoolean(new LateBinding("is_wp_axis",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {keyvar}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), (true)))
				{
					object axis_number = new LateBinding("axis_number",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {keyvar}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue();
					// Strict equality requires axis_number to be the number itself, so a value of
					// another type, such as the string "1", matches no branch and the axis is
					// ignored. A workpiece axis numbered 3 or more is also dropped, since only
					// non-workpiece axes reach slot 4. If two axes share a number, the one
					// enumerated last overwrites the slot.
					if(StrictEquality.JScriptStrictEquals(axis_number, 1))
						temp_str_list[1] = keyvar;
					else if(StrictEquality.JScriptStrictEquals(axis_number, 2))
						temp_str_list[3] = keyvar;
				}/* of WP axis */
				else {
					// Non-workpiece axes fill slots 0, 2 and 4 for numbers 1, 2 and 3. For
					// example, a rotary key with axis_number 2 and no workpiece flag lands in slot
					// 2. That slot feeds EL with offset 0 and AZ with offset 2.
					object axis_number = new LateBinding("axis_number",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {keyvar}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue();
					if(StrictEquality.JScriptStrictEquals(axis_number, 1))
						temp_str_list[0] = keyvar;
					else if(StrictEquality.JScriptStrictEquals(axis_number, 2))
						temp_str_list[2] = keyvar;
					else if(StrictEquality.JScriptStrictEquals(axis_number, 3))
						temp_str_list[4] = keyvar;
				}
			}
		}/* end while */
		// Chooses which slots feed AZ/WA and which feed EL/WE, while SA always reads slot 4.
		// Example with mtd_type "5axis_table_table": non-workpiece axes B (number 1) and C (number
		// 2) give slots ["B","","C","",""] and offset 2. AZ is then replaced by C and EL by B,
		// while WA (slot 3), WE (slot 1) and SA (slot 4) are removed because their slots are
		// empty.
		int mtd_offset = 0;
		// Only the values "5axis_table_head" and "5axis_table_table" set the offset. Any other
		// mtd_type, including an unset one, keeps offset 0 and the unswapped layout.
		if(new Equality(53).EvaluateEquality(mtd_type, "5axis_table_head") || new Equality(53).EvaluateEquality(mtd_type, "5axis_table_table"))
			mtd_offset = 2;

		// The emptiness test, the prefix and the replacement below all use slot 0+mtd_offset.
		// With offset 2, all of those use slot 2.
		if(new Equality(53).EvaluateEquality(temp_str_list[0+mtd_offset], ""))
			remove_param_ex("AZ","Primary Angle","r");
		else{
			// The prefix copy is guarded by comparing the source axis's prefix with the empty
			// string. Whether or not the copy runs, replace_param below is still called for AZ.
			if(!new Equality(54).EvaluateEquality(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), ""))
			{
				// Tries four concrete types in turn so the prefix can be set through a typed
				// property where possible.
				ParamObject _p;
				// param_list["AZ"] is fetched again for each cast attempt. The first type in the
				// order ParamObject, ParamAxisObject, ParamGroupObject, StructObject that matches
				// receives the prefix.
				if((_p = LateBinding.CallValue(this, param_list, new object[] {"AZ"}, false, false, (this as INeedEngine).GetEngine()) as ParamObject) != null)
				{
					// The source prefix is re-read from param_list at assignment time rather than
					// reused from the guard above.
					_p.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
				}
				else{
					// Reached only when the AZ entry is not a ParamObject.
					ParamAxisObject _p1;
					if((_p1 = LateBinding.CallValue(this, param_list, new object[] {"AZ"}, false, false, (this as INeedEngine).GetEngine()) as ParamAxisObject) != null)
					{
						_p1.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
					}
					else{
						// Reached only when the AZ entry is neither a ParamObject nor a
						// ParamAxisObject.
						ParamGroupObject _p2;
						if((_p2 = LateBinding.CallValue(this, param_list, new object[] {"AZ"}, false, false, (this as INeedEngine).GetEngine()) as ParamGroupObject) != null)
						{
							_p2.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
						}
						else{
							// When the entry is none of the four types, the else branch below
							// writes prefix with a late-bound SetValue. Any object exposing a
							// prefix member still receives it.
							StructObject _p3;
							if((_p3 = LateBinding.CallValue(this, param_list, new object[] {"AZ"}, false, false, (this as INeedEngine).GetEngine()) as StructObject) != null)
							{
								_p3.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
							}
							else
							{
								(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {"AZ"}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine()))).SetValue(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[0+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue());
							}
						}
					}
				}
			}
			// Called with the target name and the source key taken from the chosen slot. The
			// prefix copy above reads both entries from param_list before this call is made with
			// them.
			replace_param("AZ", temp_str_list[0+mtd_offset]);
		}

		// The same pattern as AZ applies here: slot 1+mtd_offset is tested and supplies
		// the prefix and the new name.
		if(new Equality(53).EvaluateEquality(temp_str_list[1+mtd_offset], ""))
			remove_param_ex("WA","Primary WP Angle","r");
		else{
			// Same guard as for AZ, here reading the prefix of the WA source, which is workpiece
			// axis 1 without offset.
			if(!new Equality(54).EvaluateEquality(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), ""))
			{
				ParamObject _p;
				// Same cascade of casts as for AZ, applied to param_list["WA"].
				if((_p = LateBinding.CallValue(this, param_list, new object[] {"WA"}, false, false, (this as INeedEngine).GetEngine()) as ParamObject) != null)
				{
					_p.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
				}
				else{
					ParamAxisObject _p1;
					if((_p1 = LateBinding.CallValue(this, param_list, new object[] {"WA"}, false, false, (this as INeedEngine).GetEngine()) as ParamAxisObject) != null)
					{
						_p1.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
					}
					else{
						ParamGroupObject _p2;
						if((_p2 = LateBinding.CallValue(this, param_list, new object[] {"WA"}, false, false, (this as INeedEngine).GetEngine()) as ParamGroupObject) != null)
						{
							_p2.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
						}
						else{
							StructObject _p3;
							if((_p3 = LateBinding.CallValue(this, param_list, new object[] {"WA"}, false, false, (this as INeedEngine).GetEngine()) as StructObject) != null)
							{
								_p3.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
							}
							else
							{
								(new LateBinding("prefix", Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {"WA"}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine()))).SetValue( new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[1+mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue());
							}
						}
					}
				}
			}
			// WA takes slot 1 normally and slot 3 with offset 2. A machine with no workpiece
			// rotary axis therefore loses WA in either mode.
			replace_param("WA",temp_str_list[1+mtd_offset]);
		}
		// Slot 2-mtd_offset is tested and supplies the values. With offset 2, that is slot
		// 0, the head axis numbered 1.
		if(new Equality(53).EvaluateEquality(temp_str_list[2-mtd_offset], ""))
			remove_param_ex("EL","Secondary Angle","r");
		else{
			// Same guard as for AZ, reading the prefix of the EL source: slot 2 without offset,
			// slot 0 with offset 2.
			if(!new Equality(54).EvaluateEquality(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), ""))
			{
				ParamObject _p;
				// Same cascade of casts as for AZ, applied to param_list["EL"].
				if((_p = LateBinding.CallValue(this, param_list, new object[] {"EL"}, false, false, (this as INeedEngine).GetEngine()) as ParamObject) != null)
				{
					_p.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
				}
				else{
					ParamAxisObject _p1;
					if((_p1 = LateBinding.CallValue(this, param_list, new object[] {"EL"}, false, false, (this as INeedEngine).GetEngine()) as ParamAxisObject) != null)
					{
						_p1.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
					}
					else{
						ParamGroupObject _p2;
						if((_p2 = LateBinding.CallValue(this, param_list, new object[] {"EL"}, false, false, (this as INeedEngine).GetEngine()) as ParamGroupObject) != null)
						{
							_p2.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
						}
						else{
							StructObject _p3;
							if((_p3 = LateBinding.CallValue(this, param_list, new object[] {"EL"}, false, false, (this as INeedEngine).GetEngine()) as StructObject) != null)
							{
								_p3.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
							}
							else
							{
								(new LateBinding("prefix", Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {"EL"}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine()))).SetValue( new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[2-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue());
							}
						}
					}
				}
			}
			// EL receives the non-workpiece axis that AZ did not take. A machine with only one
			// non-workpiece rotary axis therefore keeps AZ and loses EL with offset 0, and the
			// reverse with offset 2.
			replace_param("EL",temp_str_list[2-mtd_offset]);
		}
		// Slot 3-mtd_offset is tested and supplies the values. With offset 2, that is slot
		// 1, the workpiece axis numbered 1.
		if(new Equality(53).EvaluateEquality(temp_str_list[3-mtd_offset], ""))
			remove_param_ex("WE","Secondary WP Angle","r");
		else{
			// Same guard as for AZ, reading the prefix of the WE source: slot 3 without offset,
			// slot 1 with offset 2.
			if(!new Equality(54).EvaluateEquality(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), ""))
			{
				ParamObject _p;
				// Same cascade of casts as for AZ, applied to param_list["WE"].
				if((_p = LateBinding.CallValue(this, param_list, new object[] {"WE"}, false, false, (this as INeedEngine).GetEngine()) as ParamObject) != null)
				{
					_p.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
				}
				else{
					ParamAxisObject _p1;
					if((_p1 = LateBinding.CallValue(this, param_list, new object[] {"WE"}, false, false, (this as INeedEngine).GetEngine()) as ParamAxisObject) != null)
					{
						_p1.prefix =new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
					}
					else{
						ParamGroupObject _p2;
						if((_p2 = LateBinding.CallValue(this, param_list, new object[] {"WE"}, false, false, (this as INeedEngine).GetEngine()) as ParamGroupObject) != null)
						{
							_p2.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
						}
						else{
							StructObject _p3;
							if((_p3 = LateBinding.CallValue(this, param_list, new object[] {"WE"}, false, false, (this as INeedEngine).GetEngine()) as StructObject) != null)
							{
								_p3.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
							}
							else
							{
								(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {"WE"}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine()))).SetValue( new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[3-mtd_offset]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue());
							}
						}
					}
				}
			}
			// WE mirrors the WA choice, taking the workpiece axis that WA did not take.
			replace_param("WE",temp_str_list[3-mtd_offset]);
		}
		// SA ignores mtd_offset and always reads slot 4, so only a non-workpiece rotary axis
		// numbered 3 can supply it. Without such an axis, SA is removed.
		if(new Equality(53).EvaluateEquality(temp_str_list[4], ""))
			remove_param_ex("SA","Third Angle","r");
		else{
			// Same prefix guard as the other angles, reading the prefix of the slot 4 key.
			if(!new Equality(54).EvaluateEquality(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine())).GetNonMissingValue(), ""))
			{
				ParamObject _p;
				// Same cascade of casts as for AZ, applied to param_list["SA"].
				if((_p = LateBinding.CallValue(this, param_list, new object[] {"SA"}, false, false, (this as INeedEngine).GetEngine()) as ParamObject) != null)
				{
					_p.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
				}
				else{
					ParamAxisObject _p1;
					if((_p1  = LateBinding.CallValue(this, param_list, new object[] {"SA"}, false, false, (this as INeedEngine).GetEngine()) as ParamAxisObject) != null)
					{
						_p1.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
					}
					else{
						ParamGroupObject _p2;
						if((_p2  = LateBinding.CallValue(this, param_list, new object[] {"SA"}, false, false, (this as INeedEngine).GetEngine()) as ParamGroupObject) != null)
						{
							_p2.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
						}
						else{
							StructObject _p3;
							if((_p3  = LateBinding.CallValue(this, param_list, new object[] {"SA"}, false, false, (this as INeedEngine).GetEngine()) as StructObject) != null)
							{
								_p3.prefix = new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue();
							}
							else
							{
								(new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {"SA"}, false, false, (this as INeedEngine).GetEngine()), (this as INeedEngine).GetEngine()))).SetValue( new LateBinding("prefix",Convert.ToObject(LateBinding.CallValue(this, param_list, new object[] {temp_str_list[4]}, false, false, (this as INeedEngine).GetEngine()),(this as INeedEngine).GetEngine())).GetNonMissingValue());
							}
						}
					}
				}
			}
			// Last of the five replacements, so SA is handled after all other angle parameters
			// have been removed or replaced.
			replace_param("SA",temp_str_list[4]);
		}

		// Reached on every path without an exception, after each of the five angles has been
		// either removed or replaced exactly once.
		return result;
	}
}
