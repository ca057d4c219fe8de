/*
 * Reads an XSLT stylesheet model and loads its block definitions, embedded script and group
 * definitions into this object. load_block_0017 and load_group_0018 scan the xsl:if children of
 * the templates named DefineBlocks and DefineGroups, handing each test attribute to a pmpCore
 * handler and stopping at the first false result. load_script_0017 stores the msxsl:script
 * language and converted CDATA text, then attaches a procedure name to each matching entry in
 * block_list. load_script_parse_0017 rewrites the script_text that load_script_0017 stored.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Text.RegularExpressions;

public partial class OptfileObject
{
public virtual bool load_block_0017(object a_model_root)
{
XmlNode model_root = (XmlNode)a_model_root;
bool ok = true;
XmlNode blocks_template = model_root.SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineBlocks\"]", NamespaceManager);
if (blocks_template == null)
{
return false;
}
int index = 0;
while (ok && (index < blocks_template.ChildNodes.Count))
{
if (blocks_template.ChildNodes[index].Name == "xsl:if")
{
// The first attribute's value goes to the handler whole; a false result ends the loop and becomes
// the return value.
ok = this.pmpCore_DefineBlock_1_7_0(blocks_template.ChildNodes[index].Attributes[0].Value);
}
index += 1;
}
return ok;
}

public virtual bool load_script_0017(object a_model_root)
{
XmlNode model_root = (XmlNode)a_model_root;
XmlElement script_node = model_root.SelectSingleNode("/xsl:stylesheet/msxsl:script[@language]", NamespaceManager) as XmlElement;
if (script_node == null)
{
return false;
}
this.script_lang = script_node.GetAttribute("language");
int index = 0;
while (index < script_node.ChildNodes.Count)
{
// Only the first CDATA section is converted; with none, script_text keeps its earlier value.
if (script_node.ChildNodes[index].Name == "#cdata-section")
{
this.script_text = this.convert_script_to_1800(script_node.ChildNodes[index].Value);
break;
}
index += 1;
}
// Templates without a match attribute are not selected, since an XPath comparison against an empty
// node-set is false.
XmlNodeList templates = model_root.SelectNodes("/xsl:stylesheet/xsl:template[@match != \"/PROGRAM\"]", NamespaceManager);
if (templates == null)
{
return false;
}
index = 0;
while (index < templates.Count)
{
XmlElement template_node = templates[index] as XmlElement;
string match_name = template_node.GetAttribute("match");
if ((match_name != "*") && (match_name != "EC") && (match_name != "text()"))
{
XmlElement value_node = template_node.SelectSingleNode("./xsl:value-of", NamespaceManager) as XmlElement;
// If the regex fails to match, Groups[1].Value is an empty string, so adv_proc is set to "".
Match proc_match = ((Regex)StaticObject.AuxTagRegex).Match(value_node.GetAttribute("select"));
dynamic blocks = block_list;
// Match names absent from block_list are skipped; entries other than CommandObject get adv_proc
// through dynamic binding.
if (blocks.Contains(match_name))
{
object entry = blocks[match_name];
CommandObject command = entry as CommandObject;
if (command != null)
{
command.adv_proc = proc_match.Groups[1].Value;
}
else
{
dynamic other_entry = entry;
other_entry.adv_proc = proc_match.Groups[1].Value;
}
}
}
index += 1;
}
return true;
}

public virtual bool load_script_parse_0017()
{
// Group 2 is wrapped as a quoted %pr(...)% or %br(...)% token after group 1; the three passes run
// in this order on the previous result.
script_text = ((Regex)StaticObject.PutToStringRegex).Replace(Convert.ToString(script_text), "$1\"%pr($2)%\"");
script_text = ((Regex)StaticObject.GetOfStringRegex).Replace(Convert.ToString(script_text), "$1\"%pr($2)%\"");
script_text = ((Regex)StaticObject.ParseBlockStringRegex).Replace(Convert.ToString(script_text), "$1\"%br($2)%\"");
return true;
}

public virtual bool load_group_0018(object a_model_root)
{
XmlNode model_root = (XmlNode)a_model_root;
bool ok = true;
XmlNode groups_template = model_root.SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]", NamespaceManager);
// With no template, ok being false makes the loop condition fail before ChildNodes is read, so the
// method returns false.
if (groups_template == null)
{
ok = false;
}
int index = 0;
while (ok && (index < groups_template.ChildNodes.Count))
{
if (groups_template.ChildNodes[index].Name == "xsl:if")
{
Match group_match = ((Regex)StaticObject.PmpCoreCallRegex).Match(groups_template.ChildNodes[index].Attributes[0].Value);
string group_name = group_match.Groups[1].Value;
switch (group_name)
{
case "DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes":
ok = this.pmpCore_DefCoolant_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "DefCutterComp_ON_OFF_LEFT_RIGHT_Codes":
ok = this.pmpCore_DefCutterComp_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "DefSpinDirection_CW_CCW_Codes":
ok = this.pmpCore_DefSpinDirection_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "DefPlane_XY_XZ_YZ_Codes":
ok = this.pmpCore_DefPlane_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "DefMotion_RAP_LIN_CW_CCW_SPL_Codes":
ok = this.pmpCore_DefMotion_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "DefNewGroup":
ok = this.pmpCore_DefNewGroup_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "AddValueToGroup":
ok = this.pmpCore_AddValueToGroup_1_7_0(groups_template.ChildNodes[index].Attributes[0].Value);
break;
case "#text":
break;
// Unrecognised call names set ok to true so scanning continues, while "#text" leaves ok unchanged.
default:
ok = true;
break;
}
}
index += 1;
}
return ok;
}
}
