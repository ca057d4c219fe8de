/*
 * Checks the root element of an XML stylesheet-based option file and then fills this object's
 * state through a fixed, ordered chain of version-specific loaders, all reached through JScript
 * late binding on the engine that INeedEngine supplies. The 0017–0024 chain sits behind a strict
 * header check. The LoadV30xx methods share one five-step shape: config, parameters, structures,
 * commands and script. Only the loader variant picked for each step changes. load_epilogue then
 * makes version-dependent fixes driven by file_version. replace_old_script_functions rewrites
 * legacy calls inside script_text.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

public partial class OptfileObject : INeedEngine
{
    /// <summary>
    /// Each root attribute must be one of five known names with one exact value, and all five must
    /// be present; only then do the loaders run. Example: version="1.0" plus the four required
    /// namespace declarations passes, but any sixth attribute hits the default case and returns
    /// false at once.
    /// </summary>
    public virtual bool LoadAndValidateHeader(object a_root)
    {
        bool ok, hasVersion, hasXsl, hasCore, hasMultiaxis, hasExtension;
        double index;
        ok = true;
        hasVersion = false;
        hasXsl = false;
        hasCore = false;
        hasMultiaxis = false;
        hasExtension = false;
        index = 0;
        // Every mismatch returns directly, so ok stays true inside the loop and only the index
        // bounds it; the count comes back late-bound, hence JScriptCompare rather than a typed
        // comparison.
        while (Relational.JScriptCompare(index, GetRootAttributeCount(a_root)) < 0 && ok)
        {
            // The switch matches the attribute's qualified name exactly, prefix included, so a
            // namespace declared under a different prefix is rejected even if its URI is correct.
            switch (Microsoft.JScript.Convert.ToString(GetRootAttributeMember(a_root, index, "Name")))
            {
                case "version":
                    {
                        hasVersion = true;
                        // The value must equal the fixed string under JScript equality; "1.1" or
                        // an empty value fails the whole header rather than just this attribute.
                        if (Equality.JScriptEquals(GetRootAttributeMember(a_root, index, "Value"), "1.0"))
                            ok = true;
                        else
                            return false;
                        break;
                    }

                case "xmlns:xsl":
                    {
                        hasXsl = true;
                        if (Equality.JScriptEquals(GetRootAttributeMember(a_root, index, "Value"), "http://www.w3.org/1999/XSL/Transform"))
                            ok = true;
                        else
                            return false;
                        break;
                    }

                case "xmlns:pmpCore":
                    {
                        hasCore = true;
                        if (Equality.JScriptEquals(GetRootAttributeMember(a_root, index, "Value"), "urn:pmpost-service-object"))
                            ok = true;
                        else
                            return false;
                        break;
                    }

                case "xmlns:pmpMultiaxis":
                    {
                        hasMultiaxis = true;
                        if (Equality.JScriptEquals(GetRootAttributeMember(a_root, index, "Value"), "urn:pmpost-multiaxis-object"))
                            ok = true;
                        else
                            return false;
                        break;
                    }

                case "xmlns:oe":
                    {
                        hasExtension = true;
                        if (Equality.JScriptEquals(GetRootAttributeMember(a_root, index, "Value"), "http://www.vendor.example"))
                            ok = true;
                        else
                            return false;
                        break;
                    }

                // Attributes outside the five known names are not ignored: their presence alone
                // makes the file invalid.
                default:
                    return false;
            }
            index += 1;
        }
        if (ok)
        {
            // A repeated attribute with the right value passes the loop twice, so presence is
            // tracked by flags; these checks reject a root that lacks any of the five.
            if (!hasVersion && ok) return false;
            if (!hasXsl && ok) return false;
            if (!hasCore && ok) return false;
            if (!hasMultiaxis && ok) return false;
            if (!hasExtension && ok) return false;
        }
        if (ok)
        {
            // Each loader runs only if every earlier one succeeded, and the first false stops the
            // chain and is returned; the order is the data dependency order, so a step must not be
            // moved ahead of a loader it reads from.
            ok = load_program_0017(a_root);
        }
        if (ok)
        {
            ok = load_user_param_0017(a_root);
        }
        if (ok)
        {
            ok = load_user_group_0017(a_root);
        }
        if (ok)
        {
            ok = load_group_0024(a_root);
        }
        if (ok)
        {
            ok = load_format_0018(a_root);
        }
        if (ok)
        {
            ok = load_config_0024(a_root);
        }
        if (ok)
        {
            ok = load_init_0017(a_root);
        }
        if (ok)
        {
            ok = load_structure_0018(a_root);
        }
        if (ok)
        {
            ok = load_user_block_0017(a_root);
        }
        if (ok)
        {
            ok = load_block_0017(a_root);
        }
        if (ok)
        {
            ok = load_script_0018(a_root);
        }
        if (ok)
        {
            // The final step takes no root argument and runs only after every root-reading step
            // above has returned true.
            ok = load_script_parse_0017();
        }
        return ok;
    }

    /// <summary>
    /// Reads a_root.Attributes.Count by late binding, so any object exposing those members works;
    /// the result is left untyped for the JScript comparison in the caller.
    /// </summary>
    private object GetRootAttributeCount(object a_root)
    {
        VsaEngine engine = ((INeedEngine)this).GetEngine();
        LateBinding attributes = new LateBinding("Attributes");
        LateBinding count = new LateBinding("Count");
        attributes.obj = Microsoft.JScript.Convert.ToObject(a_root, engine);
        count.obj = Microsoft.JScript.Convert.ToObject(attributes.GetNonMissingValue(), engine);
        return count.GetNonMissingValue();
    }

    /// <summary>
    /// Fetches Attributes[index] and then reads the named member ("Name" or "Value") from that
    /// attribute.
    /// </summary>
    private object GetRootAttributeMember(object a_root, double index, string member)
    {
        VsaEngine engine = ((INeedEngine)this).GetEngine();
        LateBinding attributes = new LateBinding("Attributes");
        LateBinding memberGetter = new LateBinding(member);
        attributes.obj = Microsoft.JScript.Convert.ToObject(a_root, engine);
        // The third Call argument is true, so this is an indexer access on the collection rather
        // than a method call; index is a double because the caller's JScript-style counter is one.
        memberGetter.obj = Microsoft.JScript.Convert.ToObject(attributes.Call(new object[] { index }, false, true, engine), engine);
        return memberGetter.GetNonMissingValue();
    }

    /// <summary>
    /// Runs the full header load first, then reads the text of /xsl:stylesheet/oe:extension into
    /// output_ext; it returns false if either part is missing.
    /// </summary>
    public virtual bool LoadWithOutputExt(object a_root)
    {
        object extensionNode;
        VsaEngine engine = ((INeedEngine)this).GetEngine();
        LateBinding selectSingleNode = new LateBinding("SelectSingleNode");
        LateBinding innerText = new LateBinding("InnerText");
        // output_ext is left untouched when the header or any loader fails.
        if (!LoadAndValidateHeader(a_root)) return false;
        selectSingleNode.obj = Microsoft.JScript.Convert.ToObject(a_root, engine);
        // The XPath uses the xsl and oe prefixes, so NamespaceManager must map both or the query
        // cannot resolve them.
        extensionNode = selectSingleNode.Call(new object[] { "/xsl:stylesheet/oe:extension", NamespaceManager }, false, false, engine);
        // A node that is not found compares equal to DBNull.Value under JScript equality, so a
        // stylesheet without the extension element makes the load fail.
        if (Equality.JScriptEquals(extensionNode, System.DBNull.Value)) return false;
        innerText.obj = Microsoft.JScript.Convert.ToObject(extensionNode, engine);
        output_ext = innerText.GetNonMissingValue();
        return true;
    }

    /// <summary>
    /// The stages run in order and stop at the first false. Any exception thrown by a stage is also
    /// turned into false, so the caller cannot tell a throw from a plain failure.
    /// </summary>
    public virtual bool LoadV3000(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3000(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3000(a_root);
            }
            if (ok)
            {
                ok = load_structure_3000(a_root);
            }
            if (ok)
            {
                ok = load_command_3000(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            // Partial state from stages that already ran stays in place; nothing here rolls it
            // back.
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Same chain as LoadV3000, except the config stage uses load_config_3002.
    /// </summary>
    public virtual bool LoadV3002(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3002(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3000(a_root);
            }
            if (ok)
            {
                ok = load_structure_3000(a_root);
            }
            if (ok)
            {
                ok = load_command_3000(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    public virtual bool LoadV3003(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3003(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3000(a_root);
            }
            if (ok)
            {
                ok = load_structure_3000(a_root);
            }
            if (ok)
            {
                ok = load_command_3000(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    public virtual bool LoadV3005(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3005(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3000(a_root);
            }
            if (ok)
            {
                ok = load_structure_3000(a_root);
            }
            if (ok)
            {
                ok = load_command_3000(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Uses the 3005 config loader and the 3007 parameter loader. Unlike its siblings it has no
    /// try/catch, so an exception from any stage reaches the caller instead of becoming false.
    /// </summary>
    public virtual bool LoadV3007(object a_root)
    {
        bool ok = true;

        if (ok)
        {
            ok = load_config_3005(a_root);
        }
        if (ok)
        {
            ok = load_parameters_3007(a_root);
        }
        if (ok)
        {
            ok = load_structure_3000(a_root);
        }
        if (ok)
        {
            ok = load_command_3000(a_root);
        }
        if (ok)
        {
            ok = load_script_3000(a_root);
        }
        return ok;
    }

    /// <summary>
    /// From this version on, the structure and command stages use the 3009 loaders; script loading
    /// still uses load_script_3000, as in every LoadV method here.
    /// </summary>
    public virtual bool LoadV3009(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3009(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3009(a_root);
            }
            if (ok)
            {
                ok = load_structures_3009(a_root);
            }
            if (ok)
            {
                ok = load_commands_3009(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    public virtual bool LoadV3010(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3010(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3009(a_root);
            }
            if (ok)
            {
                ok = load_structures_3009(a_root);
            }
            if (ok)
            {
                ok = load_commands_3009(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    public virtual bool LoadV3011(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3011(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3009(a_root);
            }
            if (ok)
            {
                ok = load_structures_3009(a_root);
            }
            if (ok)
            {
                ok = load_commands_3009(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Same as LoadV3011 except for the command loader, load_commands_3012.
    /// </summary>
    public virtual bool LoadV3012(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3011(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3009(a_root);
            }
            if (ok)
            {
                ok = load_structures_3009(a_root);
            }
            if (ok)
            {
                ok = load_commands_3012(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Same as LoadV3012 except that commands come from load_commands_3014.
    /// </summary>
    public virtual bool LoadV3014(object a_root)
    {
        bool ok = true;

        try
        {
            if (ok)
            {
                ok = load_config_3011(a_root);
            }
            if (ok)
            {
                ok = load_parameters_3009(a_root);
            }
            if (ok)
            {
                ok = load_structures_3009(a_root);
            }
            if (ok)
            {
                ok = load_commands_3014(a_root);
            }
            if (ok)
            {
                ok = load_script_3000(a_root);
            }
        }
        catch (System.Exception)
        {
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Post-load fixes chosen by numeric ranges of file_version; the ranges overlap, so one file
    /// can get several fixes. Example: version 2512 gets debug_types, init_2_to_0 and add_axes.
    /// Version 3010 gets only remove_AZ_EL, besides the unconditional steps.
    /// </summary>
    public virtual bool load_epilogue()
    {
        bool ok;
        ok = true;
        if (ok)
        {
            ok = delete_dummy_list();
        }
        // file_version is converted with JScript number rules, so a non-numeric value becomes NaN
        // and fails every range test here.
        if (ok && Microsoft.JScript.Convert.ToNumber(file_version) <= 2512)
        {
            ok = debug_types();
        }
        if (ok && Microsoft.JScript.Convert.ToNumber(file_version) <= 3008)
        {
            // The result of init_2_to_0 is not captured, so this step cannot stop the epilogue.
            init_2_to_0();
        }
        if (ok && Microsoft.JScript.Convert.ToNumber(file_version) <= 3006)
        {
            ok = add_axes();
        }
        // Inclusive range: 3007 and 3012 both qualify, 3013 does not.
        if (ok && Microsoft.JScript.Convert.ToNumber(file_version) >= 3007 && Microsoft.JScript.Convert.ToNumber(file_version) <= 3012)
        {
            ok = remove_AZ_EL();
        }
        if (ok)
        {
            ok = replace_conflicted_params_in_script();
        }
        // Runs regardless of ok. For versions below 3017 the setting is inverted: "ON" becomes
        // "OFF", and any other value, including an unset one, becomes "ON".
        if (Microsoft.JScript.Convert.ToNumber(file_version) < 3017) zero_tool_length = !Equality.JScriptEquals(zero_tool_length, "ON") ? "ON" : "OFF";
        return ok;
    }

    /// <summary>
    /// Applies the legacy-to-current script rewrites in a fixed sequence. Each call works on the
    /// previous call's output, so later patterns see text already rewritten and reordering can
    /// change the result; it always returns true.
    /// </summary>
    public virtual bool replace_old_script_functions()
    {
        // $1 and $2 are capture-group references in the replacement; the literal %br(...)% wrapper
        // is written around the second group.
        script_text = CallReplace(StaticObject.ParseBlockNameRegex, script_text, "AdvancedResponse($1\"%br($2)%\"");
        script_text = CallReplace(StaticObject.ParseBlockBrRegex, script_text, "AdvancedResponse($1\"$2\"");
        script_text = CallReplace(StaticObject.ParseBlockRawNameRegex, script_text, "StandardResponse($1\"%br($2)%\"");
        script_text = CallReplace(StaticObject.ParseBlockRawBrRegex, script_text, "StandardResponse($1\"$2\"");
        script_text = CallReplace(StaticObject.ParseBlockCallRegex, script_text, "AdvancedResponse(");
        script_text = CallReplace(StaticObject.ParseBlockRawCallRegex, script_text, "StandardResponse(");
        // The Pr variants keep the captured name as is, while the Letter variants wrap it in
        // %pr(...)%; the Number, Negative and Backtick forms add the captured value, a minus sign
        // or a quoted string after the comma.
        script_text = CallReplace(StaticObject.PutValueToPrParamRegex, script_text, "SetParam(\"$1\",");
        script_text = CallReplace(StaticObject.PutValueToLetterRegex, script_text, "SetParam(\"%pr($1)%\",");
        script_text = CallReplace(StaticObject.PutValueToPrNumberRegex, script_text, "SetParam(\"$1\",$2,");
        script_text = CallReplace(StaticObject.PutValueToLetterNumberRegex, script_text, "SetParam(\"%pr($1)%\",$2,");
        script_text = CallReplace(StaticObject.PutValueToPrNegativeRegex, script_text, "SetParam(\"$1\",-");
        script_text = CallReplace(StaticObject.PutValueToLetterNegativeRegex, script_text, "SetParam(\"%pr($1)%\",-");
        script_text = CallReplace(StaticObject.PutValueToPrBacktickRegex, script_text, "SetParam(\"$1\",\"$2\"");
        script_text = CallReplace(StaticObject.PutValueToLetterBacktickRegex, script_text, "SetParam(\"%pr($1)%\",\"$2\"");
        // All three typed getters collapse to the same GetParam( call, so the type information in
        // the old call name is dropped.
        script_text = CallReplace(StaticObject.GetRealOfCallRegex, script_text, "GetParam(");
        script_text = CallReplace(StaticObject.GetBstrOfCallRegex, script_text, "GetParam(");
        script_text = CallReplace(StaticObject.GetIntOfCallRegex, script_text, "GetParam(");
        // Here the parameter comes from the second capture group, and the first group is
        // discarded.
        script_text = CallReplace(StaticObject.PutToStringRegex, script_text, "GetParam(\"%pr($2)%\"");
        script_text = CallReplace(StaticObject.GetOfStringRegex, script_text, "GetParam(\"%pr($2)%\"");
        return true;
    }

    /// <summary>
    /// Calls Replace on the pattern object with (text, replacement) by late binding and returns the
    /// result untyped; the caller stores it straight back into script_text.
    /// </summary>
    private object CallReplace(object pattern, object text, string replacement)
    {
        VsaEngine engine = ((INeedEngine)this).GetEngine();
        LateBinding replace = new LateBinding("Replace");
        replace.obj = Microsoft.JScript.Convert.ToObject(pattern, engine);
        return replace.Call(new object[] { text, replacement }, false, false, engine);
    }
}
