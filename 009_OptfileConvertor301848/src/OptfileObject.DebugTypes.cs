/*
 * Sets the value_type of parameters referenced by frame items, in two passes over shared instance
 * state. The first pass walks each block in block_list, each frame in its frames_list and each
 * entry in that frame's items_list. For entries whose value_type compares equal to 2 or 4, it
 * takes the entry's code and value keys and, subject to a reg_type check, copies a value_type from
 * s_global_data.param_list_std onto the matching param_list entries. The second pass then gives
 * value_type "s" to param_list entries typed "USER" or "UGROUP" when script_text contains a
 * SetParam call naming them. Every member access goes through the VsaEngine obtained from
 * INeedEngine.
 */
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Collections;

public partial class OptfileObject : INeedEngine {
    /// <summary>
    /// Always returns true, so the result carries no status; the useful work is the change to
    /// value_type on param_list entries.
    /// </summary>
    public virtual bool debug_types() {
        bool functionReturnValue;
        double frameIndex, itemIndex;
        object code, value, valueType, block, frames;
        // Every conversion and late-bound call below passes this engine.
        VsaEngine engine = ((INeedEngine)this).GetEngine();
        // Each LateBinding names one member and is reused as its own call site: the code sets .obj
        // to the target object, then reads, calls or assigns the named member on it.
        LateBinding blockValues = new LateBinding("Values");
        LateBinding blockFrames = new LateBinding("frames_list");
        LateBinding framesLength = new LateBinding("length");
        // EvaluateRelational returns a comparison value that is negative when the left operand is
        // smaller, and the loops test it with < 0, so each loop runs while its index is below the
        // length, which is re-read on every pass.
        Relational framesCompare = new Relational(58);
        LateBinding frameItems = new LateBinding("items_list");
        LateBinding itemsLength = new LateBinding("length");
        Relational itemsCompare = new Relational(58);
        LateBinding itemsForType2 = new LateBinding("items_list");
        LateBinding itemValueType2 = new LateBinding("value_type");
        Equality equalsType2 = new Equality(53);
        LateBinding itemsForType4 = new LateBinding("items_list");
        LateBinding itemValueType4 = new LateBinding("value_type");
        Equality equalsType4 = new Equality(53);
        LateBinding itemsForCode = new LateBinding("items_list");
        LateBinding itemCode = new LateBinding("code");
        LateBinding itemsForValue = new LateBinding("items_list");
        LateBinding itemValue = new LateBinding("value");
        Equality regTypesDiffer = new Equality(54);
        LateBinding stdContainsCode = new LateBinding("Contains");
        LateBinding stdCodeTypeName = new LateBinding("type");
        LateBinding stdCodeTypeNameIndexOf = new LateBinding("indexOf");
        Relational stdCodeUserCompare = new Relational(58);
        LateBinding stdCodeValueType = new LateBinding("value_type");
        LateBinding stdContainsValue = new LateBinding("Contains");
        LateBinding stdValueTypeName = new LateBinding("type");
        LateBinding stdValueTypeNameIndexOf = new LateBinding("indexOf");
        Relational stdValueUserCompare = new Relational(58);
        LateBinding stdValueValueType = new LateBinding("value_type");
        LateBinding stdContainsCodeForSet = new LateBinding("Contains");
        LateBinding stdCodeTypeNameForSet = new LateBinding("type");
        LateBinding stdCodeTypeNameIndexOfForSet = new LateBinding("indexOf");
        Equality stdCodeUserStartEquals = new Equality(53);
        LateBinding codeParamValueType = new LateBinding("value_type");
        LateBinding stdContainsValueForSet = new LateBinding("Contains");
        LateBinding stdValueTypeNameForSet = new LateBinding("type");
        LateBinding stdValueTypeNameIndexOfForSet = new LateBinding("indexOf");
        Equality stdValueUserStartEquals = new Equality(53);
        LateBinding valueParamValueType = new LateBinding("value_type");
        LateBinding paramKeys = new LateBinding("Keys");
        LateBinding paramTypeForUser = new LateBinding("type");
        Equality equalsUser = new Equality(53);
        LateBinding paramTypeForGroup = new LateBinding("type");
        Equality equalsGroup = new Equality(53);
        LateBinding scriptIndexOfName = new LateBinding("indexOf");
        Relational scriptNameCompare = new Relational(57);
        LateBinding scriptIndexOfMacro = new LateBinding("indexOf");
        Relational scriptMacroCompare = new Relational(57);
        LateBinding paramValueType = new LateBinding("value_type");
        // functionReturnValue is not changed after this, so the method returns true even when
        // block_list is empty.
        functionReturnValue = true;
        block = null;
        blockValues.obj = Convert.ToObject(block_list, engine);
        // Enumerates the collection returned by block_list.Values with JScript for-in semantics;
        // block holds the current element.
        IEnumerator blocks = ForIn.JScriptGetEnumerator(Convert.ToForInObject(blockValues.GetNonMissingValue(), engine));

        while (blocks.MoveNext()) {
            block = blocks.Current;
            blockFrames.obj = Convert.ToObject(block, engine);
            frames = blockFrames.GetNonMissingValue();
            // frameIndex restarts at zero for every block, and itemIndex restarts at zero for
            // every frame.
            frameIndex = 0;

            while (true) {
                framesLength.obj = Convert.ToObject(frames, engine);
                // Leaves the frame loop once frameIndex reaches frames.length, so an empty
                // frames_list skips the block.
                if (!(framesCompare.EvaluateRelational(frameIndex, framesLength.GetNonMissingValue()) < 0)) {
                    break;
                }

                itemIndex = 0;
                while (true) {
                    // frames[frameIndex].items_list is looked up afresh on every pass, so the loop
                    // bound uses the current list; the same lookup is repeated for each field read
                    // below.
                    frameItems.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), frames, new object[]{frameIndex}, false, true, engine), engine);
                    itemsLength.obj = Convert.ToObject(frameItems.GetNonMissingValue(), engine);
                    if (!(itemsCompare.EvaluateRelational(itemIndex, itemsLength.GetNonMissingValue()) < 0)) {
                        break;
                    }

                    itemsForType2.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), frames, new object[]{frameIndex}, false, true, engine), engine);
                    itemValueType2.obj = Convert.ToObject(itemsForType2.Call(new object[]{itemIndex}, false, true, engine), engine);
                    // An item qualifies when its value_type compares equal to 2; the comparison
                    // with 4 runs only if that one fails.
                    bool isLinkedType = equalsType2.EvaluateEquality(itemValueType2.GetNonMissingValue(), 2);
                    if (!isLinkedType) {
                        itemsForType4.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), frames, new object[]{frameIndex}, false, true, engine), engine);
                        itemValueType4.obj = Convert.ToObject(itemsForType4.Call(new object[]{itemIndex}, false, true, engine), engine);
                        isLinkedType = equalsType4.EvaluateEquality(itemValueType4.GetNonMissingValue(), 4);
                    }

                    // Only qualifying items read code and value, which are then used as keys into
                    // param_list_std and param_list; an item with value_type 3, for example, goes
                    // straight to the index increment.
                    if (isLinkedType) {
                        itemsForCode.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), frames, new object[]{frameIndex}, false, true, engine), engine);
                        itemCode.obj = Convert.ToObject(itemsForCode.Call(new object[]{itemIndex}, false, true, engine), engine);
                        code = itemCode.GetNonMissingValue();
                        itemsForValue.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), frames, new object[]{frameIndex}, false, true, engine), engine);
                        itemValue.obj = Convert.ToObject(itemsForValue.Call(new object[]{itemIndex}, false, true, engine), engine);
                        value = itemValue.GetNonMissingValue();

                        // The regTypesDiffer comparison is negated, so type propagation runs only
                        // when it reports false for the reg_type results of code and value;
                        // otherwise both params keep their value_type.
                        if (!regTypesDiffer.EvaluateEquality(reg_type(code), reg_type(value))) {
                            // valueType defaults to an empty string, which is what gets written
                            // below when neither key has a usable standard entry.
                            valueType = "";

                            stdContainsCode.obj = Convert.ToObject(s_global_data.param_list_std, engine);
                            // Contains is converted to a boolean, and a key missing from
                            // param_list_std leaves valueType unchanged.
                            if (Convert.ToBoolean(stdContainsCode.Call(new object[]{code}, false, false, engine), true)) {
                                stdCodeTypeName.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{code}, false, false, engine), engine);
                                stdCodeTypeNameIndexOf.obj = Convert.ToObject(stdCodeTypeName.GetNonMissingValue(), engine);
                                // The standard entry's value_type is taken only when its type
                                // string contains no "U" at all, that is when indexOf returns -1.
                                if (stdCodeUserCompare.EvaluateRelational(stdCodeTypeNameIndexOf.Call(new object[]{"U"}, false, false, engine), 0) < 0) {
                                    stdCodeValueType.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{code}, false, false, engine), engine);
                                    valueType = stdCodeValueType.GetNonMissingValue();
                                }
                            }

                            stdContainsValue.obj = Convert.ToObject(s_global_data.param_list_std, engine);
                            if (Convert.ToBoolean(stdContainsValue.Call(new object[]{value}, false, false, engine), true)) {
                                stdValueTypeName.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{value}, false, false, engine), engine);
                                stdValueTypeNameIndexOf.obj = Convert.ToObject(stdValueTypeName.GetNonMissingValue(), engine);
                                // The value key is checked after the code key, so when both have
                                // standard entries without "U" the value key's value_type wins;
                                // for example, code with value_type "i" and value with value_type
                                // "s" yield "s".
                                if (stdValueUserCompare.EvaluateRelational(stdValueTypeNameIndexOf.Call(new object[]{"U"}, false, false, engine), 0) < 0) {
                                    stdValueValueType.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{value}, false, false, engine), engine);
                                    valueType = stdValueValueType.GetNonMissingValue();
                                }
                            }

                            // setCodeType stays true for a code key absent from param_list_std, so
                            // a non-standard parameter receives valueType.
                            bool setCodeType = true;
                            stdContainsCodeForSet.obj = Convert.ToObject(s_global_data.param_list_std, engine);
                            if (Convert.ToBoolean(stdContainsCodeForSet.Call(new object[]{code}, false, false, engine), true)) {
                                stdCodeTypeNameForSet.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{code}, false, false, engine), engine);
                                stdCodeTypeNameIndexOfForSet.obj = Convert.ToObject(stdCodeTypeNameForSet.GetNonMissingValue(), engine);
                                // For a standard code key the write happens only when its type
                                // string starts with "U" (indexOf returns 0); a "U" later in the
                                // string, or none, leaves the param untouched.
                                setCodeType = stdCodeUserStartEquals.EvaluateEquality(stdCodeTypeNameIndexOfForSet.Call(new object[]{"U"}, false, false, engine), 0);
                            }

                            if (setCodeType) {
                                // Looks up param_list[code] and keeps it in .obj so the fallback
                                // branch can assign value_type through the same binding.
                                codeParamValueType.obj = Convert.ToObject(LateBinding.CallValue(this, param_list, new object[]{code}, false, false, engine), engine);
                                object codeParam = codeParamValueType.obj;
                                // Parameters of the listed classes get value_type assigned
                                // directly; any other object goes through the late-bound SetValue.
                                if (codeParam is CommandItemObject) {
                                    ((CommandItemObject)codeParam).value_type = valueType;
                                } else if (codeParam is ParamObject) {
                                    ((ParamObject)codeParam).value_type = valueType;
                                } else if (codeParam is ParamAxisObject) {
                                    ((ParamAxisObject)codeParam).value_type = valueType;
                                } else if (codeParam is ParamGroupObject) {
                                    ((ParamGroupObject)codeParam).value_type = valueType;
                                } else if (codeParam is StructObject) {
                                    ((StructObject)codeParam).value_type = valueType;
                                } else {
                                    // SetValue writes the value_type member named by this binding
                                    // on the object held in .obj.
                                    codeParamValueType.SetValue(valueType);
                                }
                            }

                            // The value key follows the same rule as the code key with the same
                            // valueType, so both params end up sharing one type when neither is
                            // blocked.
                            bool setValueType = true;
                            stdContainsValueForSet.obj = Convert.ToObject(s_global_data.param_list_std, engine);
                            if (Convert.ToBoolean(stdContainsValueForSet.Call(new object[]{value}, false, false, engine), true)) {
                                stdValueTypeNameForSet.obj = Convert.ToObject(LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{value}, false, false, engine), engine);
                                stdValueTypeNameIndexOfForSet.obj = Convert.ToObject(stdValueTypeNameForSet.GetNonMissingValue(), engine);
                                setValueType = stdValueUserStartEquals.EvaluateEquality(stdValueTypeNameIndexOfForSet.Call(new object[]{"U"}, false, false, engine), 0);
                            }

                            // When code and value are the same key, both flags agree and that
                            // entry is written twice with the same valueType.
                            if (setValueType) {
                                valueParamValueType.obj = Convert.ToObject(LateBinding.CallValue(this, param_list, new object[]{value}, false, false, engine), engine);
                                object valueParam = valueParamValueType.obj;
                                if (valueParam is CommandItemObject) {
                                    ((CommandItemObject)valueParam).value_type = valueType;
                                } else if (valueParam is ParamObject) {
                                    ((ParamObject)valueParam).value_type = valueType;
                                } else if (valueParam is ParamAxisObject) {
                                    ((ParamAxisObject)valueParam).value_type = valueType;
                                } else if (valueParam is ParamGroupObject) {
                                    ((ParamGroupObject)valueParam).value_type = valueType;
                                } else if (valueParam is StructObject) {
                                    ((StructObject)valueParam).value_type = valueType;
                                } else {
                                    valueParamValueType.SetValue(valueType);
                                }
                            }
                        }
                    }

                    // Both increments run for every item, qualifying or not, so each loop advances
                    // by one per pass.
                    itemIndex = (itemIndex + 1);
                }

                frameIndex = (frameIndex + 1);
            }
        }

        // The second pass starts after all blocks are processed, so a value_type of "s" set here
        // replaces any type the first pass wrote to a USER or UGROUP param.
        code = null;
        paramKeys.obj = Convert.ToObject(param_list, engine);
        // Enumerates param_list.Keys; code holds each parameter key in turn.
        IEnumerator keys = ForIn.JScriptGetEnumerator(Convert.ToForInObject(paramKeys.GetNonMissingValue(), engine));

        while (keys.MoveNext()) {
            code = keys.Current;
            paramTypeForUser.obj = Convert.ToObject(LateBinding.CallValue(this, param_list, new object[]{code}, false, false, engine), engine);
            // A param qualifies when its type member equals "USER", or failing that "UGROUP"; a
            // type such as "UNIT" does not qualify.
            bool isUserParam = equalsUser.EvaluateEquality(paramTypeForUser.GetNonMissingValue(), "USER");
            if (!isUserParam) {
                paramTypeForGroup.obj = Convert.ToObject(LateBinding.CallValue(this, param_list, new object[]{code}, false, false, engine), engine);
                isUserParam = equalsGroup.EvaluateEquality(paramTypeForGroup.GetNonMissingValue(), "UGROUP");
            }

            if (isUserParam) {
                scriptIndexOfName.obj = Convert.ToObject(script_text, engine);
                // The search text is SetParam(" followed by the key converted to a string and then
                // ","; for key P1 it looks for SetParam("P1"," and counts it as found only when
                // indexOf returns a position greater than zero.
                bool isSetInScript = scriptNameCompare.EvaluateRelational(scriptIndexOfName.Call(new object[]{"SetParam(\"" + Convert.ToString(code, true) + "\",\""}, false, false, engine), 0) > 0;
                if (!isSetInScript) {
                    scriptIndexOfMacro.obj = Convert.ToObject(script_text, engine);
                    // Fallback search with the key wrapped as %pr(key)%; for key P1 that is
                    // SetParam("%pr(P1)%",".
                    isSetInScript = scriptMacroCompare.EvaluateRelational(scriptIndexOfMacro.Call(new object[]{"SetParam(\"%pr(" + Convert.ToString(code, true) + ")%\",\""}, false, false, engine), 0) > 0;
                }

                // Only params named by one of these SetParam forms in script_text are marked; the
                // others keep whatever the first pass left.
                if (isSetInScript) {
                    paramValueType.obj = Convert.ToObject(LateBinding.CallValue(this, param_list, new object[]{code}, false, false, engine), engine);
                    object param = paramValueType.obj;
                    // value_type is written the same way as in the first pass, here with the fixed
                    // string "s".
                    if (param is CommandItemObject) {
                        ((CommandItemObject)param).value_type = "s";
                    } else if (param is ParamObject) {
                        ((ParamObject)param).value_type = "s";
                    } else if (param is ParamAxisObject) {
                        ((ParamAxisObject)param).value_type = "s";
                    } else if (param is ParamGroupObject) {
                        ((ParamGroupObject)param).value_type = "s";
                    } else if (param is StructObject) {
                        ((StructObject)param).value_type = "s";
                    } else {
                        paramValueType.SetValue("s");
                    }
                }
            }
        }

        return functionReturnValue;
    }
}
