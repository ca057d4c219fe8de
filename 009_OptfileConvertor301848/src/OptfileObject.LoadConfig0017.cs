using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;

public partial class OptfileObject
{
	/// <summary>
	/// Reads the DefineConfiguration template of the 1700-2400 formats: the pmpCore:PutBSTRTo and
	/// PutValueTo settings and the pmpCore/pmpMultiaxis definitions, each through its hook. Unlike
	/// load_config_0024, a definition the file lacks is no error. False when the template is missing or
	/// a hook fails.
	/// </summary>
	public virtual bool load_config_0017(object a_model_root)
	{
		XmlNode template_node = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineConfiguration\"]", NamespaceManager);
		if (template_node == null)
			return false;
		bool result = true;
		for (int i = 0; result && i < template_node.ChildNodes.Count; i++)
		{
			XmlNode child = template_node.ChildNodes[i];
			if (child.Name != "xsl:if")
				continue;
			string text = child.Attributes[0].Value;
			switch (((Regex)StaticObject.FunctionCallRegex).Match(text).Groups[1].Value)
			{
				case "pmpCore:PutBSTRTo":
					Match bstr_match = ((Regex)StaticObject.PutBstrToRegex).Match(text);
					if (bstr_match.Success) switch (bstr_match.Groups[1].Value)
					{
						case "DS": config_DS = bstr_match.Groups[2].Value; break;
						case "ES": config_ES = bstr_match.Groups[2].Value; break;
						case "EX": config_EX = bstr_match.Groups[2].Value; break;
						case "TC": zero_tool_length = bstr_match.Groups[2].Value; break;
						case "WM": config_WM = bstr_match.Groups[2].Value; break;
					}
					break;
				case "pmpCore:PutValueTo":
					Match value_match = ((Regex)StaticObject.PutValueToIrRegex).Match(text);
					if (value_match.Success) switch (value_match.Groups[1].Value)
					{
						case "AL": config_AL = value_match.Groups[2].Value; break;
						case "AT": config_AT = value_match.Groups[2].Value; break;
					}
					break;
				case "pmpCore:DefFrameNumberAttributes": result = pmpCore_DefFrameNumberAttributes_1_7_0(text); break;
				case "pmpCore:DefArcAngleAttributes": result = pmpCore_DefArcAngleAttributes_1_7_0(text); break;
				case "pmpCore:DefCircularAttributes": result = pmpCore_DefCircularAttributes_1_7_0(text); break;
				case "pmpCore:DefRatesAttributes": result = pmpCore_DefRatesAttributes_1_7_0(text); break;
				case "pmpCore:DefMultiaxisConfig": result = pmpCore_DefMultiaxisConfig_1_7_0(text); break;
				case "pmpMultiaxis:SetFeedrateMode": result = pmpMultiaxis_SetFeedrateMode_1_7_0(text); break;
				case "pmpMultiaxis:SetSecondaryTiltedAxis": result = pmpMultiaxis_SetSecondaryTiltedAxis_1_9_0(text); break;
				case "pmpCore:DefMxsTolerances": result = pmpCore_DefMxsTolerances_1_7_0(text); break;
			}
		}
		return result;
	}

	/// <summary>
	/// Reads the initial values of the InitVariables template: pmpCore:PutBSTRTo, PutIntTo and
	/// PutValueTo('id','value',mode), the mode (0, 1 or 2) being how the value is output. A value for
	/// an id that is not in param_list is skipped. False only when the template is missing.
	/// </summary>
	public virtual bool load_init_0017(object a_model_root)
	{
		XmlNode template_node = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"InitVariables\"]", NamespaceManager);
		if (template_node == null)
			return false;
		object[] init_regexes = { StaticObject.PutBstrToIndexRegex, StaticObject.PutIntToIndexRegex, StaticObject.PutValueToIrIndexRegex, StaticObject.PutValueToBacktickIndexRegex };
		IDictionary params_map = (IDictionary)param_list;
		foreach (XmlNode child in template_node.ChildNodes)
		{
			if (child.NodeType != XmlNodeType.Element || child.Attributes.Count == 0)
				continue;
			foreach (object init_regex in init_regexes)
			{
				Match match = ((Regex)init_regex).Match(child.Attributes[0].Value);
				if (!match.Success)
					continue;
				object param = params_map[match.Groups[1].Value];
				if (param != null)
				{
					Microsoft.JScript.LateBinding state = new Microsoft.JScript.LateBinding("state", param);
					state.SetValue(Microsoft.JScript.Convert.ToInt32(state.GetNonMissingValue()) | 1);
					new Microsoft.JScript.LateBinding("init_data", param).SetValue(match.Groups[2].Value);
					new Microsoft.JScript.LateBinding("init_mode", param).SetValue(System.Convert.ToInt32(match.Groups[3].Value));
				}
				break;
			}
		}
		return true;
	}

	/// <summary>
	/// Creates the user commands listed under oe:config/oe:blocks (id in reg, name, description in
	/// oe:desc or CDATA) with no frames; the DefineBlocks template that load_block_0017 reads then
	/// fills their definitions. A user command has state 3 (user and enabled).
	/// </summary>
	public virtual bool load_user_block_0017(object a_model_root)
	{
		XmlNodeList blocks = ((XmlNode)a_model_root).SelectNodes("/xsl:stylesheet/oe:config/oe:blocks/oe:block", NamespaceManager);
		if (blocks == null)
			return false;
		foreach (XmlElement block in blocks)
		{
			object name = correct_user_command_name(block.GetAttribute("name"));
			string description = "";
			foreach (XmlNode child in block.ChildNodes)
			{
				if (child.Name == "oe:desc" || child.Name == "#cdata-section")
				{
					description = child.Name == "oe:desc" ? child.InnerText : child.Value;
					break;
				}
			}
			CommandObject command = create_command_from_string_1700(name, "", "", description, CommandObject.CFLAG_ENABLED);
			command.state = CommandObject.CFLAG_USER | CommandObject.CFLAG_ENABLED;
			((IDictionary)block_list).Add(block.GetAttribute("reg"), command);
		}
		return true;
	}
}
