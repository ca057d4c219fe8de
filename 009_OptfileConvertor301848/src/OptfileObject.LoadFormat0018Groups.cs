/*
 * Reads three sections of an XSLT-style model document into this object: the formats in the
 * "DefineFormats" template, the user groups under oe:config/oe:groups, and the group calls in the
 * "DefineGroups" template. The format and group loaders pass the raw attribute text of each entry
 * to pmpCore_* parsers and stop at the first parser that fails. The user-group loader renames and
 * redescribes existing entries in param_list, keyed by the "reg" attribute, or adds new group
 * objects there. Every XPath query relies on OptfileObject.NamespaceManager resolving the xsl and
 * oe prefixes.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;

public partial class OptfileObject: INeedEngine
{
  /// <summary>
  /// Needs exactly one default format, and it must come before every other format. A second
  /// default, a format before the default, or no default at all returns false. For example,
  /// [default, A, B] parses all three, while [A, default] fails at A.
  /// </summary>
  public virtual bool load_format_0018(object a_model_root)
  {
    bool succeeded;
    bool is_norm_exist;
    XmlNode template;
    XmlNodeList nodes;
    int i;
    object format;
    string axis;
    succeeded = true;
    is_norm_exist = false;
    // Null when there is no template with that name, so the method reports failure without
    // parsing.
    template = ((XmlNode) a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineFormats\"]", OptfileObject.NamespaceManager);
    if (template == null)
    {
      return false;
    }
    nodes = template.SelectNodes("./oe:format", OptfileObject.NamespaceManager);
    i = 0;
    // Ends at the first parser that returns false, and that false becomes the result.
    for (; i < nodes.Count && succeeded; )
    {
      // The name comes from the first attribute, whatever that attribute is called.
      format = correct_user_format_name(nodes[i].Attributes[0].Value);
      // The axis is the first attribute value of the first xsl:if child.
      axis = nodes[i].SelectSingleNode("./xsl:if", OptfileObject.NamespaceManager).Attributes[0].Value;
      // The default format is recognised only by its axis text matching this regex.
      if (((Regex) StaticObject.DefineDefaultFormatOpenRegex).IsMatch(axis))
      {
        if (is_norm_exist)
        {
          return false;
        }
        is_norm_exist = true;
        succeeded = pmpCore_DefineDefaultFormat_1_7_1(axis);
      }
      else if (is_norm_exist)
      {
        succeeded = pmpCore_DefineFormat_1_7_0(format, axis);
      }
      else
      {
        return false;
      }
      i = i + 1;
    }
    if (!is_norm_exist)
    {
      return false;
    }
    return succeeded;
  }
  /// <summary>
  /// Always returns true once the group list is obtained. Groups whose reg is unknown become new
  /// user groups.
  /// </summary>
  public virtual bool load_user_group_0017(object a_model_root)
  {
    int i;
    XmlNodeList nodes;
    object name;
    string param_id;
    object param_desc2;
    object param;
    IDictionary param_map;
    nodes = ((XmlNode) a_model_root).SelectNodes("/xsl:stylesheet/oe:config/oe:groups/oe:group", OptfileObject.NamespaceManager);
    if (nodes == null)
    {
      return false;
    }
    else
    {
      param_map = (IDictionary) this.param_list;
      i = 0;
      for (; i < nodes.Count; )
      {
        name = this.correct_user_param_name(((XmlElement) nodes[i]).GetAttribute("name"));
        param_id = ((XmlElement) nodes[i]).GetAttribute("reg");
        param_desc2 = "";
        // InnerText joins the text of all descendants, not just the direct text.
        param_desc2 = nodes[i].InnerText;
        if (param_map.Contains(param_id))
        {
          param = param_map[param_id];
          // Each known type's name is set directly. CommandFrameObject is absent from this chain,
          // so its name is set through late binding like any other type.
          if (param is FormatObject)
          {
            ((FormatObject) param).name = name.ToString();
          }
          else if (param is ParamObject)
          {
            ((ParamObject) param).name = name.ToString();
          }
          else if (param is ParamAxisObject)
          {
            ((ParamAxisObject) param).name = name.ToString();
          }
          else if (param is ParamGroupObject)
          {
            ((ParamGroupObject) param).name = name.ToString();
          }
          else if (param is CommandObject)
          {
            ((CommandObject) param).name = name.ToString();
          }
          else
          {
            new LateBinding("name", param).SetValue(name.ToString());
          }
          param = param_map[param_id];
          if (param is FormatObject)
          {
            ((FormatObject) param).description = param_desc2.ToString();
          }
          else if (param is ParamObject)
          {
            ((ParamObject) param).description = param_desc2.ToString();
          }
          else if (param is ParamAxisObject)
          {
            ((ParamAxisObject) param).description = param_desc2.ToString();
          }
          else if (param is ParamGroupObject)
          {
            ((ParamGroupObject) param).description = param_desc2.ToString();
          }
          else if (param is CommandFrameObject)
          {
            ((CommandFrameObject) param).description = param_desc2.ToString();
          }
          else if (param is CommandObject)
          {
            ((CommandObject) param).description = param_desc2.ToString();
          }
          else
          {
            new LateBinding("description", param).SetValue(param_desc2.ToString());
          }
        }
        else
        {
          // The new group takes this object's engine before it is stored, so it shares that
          // engine.
          ParamGroupObject group_param = new ParamGroupObject(name, "UGROUP", true, 11, param_desc2);
          ((INeedEngine) group_param).SetEngine(((INeedEngine) this).GetEngine());
          param_map.Add(param_id, group_param);
        }
        i = i + 1;
      }
      return true;
    }
  }
  /// <summary>
  /// Only direct xsl:if children of the template are examined. The regex's first capture picks the
  /// handler, and other call names are ignored. An empty template returns true.
  /// </summary>
  public virtual bool load_group_0024(object a_model_root)
  {
    bool succeeded;
    XmlNode nodes;
    int i;
    string group_reg;
    succeeded = true;
    nodes = ((XmlNode) a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]", OptfileObject.NamespaceManager);
    if (nodes == null)
    {
      return false;
    }
    i = 0;
    for (; i < nodes.ChildNodes.Count && succeeded; )
    {
      if (nodes.ChildNodes[i].Name == "xsl:if")
      {
        // On a failed match, Groups[1].Value is empty, so neither branch runs and the child is
        // skipped.
        group_reg = ((Regex) StaticObject.PmpCoreCallRegex).Match(nodes.ChildNodes[i].Attributes[0].Value).Groups[1].Value;
        if (group_reg == "DefNewGroup")
        {
          // The handler gets the whole attribute text, not only the captured call name.
          succeeded = pmpCore_DefNewGroup_1_7_0(nodes.ChildNodes[i].Attributes[0].Value);
        }
        else if (group_reg == "AddValueToGroup")
        {
          succeeded = pmpCore_AddValueToGroup_1_7_0(nodes.ChildNodes[i].Attributes[0].Value);
        }
      }
      i = i + 1;
    }
    return succeeded;
  }
}
