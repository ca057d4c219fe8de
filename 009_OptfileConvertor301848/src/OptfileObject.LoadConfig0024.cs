/*
 * Loads machine configuration settings from an XSLT model into this object's fields and parameter
 * table, and checks that every required definition call is present. It finds the template named
 * DefineConfiguration and walks its direct xsl:if children. For each one it reads the function
 * call named in the node's first attribute. Value-assignment calls are stored straight into string
 * fields or into an "OT" entry in param_list. The eight definition calls are handed to
 * version-suffixed helper methods, and each sets a flag. After the scan, the first required call
 * that was never seen is reported to debugger_msg, and the method returns false.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.JScript;
public partial class OptfileObject : Microsoft.JScript.INeedEngine{
    public virtual bool load_config_0024(System.Object a_model_root) {
        bool return_value = true;
        // Each flag records that its call appeared at least once; all eight must end up true for
        // the method to succeed.
        bool pmpCore_DefFrameNumberAttributes_flag = false;
        bool pmpCore_DefArcAngleAttributes_flag = false;
        bool pmpCore_DefCircularAttributes_flag = false;
        bool pmpCore_DefRatesAttributes_flag = false;
        bool pmpCore_DefMultiaxisConfig_flag = false;
        bool pmpMultiaxis_SetFeedrateMode_flag = false;
        bool pmpMultiaxis_SetSecondaryTiltedAxis_flag = false;
        bool pmpCore_DefMxsTolerances_flag = false;
        
        // The XPath uses the xsl prefix, so NamespaceManager must already map it; without that
        // mapping the template is not found.
        XmlNode xml_model = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineConfiguration\"]",((XmlNamespaceManager )(NamespaceManager)));
        // When the template is missing, return_value is false, and the loop condition then stops
        // before xml_model.ChildNodes is touched, so the null node is never dereferenced.
        if (xml_model == null) return_value = false;
        
        // find the initialization settings
        for (int i = 0; return_value && i < (xml_model.ChildNodes.Count); i++) {
            if (xml_model.ChildNodes.Item(i).Name == "xsl:if") {
                // The first attribute of the node is taken as the call text. If the match fails,
                // Groups[1].Value is empty, no case below matches, and the node is skipped.
                Match instruction = ((Regex)StaticObject.FunctionCallRegex).Match(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                switch (instruction.Groups[1].Value) {
                    // Init the DS homes data
                    case "pmpCore:PutBSTRTo":
                    
                    Match put_DS_match = ((Regex)StaticObject.PutBstrToRegex).Match(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    // Unlisted keys are ignored. A repeated key overwrites the earlier value, so
                    // the last occurrence wins.
                    if (put_DS_match.Success) switch (put_DS_match.Groups[1].Value) {
                        case "DS": config_DS = put_DS_match.Groups[2].Value; break;
                        case "ES": config_ES = put_DS_match.Groups[2].Value; break;
                        case "EX": config_EX = put_DS_match.Groups[2].Value; break;
                        case "TC": zero_tool_length = put_DS_match.Groups[2].Value; break;
                        case "WM": config_WM = put_DS_match.Groups[2].Value; break;
                    }
                    break;
                    
                    // Init the axis homes
                    case "pmpCore:PutValueTo":
                    
                    Match put_axis_match = ((Regex)StaticObject.PutValueToIrBacktickRegex).Match(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    if (put_axis_match.Success) switch (put_axis_match.Groups[1].Value) {
                        case "AL": config_AL = put_axis_match.Groups[2].Value; break;
                        case "AT": config_AT = put_axis_match.Groups[2].Value; break;
                        case "OT":
                        
                        // The "OT" parameter is created only on its first occurrence. A later
                        // occurrence reuses the same object, so init_data ends up holding the last
                        // value.
                        IDictionary param_table = (IDictionary)param_list;
                        if (!param_table.Contains("OT"))
                        {
                            ParamObject offset_table = new ParamObject("","TLPARAM","r",true,111,"");
                            ((Microsoft.JScript.INeedEngine)offset_table).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
                            param_table.Add("OT", offset_table); // create a parameter for the offset table
                        }
                        // set the variables in the parameter
                        Microsoft.JScript.LateBinding state_binding = new Microsoft.JScript.LateBinding("state", param_table["OT"]);
                        // OR keeps any bits already set and adds the lowest one; for example, a
                        // state of 4 becomes 5. Repeating this on a duplicate entry leaves the
                        // value unchanged.
                        state_binding.SetValue(Microsoft.JScript.Convert.ToInt32(state_binding.GetNonMissingValue()) | 0x0001);
                        new Microsoft.JScript.LateBinding("init_data", param_table["OT"]).SetValue(put_axis_match.Groups[2].Value);
                        new Microsoft.JScript.LateBinding("init_mode", param_table["OT"]).SetValue(0);
                        break;
                    }
                    break;
                    
                    
                    // Init the frame assignments
                    case "pmpCore:DefFrameNumberAttributes":
                    pmpCore_DefFrameNumberAttributes_flag = true;
                    // The helper's result replaces return_value. A false result ends the scan and
                    // skips every missing-call check below, so this method pushes no message for
                    // that failure.
                    return_value = pmpCore_DefFrameNumberAttributes_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the arc angle assignments
                    case "pmpCore:DefArcAngleAttributes":
                    pmpCore_DefArcAngleAttributes_flag = true;
                    return_value = pmpCore_DefArcAngleAttributes_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the circular attributes
                    case "pmpCore:DefCircularAttributes":
                    pmpCore_DefCircularAttributes_flag = true;
                    return_value = pmpCore_DefCircularAttributes_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the rates assignments
                    case "pmpCore:DefRatesAttributes":
                    pmpCore_DefRatesAttributes_flag = true;
                    return_value = pmpCore_DefRatesAttributes_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the multiaxis configurations
                    case "pmpCore:DefMultiaxisConfig":
                    pmpCore_DefMultiaxisConfig_flag = true;
                    return_value = pmpCore_DefMultiaxisConfig_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the feedrate mode
                    case "pmpMultiaxis:SetFeedrateMode":
                    pmpMultiaxis_SetFeedrateMode_flag = true;
                    return_value = pmpMultiaxis_SetFeedrateMode_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the tilted axis
                    case "pmpMultiaxis:SetSecondaryTiltedAxis":
                    pmpMultiaxis_SetSecondaryTiltedAxis_flag = true;
                    // Unlike the others, this helper carries a 1_9_0 suffix.
                    return_value = pmpMultiaxis_SetSecondaryTiltedAxis_1_9_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                    
                    // Init the tolerances
                    case "pmpCore:DefMxsTolerances":
                    pmpCore_DefMxsTolerances_flag = true;
                    return_value = pmpCore_DefMxsTolerances_1_7_0(xml_model.ChildNodes.Item(i).Attributes[0].Value);
                    break;
                    
                }
            }
        }
        // These checks run in a fixed order and each one is guarded by return_value. Only the
        // first missing call is reported; for example, if both frame and rates definitions are
        // absent, only the frame message is pushed.
        if (return_value && !pmpCore_DefFrameNumberAttributes_flag)
        {
            // The message is a bold code string followed by the call text, each taken from
            // StaticObject.get_string, and it is pushed onto debugger_msg through a late-bound
            // call.
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0026"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefFrameNumberAttributes()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpCore_DefArcAngleAttributes_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0027"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefArcAngleAttributes()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpCore_DefCircularAttributes_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0028"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefCircularAttributes()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpCore_DefRatesAttributes_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0029"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefRatesAttributes()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpCore_DefMultiaxisConfig_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0031"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefMultiaxisConfig()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpMultiaxis_SetFeedrateMode_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0032"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpMultiaxis:SetFeedrateMode()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpMultiaxis_SetSecondaryTiltedAxis_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0035"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpMultiaxis:SetSecondaryTiltedAxis()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        if (return_value && !pmpCore_DefMxsTolerances_flag)
        {
            new Microsoft.JScript.LateBinding("push", debugger_msg).Call(new System.Object[] {"<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0038"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefMxsTolerances()"), true)}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return_value = false;
        }
        // True only when the template exists, every helper returned true and all eight flags were
        // set.
        return return_value;
    }
}
